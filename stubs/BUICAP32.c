/* Stand-in for the cheque scanner's driver, Library\BUICAP32.DLL, which exists for Windows only.
   It holds no device: it keeps the driver's parameter table, takes the document's code line from
   the environment variable BUIC_MICR and its sensor bits from BUIC_SENSORS, and answers only the
   functions that DCCAPI's own code calls. */
#include <stdlib.h>
#include <string.h>

#define PARAM_COUNT 0x2001
#define CFG_SCANNER_DISABLED 178
#define CFG_RO_SORT_POCKET 229

static int params[PARAM_COUNT];
static int documentNumber;

int BUICSetParam(int iParam, int iValue)
{
    if (iParam < 0 || iParam >= PARAM_COUNT)
        return -1;
    params[iParam] = iValue;
    return 0;
}

int BUICGetParam(int iParam)
{
    return (iParam < 0 || iParam >= PARAM_COUNT) ? -1 : params[iParam];
}

int DCC_TS500_DocsEnable(void)
{
    return params[CFG_SCANNER_DISABLED] == 0 ? 1 : 0;
}

int DCC_TS500_Sensors(int *iSensors)
{
    const char *sensors = getenv("BUIC_SENSORS");
    *iSensors = sensors ? (int)strtol(sensors, NULL, 0) : 0;
    return 0;
}

int funcTS200GetMICR(char *psMICR, int iMaxMICR)
{
    const char *micr = getenv("BUIC_MICR");
    if (iMaxMICR > 0)
    {
        strncpy(psMICR, micr ? micr : "", iMaxMICR - 1);
        psMICR[iMaxMICR - 1] = '\0';
    }
    return ++documentNumber;
}

int TS400SetPocket(int iPocket)
{
    params[CFG_RO_SORT_POCKET] = iPocket;
    return 0;
}

int BX7200SetPocket(int iDocument, int iPocket)
{
    params[CFG_RO_SORT_POCKET] = iPocket;
    return 0;
}

int BUICEjectDocument(void)
{
    return 0;
}

int DCCMicrGetWidth10Inches(int bDocID)
{
    return 0;
}
