/*
 * Gives managed code access to the native check-scanner libraries. It declares P/Invoke entry
 * points into BUICAP32.DLL, dccimage.dll and kernel32.dll, the numeric parameter IDs and option
 * values those calls take, and public static fields that hold scan settings and state shared by
 * the whole program. Settings go in through BUICSetParam or BUICSetParamString with the CFG_,
 * BPARAM_ and TBPARAM_ IDs. Results come back as return codes, caller-sized StringBuilder buffers,
 * ref ints and the typDocStatus struct. MemoryGet and MemoryRelease form a pair around a fixed,
 * zero-filled 1,000,000-byte global block. The callbacks at the end have the void(int) shape that
 * funcSetUpCallBack takes; they answer scanner events by choosing a pocket, ejecting, or setting
 * the shared bStartScan flag.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ZendeLio
{
    /// <summary>
    /// Every member is static, so each field acts as process-wide state. Any form or thread that
    /// touches a field sees and changes the same value, and no locking guards them.
    /// </summary>
    public class DCCAPI
    {
        #region PUBLICVARS

        public static string sAPIDATE = "";
        /// <summary>
        /// These six values are distinct codes, not flags to combine. DEMO_TIF_MEMORY (6) has the
        /// same bit pattern as DEMO_BMP | DEMO_JPG (2 | 4), so compare them with == rather than
        /// testing bits with &amp;.
        /// </summary>
        public const int DEMO_TIF = 1;
        public const int DEMO_BMP = 2;
        public const int DEMO_BMP_TIF = 3;
        public const int DEMO_JPG = 4;
        public const int DEMO_JPG_TIF = 5;
        public const int DEMO_TIF_MEMORY = 6;
        //DCCEXPORT USED to CALL BUIC_Setup.DLL
        public const int DEMO_EDGE_FRONT = 83; //'Found 8-7-97 102 fr/ 94 bk
        public const int DEMO_EDGE_BACK = 87; //'Found 8-7-97 103 fr/ 96 bk
        public const int DEMO_EDGE_THRESH = 600;
        public static string mstrPath = "";
        public static string sDispImgT = "";
        public static string sDispImgB = "";
        /// <summary>
        /// This starts as null rather than as an empty array, so code that reads it before
        /// assigning it must check for null first.
        /// </summary>
        public static string[] arrVE_Str = null;

        /// <summary>
        /// The array has 1000 slots, indexes 0 to 999, and each slot starts as null. Writing at
        /// index 1000 or higher throws IndexOutOfRangeException.
        /// </summary>
        public static string[] arrErrorList = new string[1000];

        /// <summary>
        /// These mode switches all start as false, so no mode is on until some code sets it.
        /// </summary>
        public static bool AutoScanFlag = false;
        public static bool BatchScanFlag = false;
        public static bool bSortFlag = false;
        public static int ICS = 0;
        public static bool MICRCallBackYN = false;
        public static bool Scan2MemYN = false;
        public static bool ScanLongPaper = false;
        public static bool IncBMPEndorse = false;
        public static bool bRestartBatch = false;
        public static bool bCreateAdditionalUVImage = false;
        public static bool DspMemYN = false;

        /// <summary>
        /// These are handle slots for global memory blocks. Zero, their starting value, is what
        /// MemoryRelease treats as having no block: it returns false and calls neither GlobalUnlock
        /// nor GlobalFree.
        /// </summary>
        public static int imgmemhwndFront = 0;
        public static int imgmemhwndBack = 0;
        public static int imgmemhwndUV = 0;
        public static int imgmemhwndUVF = 0;
        public static int iSPR = 0;
        /// <summary>
        /// SmartButton1_CallBack passes this ID with value 1 to BUICSetParam when its pause branch
        /// runs.
        /// </summary>
        public const int CFG_SCANNER_DISABLED = 178;
        public static string sScannerType = "";
        public static int IncTmp = 0;
        public static bool bStopScan = false;
        /// <summary>
        /// UserStart_Callback and SmartButton1_CallBack set this to true. No method in this class
        /// sets it back to false, so clearing it is left to whatever reads it.
        /// </summary>
        public static bool bStartScan = false;
        public static string mstrDCC_ERR = "";
        public static int ScannerType = 0;
        public static int ScanLastItemFlag = 0;
        public static int intCurCount = 0;
        public static bool bPrintBMPFlag = false;
        public static int lScannerType = 0;
        public static int ibatchitems = 0;
        /*' BMP Endorsement */
        public static string sEndTxt = "";
        public static string sFont = "";
        public static int BMP_END_Offset = 0;
        public static bool bMultiline = false;
        /*' Virtual Endorsement */
        public static bool bVEndFlag = false;
        public static string sVEStringText = "";
        public static int lVEAction = 0;
        public static int lVERotate = 0;
        public static int lVETextHeight = 0;
        public static int lBMPTextHeight = 0;
        public static int lVEFont = 0;
        /// <summary>
        /// Among the virtual endorsement settings, this is the only one that does not start at
        /// zero; the others start at 0.
        /// </summary>
        public static int lVELOffset = 800;
        public static int lVETOffset = 0;
        /// <summary>
        /// Despite its prefix, this field is an int. The endorsement text itself is kept in
        /// sVEStringText.
        /// </summary>
        public static int sVEString = 0;
        /*' Virtual Endorsement Starting Position and Counter Reset */
        public static int lVEStartPos = 0;
        public static int lVEStrtCtr = 0;
        public static int lVEStrtCtrRst = 0;
        /*' Virtual Endorsement Counter Increment Amounter */
        public static int lVEIncAmt = 0;
        public static string sVEFont = "";
        /*' UV Gray Scale Gain Factor */
        public static int iUVGain = 2;
        /*' UV Background Level */
        public static int iUVBKLvl = 0;
        /*' UV Increment Amount */
        public static int iUVInc = 2;
        public static int CXDrStat = 0;
        /// <summary>
        /// SmartButton1_CallBack declares a local variable with this same name. Its sensor read
        /// therefore goes into that local, and this field is left unchanged.
        /// </summary>
        public static int iSensors = 0;
        /// <summary>
        /// This is static readonly rather than const, so its value is read at run time and it
        /// cannot be used as a case label or as an attribute argument.
        /// </summary>
        public static readonly int CFG_RO_MODESEL = 0x2000;
        public static int IDScanFlag = 0;

        #endregion // PUBLICVARS

        #region CONST VALUES

        /* OCR types */
        public const int OCR_TYPE_NUMBER = 1;
        public const int OCR_TYPE_UPPERCASE = 2;
        public const int OCR_TYPE_LOWERCASE = 4;
        public const int OCR_TYPE_SYMBOL = 8;
        public const int GERMANY_SYMBOL = 16;
        /* Scanner types */
        public const int BUIC1000 = 2;
        public const int BUIC1500 = 3;
        public const int TS200 = 200;
        public const int TS300 = 300;
        public const int TS300EBS = 314;
        public const int TS400 = 400;
        public const int TS230 = 800;
        public const int TS4080 = 1000;
        public const int TS4120 = 1000;
        public const int TS240 = 240;
        public const int CX30 = 30;
        public const int TS440 = 440;
        public const int BX7200 = 7200;
        /* Supported scanners mask */
        public const int SUP_BUIC1000 = 1;
        public const int SUP_BUIC1500 = 2;
        public const int SUP_TS200 = 8;
        public const int SUP_TS300 = 16;
        public const int SUP_TS300EBS = 32;
        public const int SUP_TS400 = 4;
        public const int SUP_TS220 = 64;
        public const int SUP_TS230 = 128;
        public const int SUP_TS440 = 256;
        public const int SUP_TS4120 = 4;
        public const int SUP_CX30 = 512;
        public const int SUP_TS240 = 1024;
        /* Scan mode */
        public const int CFG_SCAN_MODE = 191;
        public const int CFG_TRANSPORT_MODE = 314;
        public const int CFG_AA_MODE = 315;
        public const int CFG_SCAN_MODE_FORWARD = 0;
        public const int CFG_SCAN_MODE_REVERSE = 1;
        public const int CFG_SCAN_MODE_HOLD = 2;
        /* MICR gain */
        public const int CFG_MICR_GAIN = 193;
        public const int CFG_MICR_GAIN_DEFAULT = 100;
        public const int CFG_MICR_GAIN_DOUBLE = 200;
        /* Scanning Jobs */
        public const int BUIC_SCAN_FRONT = 1;
        public const int BUIC_SCAN_BACK = 2;
        public const int BUIC_SCAN_BOTH = 3;
        public const int BUIC_SCAN_MICR = 4;
        public const int BUIC_SCAN_FRONT_MICR = 5;
        public const int BUIC_SCAN_BACK_MICR = 6;
        public const int BUIC_SCAN_BOTH_MICR = 7;
        /// <summary>
        /// These are static readonly copies of the job values 4 to 7. Unlike the consts above, they
        /// are read at run time and cannot appear in switch case labels.
        /// </summary>
        public readonly static int BUIC_SCAN_NONE_CODE = 4;
        public readonly static int BUIC_SCAN_FRONT_CODE = 5;
        public readonly static int BUIC_SCAN_BACK_CODE = 6;
        public readonly static int BUIC_SCAN_BOTH_CODE = 7;
        /* DEBUG values */
        public const int BUIC_DEBUG_OFF = 0;
        public const int BUIC_DEBUG_ON = 1;
        /* Parameters count */
        public const int MAX_CFG_PARAMS = 120;
        /// <summary>
        /// MAX_PARAMS gets 120 from the const when the type is initialised, so both names always
        /// hold the same value.
        /// </summary>
        public readonly static int MAX_PARAMS = MAX_CFG_PARAMS;
        public const int MAX_CFG_STRING_PARAMS = 10;
        /* BUIC_ON/BUIC_OFF */
        public const int BUIC_DEV_OFF = 0;
        public const int BUIC_DEV_ON = 1;
        public const int CFG_DEV_OFF = 0;
        public const int CFG_DEV_ON = 1;
        /* McrStartCode (0c)  Read Only Parameters */
        public const int CFG_RO_DF_SENSOR_TRIGGERED = 245;
        /* FIRST SHOT configuration ID */
        public const int CFG_FRONT_RIDO_ENABLE = 61;
        public const int CFG_FRONT_OUT_FORMAT = 62;
        public const int CFG_FRONT_INTENSITY = 63;
        public const int CFG_FRONT_CLIP_THRESH = 64;
        public const int CFG_FRONT_BW_THRESH = 65;
        /* Second SHOT configuration ID */
        public const int CFG_BACK_RIDO_ENABLE = 66;
        public const int CFG_BACK_OUT_FORMAT = 67;
        public const int CFG_BACK_INTENSITY = 68;
        public const int CFG_BACK_CLIP_THRESH = 69;
        public const int CFG_BACK_BW_THRESH = 70;

        /* DEVICES configuration ID */
        public const int CFG_DEV_DSP = 55;//General Settings
        public const int CFG_DEV_EXT_READER = 47;//Aux Reader Settings
        public const int CFG_DEV_BADGE_READER = 3;
        public const int CFG_DEV_ENDORSER = 4;
        public const int CFG_DEV_SORTER = 32;//Read Results
        public const int CFG_DEV_PRINTER = 31;//Printing 
        public const int CFG_DEV_DOUBLE_FEED = 7;//Image Quality
        /* MICR configuration ID */
        public const int CFG_MICR_ENABLE = 1;
        public const int CFG_MICR_FONT = 2;
        public const int CFG_MICR_CMC7 = 0;
        public const int CFG_MICR_E13B = 1;
        public const int CFG_MICR_INITIAL_POS = 14;
        public const int CFG_MICR_END_POS = 71;
        /* AUXILIARY READER configuration ID */
        public const int CFG_AUXREADER_TYPE = 72;
        public const int CFG_AUXREADER_FONT = 73;
        public const int CFG_AUXREADER_INITIALPOS = 74;
        public const int CFG_AUXREADER_ENDPOS = 75;
        public const int CFG_AUXREADER_BAUDRATE = 76;
        public const int CFG_AUXREADER_PARITY = 77;
        public const int CFG_AUXREADER_CHARLENGTH = 78;
        public const int CFG_AUXREADER_STOPBIT = 79;
        /* SORTER configuration ID */
        public const int CFG_SORTER_INPUT = 49;
        public const int CFG_SORTER_ALGORITHM = 39;
        public const int CFG_SORTER_ALG_NONE = 0;
        public const int CFG_SORTER_ALG_PRESENT = 1;
        public const int CFG_SORTER_ALG_EQUAL = 2;
        public const int CFG_SORTER_ALG_NOT_EQUAL = 3;
        public const int CFG_SORTER_ALG_GT_EQUAL = 4;
        public const int CFG_SORTER_ALG_LT_EQUAL = 5;
        public const int CFG_SORTER_ALG_BETWEEN = 6;
        public const int CFG_SORTER_ALG_OUTSIDE = 7;
        public const int CFG_SORTER_ALG_EQUAL1OR2 = 8;
        public const int CFG_SORTER_ALG_NOTEQU1OR2 = 9;
        public const int CFG_SORTER_INITSTRINGPOS = 80;
        public const int CFG_SORT_MODE = 218;//Sort Operation 
        public const int CFG_SORTER_ENDSTRINGPOS = 81;
        public const int CFG_SORTER_EJECTPOCKET = 82;
        public const int CFG_SORTER_STRING1 = 40;
        public const int CFG_SORTER_STRING2 = 41;
        /* IMAGE QUALITY MASK */
        public const int IQACROP = 0x1;
        public const int IQACLEAN1 = 0x2;
        public const int IQACLEAN2 = 0x4;
        public const int IQACLEAN3 = 0x8;
        public const int IQACLEAN4 = 0x10;
        public const int IQASTANDARDSIZE = 0x20;
        public const int IQASKEW = 0x40;
        public const int IQACORNERS = 0x80;
        public const int IQALINES = 0x100;
        public const int IQAMICRQUALITY = 0x200;
        public const int IQAENDORSEMENT = 0x400;
        public const int IQADENSITY = 0x800;
        public const int IQACOMPRESSEDSIZE = 0x1000;
        public const int IQACARPRESENT = 0x2000;
        public const int IQALARPRESENT = 0x4000;
        public const int IQATOPRESENT = 0x8000;
        public const int IQADATEPRESENT = 0x10000;
        public const int IQASIGNPRESENT = 0x20000;
        public const int IQAMEMOPRESENT = 0x40000;
        public const int IQABLOB = 0x80000;
        public const int IQACARBON = 0x100000;
        public const int IQASTREAKS = 0x200000;
        public const int IQAFOCUS = 0x400000;
        public const int IQACOUNTINSIDE = 0x800000;
        public const int IQACLEANSIDES = 0x1000000;
        public const int IQADOUBLETOPEDGE = 0x2000000;
        public const int IQACLEANSIDES2 = 0x4000000;
        /* Printer CTS-IJ2000 configuration ID */
        public const int CFG_IJPRINTER_PRINTBMP = 33;
        public const int CFG_IJPRINTER_BMPFILENAME = 35;
        public const int CFG_IJPRINTER_FONTFILENAME = 83;
        public const int CFG_IJPRINTER_INITIALPOS = 84;
        public const int CFG_IJPRINTER_SELECTION = 85;
        public const int CFG_IJPRINTER_INTENSITY = 86;
        public const int CFG_IJPRINTER_XPIXELD = 87;
        public const int CFG_IJPRINTER_CLEAN44 = 88;
        public const int CFG_IJPRINTER_CLEAN18 = 89;
        public const int CFG_IJPRINTER_CLEAN6 = 90;
        public const int CFG_IJPRINTER_CLEAN2 = 91;
        public const int CFG_IJPRINTER_BMP12FILENAME = 112;
        public const int CFG_IJPRINTER_FONT12FILENAME = 113;
        public const int CFG_IJPRINTER_PRINTPOS = 114;
        public const int CFG_PRINTER_HEAD = 215;
        /* IMAGE OUTPUT configuration ID */
        public const int CFG_IMAGE_FORMAT = 92;
        public const int CFG_BMP_VERTICAL = 1;
        public const int CFG_BMP_HORIZONTAL = 2;
        public const int CFG_UNCOMP_TIFF_VERTICAL = 3;
        public const int CFG_UNCOMP_TIFF_HORIZONTAL = 4;
        public const int CFG_JPEG_VERTICAL = 5;
        public const int CFG_JPEG_HORIZONTAL = 6;
        public const int CFG_COMP_TIFF_VERTICAL = 7;
        public const int CFG_COMP_TIFF_HORIZONTAL = 8;

        /// <summary>
        /// These FORMAT_ codes are a separate set from the CFG_IMAGE_FORMAT values, and the numbers
        /// overlap. For example, 1 is FORMAT_TIFF here but CFG_BMP_VERTICAL above, so check which
        /// set an iImageFormat argument expects.
        /// </summary>
        public const int FORMAT_TIFF_UNCOMP = 0;
        public const int FORMAT_TIFF = 1;
        public const int FORMAT_BMP = 3;
        public const int FORMAT_JPEGG = 4;

        public const int CFG_IMAGE_FRONTONLY = 42;
        public const int CFG_IMAGE_FRONTBACK = 43;
        public const int CFG_IMAGE_BW = 23;
        public const int CFG_IMAGE_BW_BW = 0;
        public const int CFG_IMAGE_BW_GRAY = 1;
        public const int CFG_IMAGE_GRAY256LEVEL = 45;
        public const int CFG_IMAGE_GRAY256LEVEL_16 = 0;
        public const int CFG_IMAGE_GRAY256LEVEL_256 = 1;
        public const int CFG_IMAGE_FRONTCOLOR = 119;
        public const int CFG_IMAGE_BACKCOLOR = 126;
        /// <summary>
        /// The value order does not follow resolution: 200x200 is 1, 200x100 is 3, and 200x100 raw
        /// is 2. The BUIC_DPI values below reuse 0, 1 and 3.
        /// </summary>
        public const int CFG_IMAGE_RESOLUTION = 6;
        public const int CFG_IMAGE_RESOL_100X100 = 0;
        public const int CFG_IMAGE_RESOL_200X100 = 3;
        public const int CFG_IMAGE_RESOL_200X200 = 1;
        public const int CFG_IMAGE_RESOL_200X100RAW = 2;
        public const int CFG_IMAGE_FRONT_BW_THRESH = 11;
        public const int CFG_IMAGE_BACK_BW_THRESH = 12;
        /// <summary>
        /// The IDs are not in left-top-right-bottom order: right is 19, bottom 20, left 21 and top
        /// 22. The same numbers appear below as BPARAM_WINDOWX1, WINDOWY1, WINDOWX2 and WINDOWY2.
        /// </summary>
        public const int CFG_CLIPAREA_IMGRIGHT = 19;
        public const int CFG_CLIPAREA_IMGLEFT = 21;
        public const int CFG_CLIPAREA_IMGBOTTOM = 20;
        public const int CFG_CLIPAREA_IMGTOP = 22;
        /* Host interface configuration ID */
        public const int CFG_RS232_MODE = 93;
        public const int CFG_RS232_BAUDRATE = 94;
        public const int CFG_RS232_PARITY = 95;
        public const int CFG_RS232_CHARLENGTH = 96;
        public const int CFG_RS232_STOPBIT = 97;
        /* MISC configuration ID */
        public const int CFG_MISC_DOUBLEFEEDLEN = 98;
        public const int CFG_MISC_MANUALFEED = 51;
        public const int CFG_DLLCONFIG_DLL_VERBOSE = 99;
        public const int CFG_DLLCONFIG_MEMORYDIM = 100;
        public const int CFG_IMAGECROPPING_ENABLE = 36;
        public const int CFG_SCSI_ADAPTERS = 101;
        public const int CFG_SCSI_TARGETID = 102;
        public const int CFG_SCSI_ADAPTERID = 103;
        public const int CFG_SETUP_FORMAT = 54;
        public const int CFG_SETUP_ROTATION = 37;
        public const int CFG_SETUP_FILENAMETERM = 104;
        public const int CFG_SETUP_TIFFMICRTAG = 105;
        public const int CFG_SETUP_BMPLOADONCE = 106;
        public const int CFG_SETUP_MICR_FORMAT = 107;
        /// <summary>
        /// These three values are the choices for CFG_SETUP_MICR_FORMAT (107).
        /// </summary>
        public const int CFG_ORIGINAL_MICR = 0;
        public const int CFG_LESS_E_MICR = 1;
        public const int CFG_SPACES_MICR = 2;
        public const int CFG_IMAGECROPPING_THRESH = 108;
        public const int CFG_MISC_IMAGEWAIT = 109;
        public const int CFG_SETUP_PHOTODELAY = 24;
        public const int CFG_SETUP_DOC_THICKNESS = 50;
        public const int CFG_MISC_JPEG_QUALITY = 110;
        public const int CFG_MISC_ENABLE_SCAN = 111;
        public const int CFG_IJPRINTER_PRINTSTRING = 34;
        public const int TBPARAM_REWINDDELAY = 38;
        public const int CFG_INIPATH = 135;
        public const int CFG_CFGPATH = 136;
        public const int CFG_DLLPATH = 137;
        public const int CFG_FIRMWAREPATH = 138;

        // TS240 OSN parameters
        public const int BPARAM_CCDMODE = 5;
        public const int BUIC_ACQ_CCD_1MHZ = 0;
        public const int BUIC_ACQ_CCD_2MHZ = 1;

        public const int BPARAM_PHOTO = 8;
        public const int BPARAM_FRONTACQSTART = 9;
        public const int BPARAM_REARACQSTART = 10;
        public const int BUIC_THRESH_MIN = 0;
        public const int BUIC_THRESH_MAX = 14;
        public const int BPARAM_ACQLENGTH = 13;
        public const int BPARAM_STARTENDORSER = 15;
        public const int BPARAM_STOPMOTOR = 16;
        public const int BPARAM_SCANNERID = 17;
        public const int BPARAM_DOCHEIGHT = 18;
        public const int TBPARAM_DEV_INTERMICR = 46;//Magnetic reader
        public const int TBPARAM_EXTREADER_TYPE = 47;
        public const int BUIC_OCR = 0;
        public const int BUIC_MICR = 1;
        public const int TBPARAM_MICR_FONT = 48;
        public const int TBPARAM_SORTER_INPUT = 49;
        public const int BUIC_INT = 0;
        public const int BUIC_EXT = 1;
        public const int TBPARAM_FORTHANDBACK = 52;
        public const int TBPARAM_KIOSKMODE = 53;
        public const int TBPARAM_IMGFORMAT = 54;
        public const int TPARAM_MICR_ENABLE = 56;
        public const int CFG_MICR_FORMAT = 57;
        /// <summary>
        /// These two values go with CFG_MICR_FORMAT (57). TPARAM_MICR_FORMAT below carries the same
        /// 57.
        /// </summary>
        public const int MICR_FORMAT_NOSPACE = 0;
        public const int MICR_FORMAT_ALLSPACES = 1;
        public const int TPARAM_MICR_PROCESSOR = 58;
        public const int TBPARAM_OVERSCAN = 59;

        public const int TBPARAM_PRINT_IJSTRING = 60;

        /// <summary>
        /// The callbacks read the model code from this ID, 167, not from CFG_SCANNERTYPE (158).
        /// </summary>
        public const int CFG_MISC_SCANNER_TYPE = 167; /*'Misc              */

        public const int CFG_RECONNECTDELAY = 139;

        /* Resolution for the TS210/TS211 scanner (added 8-18-97) */
        public const int CFG_IJPRINTER_INTENSITY12 = 140;
        public const int CFG_IJPRINTER_XPIXELD12 = 141;

        public const int CFG_SCANNERTYPE = 158;
        public const int CFG_MICR_METHOD = 159;
        public const int CFG_MICR_METHOD_DEFAULT = 0x0;
        public const int CFG_MICR_METHOD_HTL = 1;
        public const int CFG_MICR_METHOD_US = 2;

        /// <summary>
        /// CFG_RO_ IDs are read with BUICGetParam, which returns the value directly.
        /// </summary>
        public const int CFG_RO_DOCS_IN_TRACK = 211;
        public const int CFG_SET_HIGH_SPEED_INIT = 250;
        public const int CFG_RO_SCANNER_STATUS = 224;
        public const int CFG_RO_DCCSCAN_MICR_CHG = 228;
        public const int CFG_RO_SORT_POCKET = 229;
        public const int CFG_BX7200_MIN_ENV_LENGTH = 238;
        public const int CFG_BX7200_MAX_ENV_LENGTH = 239;
        public const int CFG_BX7200_ENV_DF_MODE = 240;
        public const int CFG_BX7200_ENV_DF_SORT = 241;
        public const int CFG_CLEAR_HALT_BX7200 = 222;

        public const int CFG_JPEG_IMAGE_RESOLUTION = 150;


        // DCCSCAN ADD-On Variables
        public const int CFG_DCCSCAN_MAXSPECKLES = 151;
        public const int CFG_DCCSCAN_MINMICRQUALITY = 152;
        public const int CFG_DCCSCAN_MAXBENTCORNER = 153;
        public const int CFG_DCCSCAN_MAXRAWDENSITY = 154;
        public const int CFG_DCCSCAN_MAXTIFFIMAGESIZE = 155;
        public const int CFG_DCCSCAN_OPTIONS = 156;
        public const int CFG_MISC_SCANBATCH_ENABLE = 160;
        public const int CFG_MISC_FEED_SOLENOID = 161;
        public const int CFG_MISC_TS230_65 = 163;
        public const int CFG_MISC_PRINT_CARTRIDGE = 164;
        public const int CFG_MISC_DELAY_TS200 = 165;
        public const int CFG_MISC_USB1 = 168;
        public const int CFG_MISC_TS200_CK_FED = 169; // Check Feeder Support [0-Original Feeder]
        public const int CFG_MISC_VIRTUAL = 170;
        public const int CFG_MISC_RED_FILTER = 171;
        public const int CFG_MISC_USER1 = 172;
        public const int CFG_MISC_USER2 = 173;
        public const int CFG_MISC_USER3 = 174;
        public const int CFG_MISC_USER4 = 175;
        public const int CFG_MISC_USER5 = 176;
        public const int BUIC_CODELINE_OFF = 0x0;
        public const int BUIC_CODELINE_ON = 0x1;
        public const int CFG_SCOUTPATH = 177;
        /// <summary>
        /// This is the image length limit, a plain count of 5000.
        /// </summary>
        public const int MAX_IMAGE_LENGTH = 5000;

        /* BUIC... */

        public readonly static int BPARAM_BADGE = 3;
        public readonly static int BPARAM_ENDORSER = 4;
        public readonly static int BPARAM_SORTER = 32;
        public readonly static int BPARAM_PRINTER = 31;

        public readonly static int TPARAM_DEV_DSP = 55;

        /// <summary>
        /// TPARAM_DOUBLEFEED_THICK, BPARAM_PHOTOCELL and CFG_DEV_DOUBLE_FEED all hold 7, so
        /// BUICSetParam receives the same ID whichever name is used.
        /// </summary>
        public readonly static int TPARAM_DOUBLEFEED_THICK = 7;
        public readonly static int BPARAM_PHOTOCELL = 7;
        /// <summary>
        /// 0xC4 is 196 in decimal.
        /// </summary>
        public readonly static int CFG_FRANK_MODE = 0xC4;
        public readonly static int CFG_IMAGE_FRONT_UV_THRESH = 221;
        public readonly static int CFG_RO_UV_ABLE = 230;
        public readonly static int CFG_UV_OVER128 = 236;
        public readonly static int CFG_UV_ONEPERCENT = 237;

        /// <summary>
        /// These scan flags combine as bits: FW_BK_TIFF = 1 | 2 = 3, FW_BK_JPEG = 4 | 8 = 12, and
        /// TIFF_JPEG_MICR = 16 | 32 = 48.
        /// </summary>
        public const int BUIC_SCAN_NONE = 0;
        public const int BUIC_SCAN_FW_TIFF = 1;
        public const int BUIC_SCAN_BK_TIFF = 2;
        public const int BUIC_SCAN_FW_BK_TIFF = 3;
        public const int BUIC_SCAN_FW_JPEG = 4;
        public const int BUIC_SCAN_BK_JPEG = 8;
        public const int BUIC_SCAN_FW_BK_JPEG = 12;
        public const int BUIC_SCAN_TIFF_MICR = 16;
        public const int BUIC_SCAN_JPEG_MICR = 32;
        public const int BUIC_SCAN_TIFF_JPEG_MICR = 48;

        public const int BUIC_ALIGNMENT = 6;

        //TS200 E013B Configuration Paxmenu
        public readonly static int BPARAM_MAGNREADER = 1;
        public readonly static int BPARAM_MAGNTYPE = 2;
        public readonly static int BUIC_CMC7 = 0;
        public readonly static int BUIC_E13B = 1;


        /* Sorter algorithms */
        //Image Cleaning & Sorting Configurations
        public readonly static int BUIC_SORTER_ALGORITHM = 39; //--
        public readonly static int BUIC_SORTER_ALG_NONE = 0;
        public readonly static int BUIC_SORTER_ALG_PRESENT = 1;
        public readonly static int BUIC_SORTER_ALG_EQUAL = 2;
        public readonly static int BUIC_SORTER_ALG_NOT_EQUAL = 3;
        public readonly static int BUIC_SORTER_ALG_GT_EQUAL = 4;
        public readonly static int BUIC_SORTER_ALG_LT_EQUAL = 5;
        public readonly static int BUIC_SORTER_ALG_BETWEEN = 6;
        public readonly static int BUIC_SORTER_ALG_OUTSIDE = 7;
        public readonly static int BUIC_SORTER_ALG_EQUAL1OR2 = 8;
        public readonly static int BUIC_SORTER_ALG_NOTEQU1OR2 = 9;  //--
        public readonly static int TBPARAM_SORTER_STRING1 = 40; //--
        public readonly static int TBPARAM_SORTER_STRING2 = 41; //--

        public readonly static int TBPARAM_PRINT_FILE = 33;//Image Quality
        public readonly static int TBPARAM_PRINT_FILENAME = 35;//--

        public readonly static int TBPARAM_ACQ_FRONTONLY = 42; //--
        public readonly static int TBPARAM_ACQ_FRONTBACK = 43;//Lamps Configuration Panel
        public readonly static int BPARAM_GRAY = 23;//--
        public readonly static int BUIC_MONO = 0;
        public readonly static int BUIC_GRAY = 1;//--
        public readonly static int TBPARAM_ACQ_BLACKWHITE = 23;//--
        public readonly static int BUIC_BLACK = 0;
        public readonly static int TBPARAM_ACQ_256GRAY = 45;//--
        public readonly static int BUIC_GRAY4 = 0;
        public readonly static int BUIC_GRAY8 = 1;
        /// <summary>
        /// BPARAM_DPI is the same ID as CFG_IMAGE_RESOLUTION (6).
        /// </summary>
        public readonly static int BPARAM_DPI = 6;
        public readonly static int BUIC_DPI100 = 0;
        public readonly static int BUIC_DPI200 = 1;
        public readonly static int BUIC_DPI200X100FAST = 3;
        public readonly static int BUIC_DPI200X100 = 3;//--

        public readonly static int BPARAM_FRONTTHRESHOLD = 11;//--
        public readonly static int BPARAM_REARTHRESHOLD = 12;//--
        public readonly static int BPARAM_WINDOWX1 = 19;
        public readonly static int BPARAM_WINDOWX2 = 21;
        public readonly static int BPARAM_WINDOWY1 = 20;
        public readonly static int BPARAM_WINDOWY2 = 22;
        public readonly static int TBPARAM_MANUALFEED = 51;
        public readonly static int TBPARAM_IMGCROP = 36;
        public readonly static int TBPARAM_IMGROTATE = 37;
        public readonly static int BPARAM_PHOTODELAY = 24;
        public readonly static int TBPARAM_ACQ_DOCTHICKNESS = 50;
        public readonly static int TPARAM_JPEG_QUALITY = 110;
        public readonly static int TPARAM_ENABLE_SCAN = 111;
        public readonly static int TBPARAM_PRINT_STRING = 34;
        public readonly static int BPARAM_STARTACQMAG = 14;

        public readonly static int TPARAM_MICR_FORMAT = 57;

        // Bitmap Defines
        public readonly static int CFG_FONTPATH = 83;

        /***************************** CROSS VALIDATION RESULT/BIT STATUS *****************************/
        public const int VERIFIEDNOTFIXED = 0x01;
        public const int VERIFIEDLEADINGBANK = 0x02;
        public const int VERIFIEDFIXEDMISSED = 0x04;
        public const int VERIFIED25FIXED = 0x08;
        public const int VERIFIEDREVIEW = 0x10;
        public const int VERIFIEDSAME = 0x100;
        /// <summary>
        /// GPTR = GMEM_FIXED | GMEM_ZEROINIT = 0 | 0x40 = 0x40. It may name constants declared
        /// below it only because they are const. A static readonly field read before its own
        /// declaration would still be zero at that point.
        /// </summary>
        static readonly int GPTR = GMEM_FIXED | GMEM_ZEROINIT;
        /***************************** MEMORY VARIABLES *****************************/
        const int DEMO_MEM_SIZE = 1703936;
        /// <summary>
        /// MemoryGet asks GlobalAlloc for exactly this many bytes, so anything written into that
        /// block must fit in 1,000,000 bytes.
        /// </summary>
        const int DEMO_MEM_SIZE_TIF = 1000000;

        /// <summary>
        /// These are Win32 GlobalAlloc flags. In this class only GMEM_FIXED and GMEM_ZEROINIT are
        /// combined, through GPTR.
        /// </summary>
        const int GMEM_FIXED = 0;
        const int GMEM_MOVEABLE = 0x2;
        const int GMEM_NOCOMPACT = 0x10;
        const int GMEM_NODISCARD = 0x20;
        const int GMEM_ZEROINIT = 0x40;
        const int GMEM_MODIFY = 0x80;
        const int GMEM_DISCARDABLE = 0x100;
        const int GMEM_NOT_BANKED = 0x1000;
        const int GMEM_SHARE = 0x2000;
        const int GMEM_DDESHARE = 0x2000;
        const int GMEM_NOTIFY = 0x4000;


        // -------------  The event types for DCCSCAN Function Callback Routines

        /* TS200 event types. */
        public const int TS200_CB_EVENT_SCAN = 0x00000004;
        public const int TS200_CB_EVENT_MICR = 0x00100000;
        public const int TS200_CB_EVENT_FRONT = 0x00200000;
        public const int TS200_CB_EVENT_BACK = 0x00400000;
        public const int TS200_CB_EVENT_VBMICR = 0x40000000;
        public const int TS200_CB_EVENT_USERSTART = 0x20000000;

        /* TS500 event types. today TS500_CB_EVENT_USERSTART == TS200_CB_EVENT_USERSTART */
        public const int TS500_CB_EVENT_PUSHBUTTON1 = 0x00000001;
        public const int TS500_CB_EVENT_PUSHBUTTON2 = 0x00000002;
        public const int TS500_CB_EVENT_PUSHBUTTON3 = 0x00000003;
        public const int TS500_CB_EVENT_PUSHBUTTON4 = 0x00000004;
        public const int TS500_CB_EVENT_CLEANDONE = 0x00000005;
        public const int TS500_CB_EVENT_CLEANABORT = 0x00000006;
        public const int TS500_CB_EVENT_DISCONNECT = 0x00000007;
        public const int TS500_CB_EVENT_CONNECT = 0x00000008;

        #endregion // CONST VALUES

        // -------------  OUTPUT STRUCTURE SENT WITH THE SCAN2MEM FUNCTION CALL BACK
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct typDocStatus
        {
            /// <summary>
            /// LayoutKind.Sequential keeps declaration order, and each int takes 4 bytes. So the
            /// bracketed index times 4 is a field's byte offset: for example, Skew [3] sits at byte
            /// 12. Reordering or inserting a field moves everything after it.
            /// </summary>
            public int MaxEdgeCrop;                        // [0] 
            public int SpecklesRemoved;                    // [1]
            public int StandardCkSize;                     // [2]
            public int Skew;                               // [3]

            public int BentLeftTopPix;                     // [4]
            public int BentRightTopPix;                    // [5]
            public int BentLeftBottomPix;                  // [6]
            public int BentRightBottomPix;                 // [7]

            public int FirstSolidLine;                     // [8]
            public int MICRQualityStatus;                  // [9]
            public int PctBlackBits;                       // [10]
            public int CompressedImgSize;                  // [11]

            public int CARPresent;                         // [12]  
            public int LARPresent;                         // [13]  
            public int PayeePresent;                       // [14]  
            public int DatePresent;                        // [15]  
            public int SignaturePresent;                   // [16]  
            public int MemoPresent;                        // [17]  
            public int BLOBPresent;                        // [18]
            public int CarbonPresent;                      // [19]

            public int StreakStatus;                       // [20]
            public int GrayScaleContrast;                  // [21]
            public int ImageFocus;                         // [22]
            public int DocSizeInTenths;                    // [23]
            public int DPI;                                // [24]

            public int SkewIn10thsofdeg;                   // [25]
            public int TopEdgeStatus;                      // [26]

            /// <summary>
            /// The struct marshals as Unicode, so Reserved takes 40 UTF-16 characters inline: the 80
            /// bytes of its 20 slots. ByValTStr keeps at most 39 of them plus a terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string Reserved; // [27..46] reserved for future use

            /// <summary>
            /// Reserved is padded with CFG_CLIPAREA_IMGBOTTOM only for its value 20, the number of
            /// its slots; the marshaler fills the rest of SizeConst with NULs.
            /// </summary>
            public static typDocStatus CreateInstance()
            {
                // The default struct value sets every int to 0 and leaves Reserved null. That null
                // is what Utility.FixedLength receives.
                typDocStatus result = new typDocStatus();
                result.Reserved = Utility.FixedLength(result.Reserved, CFG_CLIPAREA_IMGBOTTOM);
                return result;
            }
        }

        // -------------  BUIC Setup DLL
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICInit();

        /// <summary>
        /// None of these imports sets CharSet, so string arguments reach the native side as ANSI,
        /// unlike the Unicode Reserved field in typDocStatus.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICInitPath(string sDLLPath, string sININame, string sCfgFileName);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICExit();

        /// <summary>
        /// iState takes BUIC_DEBUG_OFF (0) or BUIC_DEBUG_ON (1).
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICDebug(int iState);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICDisplayAbout();

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICStatus();

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICDisplayStatus();

        /// <summary>
        /// iParam is an ID and iValue is one of its values. SmartButton1_CallBack, for example,
        /// sends CFG_SCANNER_DISABLED and 1.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICSetParam(int iParam, int iValue);

        /// <summary>
        /// The parameter's value comes back as the return value. The callbacks compare
        /// BUICGetParam(CFG_MISC_SCANNER_TYPE) with BX7200.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICGetParam(int iParam);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICReadConfig(string lpFilename);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICWriteConfig(string lpFilename);

        /// <summary>
        /// LpCode and LpLen are StringBuilders so the native side can write text back into them.
        /// Size them first, as MICRCallBack does with new StringBuilder(255).
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICScan(int iJob,
                    string lpFront, string strFLen,
                    string lpBack, string strBLen,
                    System.Text.StringBuilder LpCode, System.Text.StringBuilder LpLen);                    // BUIC String

        /// <summary>
        /// This is BUICScan with one extra trailing iImageFmt argument.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICScanGray(int iJob,
                    string lpFront, string strFLen,
                    string lpBack, string strBLen,
                    System.Text.StringBuilder LpCode, System.Text.StringBuilder LpLen, int iImageFmt); // BUIC String


        /// <summary>
        /// The image arguments are int addresses rather than file names. The lngMemPtr that
        /// MemoryGet returns is an int address of that kind.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICScanMemory(int iJob,
                    int lpFront, string strFLen,
                    int lpBack, string strBLen,
                    string LpCode, string LpLen);                    // BUIC Pointers

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICScanMemoryGray(int iJob,
                    int lpFront, string strFLen,
                    int lpBack, string strBLen,
                    string LpCode, string LpLen, int iImageFmt);       // BUIC Pointers


        /// <summary>
        /// pchugeImage is an int address of image data in memory, with psFilename naming the file.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICCompressImage(string psFilename, int pchugeImage);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICCompressImageGray(string psFilename, int pchugeImage);

        /// <summary>
        /// Window handles and window numbers are passed as int.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICStartImageWindow(int hWnd, int iWindow);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICCloseImageWindow(int iWindow);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICSizeImageWindow(int iWindow);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICSetImageMultPage(string sFile, int iPage, int iWindow);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICCopyFile(string InputFile, string OutputFile);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICCombineTIFFS(string InputFile, string OutputFile);

        /// <summary>
        /// Margin is a 16-bit value, so any argument must lie between -32768 and 32767.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICCropFile(string InputFile, string OutpoutFile, Int16 Margin);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICGetTiffPages(string InputFile);

        /// <summary>
        /// MicrLineSize tells the library how much it may write, so it should not exceed MicrLine's
        /// capacity.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICGetMicrLine(string InputFile, Int16 iPage, System.Text.StringBuilder MicrLine, Int16 MicrLineSize);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICSetMicrLine(string InputFile, Int16 iPage, string MicrLine, Int16 MicrLineSize, string OutputFile);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICUpdateMicrLine(string InputFile, string MicrLine, Int16 MicrLineSize);

        /// <summary>
        /// This takes two MICR strings in and writes one result into szFinalMICR, which the caller
        /// must size beforehand.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCResolveTwoPassMICR(string szFirstMICR, string szSecondMICR, System.Text.StringBuilder szFinalMICR);

        /// <summary>
        /// The ref byte arguments let the native side write back adapter and target numbers, each
        /// limited to 0 to 255.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int funcFindBUICScanner(Int16 wNumSCSIAdapters, ref byte pbAdapter, ref byte pbTargetID);
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICGetScannerInfo(ref Byte pbAdapter, ref Byte pbTargetID, System.Text.StringBuilder pcVendor, System.Text.StringBuilder pcProduct, System.Text.StringBuilder pcRelease, int iMessageBox);


        //Support for 2.0 DLL
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICGetScannerSerialNumber(System.Text.StringBuilder pcSerialNumber, ref int puiDocumentNumber, ref int puiTime);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int GetScannerType();

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCAPIVersion();

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCAPISupportedScanners();

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICEjectDocument();

        //USER APPLICATION CALLBACK REGISTRATION FOR SCAN2MEMORY API
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int funcSetUpCallBack(uint dwEvent, [MarshalAs(UnmanagedType.FunctionPtr)] Delegate funcImageCallBack);

        //FUNCIONES PARA LIBRERIAS TS200
        #region "Functions TS200"
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int funcTS200GetMICR(System.Text.StringBuilder psMICR, int iMaxMICR);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int funcTS200Update(int iOptions);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int funcConvGrayImageEdgeDetectBW(int pcImage, string pszFileName, int iEdgeThreshold, int iTwoD);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int funcConvImageToFile(int pcImage, int iEdgeThreshold, int iScale, int iOutputBits, int iImageFormat, string pszFileName);




        //FUNCIONES PARA LIBRERIAS TS400
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int funcTS400ScanReadInit();

        /// <summary>
        /// The two file sizes and the code-line size come back through the ref ints. pcCodeLine
        /// must be sized before the call.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int funcTS400ScanRead(int iJob, ref int plFrontFileSize, ref int plBackFileSize, System.Text.StringBuilder pcCodeLine, ref int piCodeLineSize,
                                  string pcFrontFileName, string pcBackFileName, string pchOutFrontImage,
                                  string pchOutBackImage, int iMemory, int iImageFormat);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int funcTS400ScanReadExit();

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int funcTS400GetScannerRunInfo(ref int puiWorkMinutes, ref int puiNumDocs);

        /// <summary>
        /// The recognised MICR text and its confidence string come back in two StringBuilders,
        /// which VerifyMicr can then take as plain strings.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int FindE13BMicr(string szCheckFileName, int iPage, int iRotate, System.Text.StringBuilder szOCRMicr, System.Text.StringBuilder szOCRConfidence);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int FindE13BMicrMem(int pMem, System.Text.StringBuilder szOCRMicr, System.Text.StringBuilder szOCRConfidence);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int VerifyMicr(string szMagneticMicr, string szOCRMicr, string szOCRMicrConfidence, System.Text.StringBuilder szResults, int iMaxMagneticErrors);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int LastCheckMicrStatus();



        /// <summary>
        /// This is the string counterpart of BUICSetParam, used for IDs whose value is text.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BUICSetParamString(int iParameter, string sString);

        /// <summary>
        /// iMaxSize should not exceed pcBuffer's capacity, since the library writes up to that many
        /// characters.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCDiagnosticInfo(System.Text.StringBuilder pcBuffer, int iMaxSize);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCCleanMode(int iMaxSize);
        #endregion//"Functions TS200"

        /// <summary>
        /// Pass a struct from typDocStatus.CreateInstance by ref. The library fills its fields in
        /// layout order, alongside the two ref ints and the MICR buffer.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCScan(string pszFrontTiff, string pszBackTiff, string pszFrontJPEG, string pszBackJPEG, System.Text.StringBuilder pszMICR, ref int piFinalImageQuality, ref int piFinalContrast, ref typDocStatus piDocStatus);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCScanLong(string sFrontFileName, string pcFrontImage, ref int plFrontFileSize, int iFormatComp);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCScanUV(string pszFrontJPEG, string pcFrontImage, ref int plFrontFileSize, int iFormatComp);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCUVGain(string pszInputImage, string pszOutputImage, int iGainFactor, int iBackLevel, int iGainPlusMinus);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCScanGetOCRMicr(System.Text.StringBuilder pszMICR, System.Text.StringBuilder pszMICRSTATUS);

        /// <summary>
        /// pcDCCImage is an int address, and iMaxImageSize bounds how much the library may load
        /// there; a MemoryGet block holds 1,000,000 bytes.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCLoadImage(string pszImageName, int iPage, int pcDCCImage, int iMaxImageSize);

        /// <summary>
        /// SmartButton1_CallBack treats any return value above 0 as the signal to disable scanning.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCC_TS500_DocsEnable();

        /// <summary>
        /// The sensor state is written back into iSensors as a bit pattern, which
        /// SmartButton1_CallBack masks.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCC_TS500_Sensors(ref int iSensors);

        /// <summary>
        /// This is the first dccimage.dll entry. It searches a page region for barcodes and writes
        /// them into BarCodeBuffer, up to BarCodeBufferLength.
        /// </summary>
        [DllImport("Library\\dccimage.dll")]
        public static extern int DCCSeekBarCode(string DocumentFileName, int iPage, int iLeft, int iTop, int iRight, int iBottom, int iRotate, int BarCodeMask, int MinThickBar, int SymbolSize, int TestRange, int ExpectedBarcodeSize, int MaximumBarcodeCount, System.Text.StringBuilder BarCodeBuffer, int BarCodeBufferLength);

        [DllImport("Library\\dccimage.dll")]
        public static extern int DCCSeekBarCodeInsertData(int Mode);

        [DllImport("Library\\dccimage.dll")]
        public static extern int FindOCR_TypeB(string DocumentFileName, int iPage, System.Text.StringBuilder szOCRBuffer, System.Text.StringBuilder szConfidenceBuffer, int iLeftOCR, int iTopOCR, int iRightOCR, int iBottomOCR, int iPointSize, int iOCRType, int iAddSpace);

        [DllImport("Library\\dccimage.dll")]
        public static extern int FindOCR_TypeAEx(string DocumentFileName, int iPage, int iRotate, System.Text.StringBuilder szOCRBuffer, System.Text.StringBuilder szConfidenceBuffer, int iLeft, int iTop, int iRight, int iBottom, int iNumberHeight, System.Text.StringBuilder szPositionBuffer, int iOCRType, int iMinLineChars, int iAddSpace);

        /// <summary>
        /// TS400SetPocket takes only a pocket number. BX7200SetPocket also needs the document
        /// number that funcTS200GetMICR returned, as MICRCallBack passes it.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int TS400SetPocket(int iPocket);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int BX7200SetPocket(int iDocument, int iPocket);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int funcSetPocket(int iPocket);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int funcTS400SetSorter(int iSorterAlgorithm, string pbSortString1, string pbSortString2);

        /// <summary>
        /// The sort table is passed as one string, pSortBuffer, along with an item count and a
        /// maximum size.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCSetSortTable(int iEnableSort, int iDefaultPocket, int iErrorPocket, int iItems, string pSortBuffer, int iMaxSize);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int funcTS400SetPrint(int iParameter, int iInputValue, string InputString);
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int funcTS400SetLoadFont(int iParameter, int iInputValue, string FontFile);


        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int funcLoadPrinterFont(string pcPrinterFontFileName);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int funcSendPrinterString(Int16 shPosition, string psString, int iMode);

        /// <summary>
        /// CheckEndorsementStart, CheckEndorsementEnd and CheckEndorsementText each take the
        /// scanner model code first.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int CheckEndorsementStart(int iScannerType, int iBMPLength);
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int CheckEndorsementEnd(int iScannerType, string BMPFileName);
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int CheckEndorsementText(int iScannerType, int iTextHeight, int iXOffset, int iYOffset, int iBold, int iItalic, string strFont, string strText);
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCMicrReSetEndorsement(int bDOCId, string szNewEndorsement, int iCounter);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int funcTS400ClearPrint(int iStartPosition, Int16 iEndPosition);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCGetLastBatchCounter();

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCAdjustBatchCounter(int iMode, int iValue);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCMicrGetWidth10Inches(int bDocID);

        /// <summary>
        /// The printed string is combined with a starting counter and an increment per document.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCBatchPrintString(string pcPrintString, int dwStartPosition, int dwMode, int iStartCOunter, int iIncrement);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCBatchPrintBMP(string pcPrintString, int dwStartPosition, int dwMode, int iStartCOunter, int iIncrement, int iTextHeight, int iLeft, int iTop, int iBold, int iItalic, string szFont);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCSetFrank(int iAction, int iFrankRightMargin, int iFrankLength);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCScanVirtualEndorsement(string pcPrintString, int dwStartPosition, int dwMode, int iStartCOunter, int iIncrement, int iTextHeight, int iLeft, int iTop, int iBold, int iItalic, int iRotate, int iDitherMode, int iRed, int iGreenGray, int iBlue, string szFont);

        /// <summary>
        /// This writes Size bytes from the int address pchugeImage into the file psFilename.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCWriteMemoryData(int pchugeImage, int Size, string psFilename);

        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int DCCGetSinglePageSize(int pchugeImage);

        /// <summary>
        /// VID and PID are the USB vendor and product numbers.
        /// </summary>
        [DllImport("Library\\BUICAP32.DLL")]
        public static extern int IsDCCUSBScannerAvailable(int VID, int PID);

        // FUNCIONES WINDOWS
        // --------------------------- kernel.dll APIs used ---------------------
        [DllImport("kernel32.dll")]
        public extern static void Sleep(int dwMilliseconds);

        /// <summary>
        /// Handles and pointers are carried as int. GlobalAlloc returns 0 when it fails, which
        /// MemoryGet checks.
        /// </summary>
        [DllImport("kernel32.dll")]
        public extern static int GlobalAlloc(int wFlags, int dwBytes);

        /// <summary>
        /// For a GMEM_FIXED block, GlobalLock returns the block's address. Zero means the lock
        /// failed.
        /// </summary>
        [DllImport("kernel32.dll")]
        public extern static int GlobalLock(int hMem);

        [DllImport("kernel32.dll")]
        public extern static int GlobalUnlock(int hMem);

        [DllImport("kernel32.dll")]
        public extern static int GlobalFree(int hMem);

        // ---- My functions for Global allocation
        public static bool MemoryGet(ref int lngMemHwnd, ref int lngMemPtr)
        {
            // If GlobalAlloc returns 0, the method returns false and lngMemPtr is not assigned.
            // Otherwise lngMemPtr receives GlobalLock's address, and the result is whether that
            // address is non-zero. The block starts zero-filled because GPTR includes
            // GMEM_ZEROINIT.
            lngMemHwnd = GlobalAlloc(GPTR, DEMO_MEM_SIZE_TIF);
            return (lngMemHwnd == 0) ? false : (lngMemPtr = GlobalLock(lngMemHwnd)) != 0;
        }

        /// <summary>
        /// A zero handle returns false without any Win32 call. Otherwise the block is unlocked and
        /// then freed, undoing MemoryGet in reverse order. After a true result, neither the handle
        /// nor any pointer taken from it may be used again.
        /// </summary>
        public static bool MemoryRelease(int lngMemHwnd)
        {
            if (lngMemHwnd == 0)
                return false;
            GlobalUnlock(lngMemHwnd);
            GlobalFree(lngMemHwnd);
            return true;
        }

        #region "UserStart_Callback"

        //' Used with Scan2Memory method ONLY!
        public delegate void UserStartCallBackDelegate(int reason);
        //' Used with Scan2Memory method ONLY!
        public static void UserStart_Callback(int dwReason)
        {

            // The scanner type is fetched on every call, and only a BX7200 sets bStartScan.
            // dwReason is not read.
            if (BUICGetParam(CFG_MISC_SCANNER_TYPE) == BX7200)
            {
                bStartScan = true;
            }
        }

        /// <summary>
        /// Picks one of three actions: pause scanning when DCC_TS500_DocsEnable reports above 0;
        /// otherwise eject when the sensor mask matches; otherwise set bStartScan. Each path ends
        /// with a message box.
        /// </summary>
        public static void SmartButton1_CallBack(int dwReason)
        {
            if (DCC_TS500_DocsEnable() > 0)
            {
                // Setting CFG_SCANNER_DISABLED to 1 happens before the message box, so scanning is
                // already disabled while the box is open.
                BUICSetParam(CFG_SCANNER_DISABLED, 1);
                System.Windows.Forms.MessageBox.Show("Demo TS500 Pause Button Pressed");
            }
            else
            {
                int iSensors = 0;
                DCC_TS500_Sensors(ref iSensors);
                // Any bit in the 0x666 mask selects the eject path. A result of zero falls through
                // to the start path.
                if ((iSensors & 0x666) > 0)
                {
                    BUICEjectDocument();
                    System.Windows.Forms.MessageBox.Show("Demo TS500 Eject Button Pressed");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Demo TS500 Start Button Pressed");
                    bStartScan = true;
                }
            }
        }

        /// <summary>
        /// This shows the current value of CFG_AA_MODE (315) as read at the moment the button event
        /// arrives.
        /// </summary>
        public static void SmartButton2_CallBack(int dwReason)
        {
            System.Windows.Forms.MessageBox.Show("Demo AA Mode " + BUICGetParam(CFG_AA_MODE).ToString());
        }

        /// <summary>
        /// This handler and the ones below only show a modal message box, so the thread that calls
        /// them waits until the user closes it.
        /// </summary>
        public static void SmartButton3_CallBack(int dwReason)
        {
            System.Windows.Forms.MessageBox.Show("Demo Clean Started");
        }

        public static void SmartButton4_CallBack(int dwReason)
        {
            System.Windows.Forms.MessageBox.Show("Demo 4 Press Event");
        }

        public static void CleanDone_CallBack(int dwReason)
        {
            System.Windows.Forms.MessageBox.Show("Demo Clean Done");
        }

        public static void CleanAbort_CallBack(int dwReason)
        {
            System.Windows.Forms.MessageBox.Show("Demo Clean Abort");
        }

        public static void Disconnect_CallBack(int dwReason)
        {
            System.Windows.Forms.MessageBox.Show("Demo Disconnect");
        }

        public static void Connect_CallBack(int dwReason)
        {
            System.Windows.Forms.MessageBox.Show("Demo Connect");
        }

        public static int ibatchitemsCB = 0;

        public delegate void MICRCallBackDelegate(int reason);
        /// <summary>
        /// Reads the MICR line for the current document and sends the document to pocket 0 when the
        /// text has at least 5 characters, otherwise to pocket 1. BX7200 scanners get a
        /// per-document pocket call; other models get TS400SetPocket.
        /// </summary>
        public static void MICRCallBack(int dwReason)
        {
            int iDocument = 0;
            // The builder's capacity is 255, while funcTS200GetMICR is told it may write at most
            // 100 characters.
            StringBuilder szTmpMicr = new StringBuilder(255);
            // The returned number is used as the document ID for DCCMicrGetWidth10Inches and
            // BX7200SetPocket.
            iDocument = funcTS200GetMICR(szTmpMicr, 100);
            if (BUICGetParam(CFG_MISC_SCANNER_TYPE) == BX7200)
            {
                DCCMicrGetWidth10Inches(iDocument);

                // Length counts every character returned, spaces included. For example, "12345"
                // has length 5 and goes to pocket 0, while an empty read or "12" goes to pocket 1.
                if (szTmpMicr.ToString().Length >= 5)
                    BX7200SetPocket(iDocument, 0);
                else
                    BX7200SetPocket(iDocument, 1);
            }
            else
            {

                // Applies the same 5-character rule, but TS400SetPocket receives no document
                // number.
                if (szTmpMicr.ToString().Length >= 5)
                    TS400SetPocket(0);
                else
                    TS400SetPocket(1);
            }
        }
        #endregion
    }
}
