/*
 * Declares ANSI, cdecl entry points into native Ingenico device and Citrix virtual-channel
 * libraries. It also names registry values and reads and writes them under one fixed subkey of the
 * current user's Software key. writeFileToDevice turns a file path into a pipe-delimited FILEWRITE
 * command for Ext_Ingenico_PwCustom. The two generic helpers pull a tag's text out of an XML
 * string and build a time-based trace number.
 */
using System;
using System.Runtime.InteropServices;


namespace ZendeLio
{
    public class ZenleNex
    {
        //DEVICE CONTROL
        [DllImport("Library\\pwIngenico.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.LPStr)]
        public static extern string Ext_Ingenico_ProcessOnDemand(string param);
        [DllImport("Library\\pwIngenico.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.LPStr)]
        public static extern string Ext_Ingenico_ProcessCardRead(string param);
        /// <summary>
        /// Each returned native string is marshaled from an ANSI char pointer into a managed
        /// string.
        /// </summary>
        [DllImport("Library\\pwIngenico.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.LPStr)]
        public static extern string Ext_Ingenico_PwCustom(string param);

        //COMMUNICATION CONTROL
        [DllImport("Library\\pwCitrixVcCom.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Ext_CitrixVCCom_Service_Run(string param);

        /// <summary>
        /// These are value names under the subkey that the registry helpers below read and write.
        /// </summary>
        public static string REG_USER_LEVEL = "userlevel";
        public static string REG_CITRIX_SERV = "activeServer";
        public static string REG_VPOS_SERV = "isVPOS";
        public static string REG_SERVER_PORT = "serverPort";
        public static string REG_ALLOW_ZIP = "allowzip";
        public static string REG_EMV_FALLBACK = "isEmvfallback";
        public static string REG_ALLOW_ACH = "isACH";
        public static string REG_ALLOW_DEBIT = "isDebit";
        public static string REG_SERVICE_CONTROL = "serviceControl";
        public static string REG_PW_COM = "pwCom";
        public static string REG_ALLOW_CVV = "allowcvv";

        public static string writeFileToDevice(string path, string comport)
        {
            string ret = "";

            try
            {
                if (System.IO.File.Exists(path))
                {
                    string folder = "";
                    string filename = "";
                    filename = System.IO.Path.GetFileName(path);
                    // Path "C:\cfg\dev.ini" with comport "COM3" gives the command
                    // "FILEWRITE|COM3|C:\cfg\|dev.ini". The folder keeps its trailing backslash.
                    folder = System.IO.Path.GetDirectoryName(path) + @"\";                    
                    //Write able Config File Here
                    ret = Ext_Ingenico_PwCustom("FILEWRITE|" + comport + "|" + folder + "|" + filename);
                } else {
                    return "Invalid config file path";
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from the native call, comes back as its message, so
                // callers always get a string.
                ret = e.Message;
            }
            return ret;
            
        }
        #region Registry
        public static bool GetRegistryKeyToBool(string key)
        {
            try
            {
                // Only the string value "1" gives true. A missing subkey makes OpenSubKey return
                // null, and the resulting exception yields false. A missing value casts to null
                // and also compares false.
                return (((string)Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\AldetoReceiver").GetValue(key) == "1"));
            }
            catch
            {
                return false;
            }
        }

        public static string GetRegistryKeyToStr(string key)
        {
            try
            {
                // A missing subkey gives "", but a missing value under an existing subkey returns
                // null.
                return (((string)Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\AldetoReceiver").GetValue(key)));
            }
            catch
            {
                return "";
            }
        }

        public static int GetRegistryWSPortToInt(string key)
        {
            try
            {
                // Convert.ToInt32 on a null string returns 0, so a missing value gives 0. The
                // default 7778 applies only when the subkey is missing or the text is not a
                // number.
                return (Convert.ToInt32((string)Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\AldetoReceiver").GetValue(key)));
            }
            catch
            {
                return 7778;
            }
        }

        public static void SetRegistryKey(string key, string value)
        {
            try
            {
                // The subkey is opened writable. If it does not exist or the write fails, nothing
                // happens.
                Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\AldetoReceiver", true).SetValue(key, value);
            }
            catch
            {

            }
        }
        #endregion


        #region GENERIC METHODS

        

        // This function is used to get the tag value from xml string
        public static string GetXmlValue(string xml, string tagName)
        {
            string tagValue = "";

            try
            {
                // Only the first plain tag counts. A tag with attributes, such as <id x="1">, is
                // not found, and a missing tag gives "".
                int startIndex = xml.IndexOf("<" + tagName + ">");
                int endIndex = xml.IndexOf("</" + tagName + ">");

                if (startIndex >= 0 && endIndex > startIndex)
                {
                    // The text starts just past "<tag>", which is tagName.Length + 2 characters
                    // long. For "<a><id>42</id></a>" and "id", startIndex is 3, the text starts at
                    // 7, and the end tag is searched again in the shorter string.
                    tagValue = xml.Substring(startIndex + 2 + tagName.Length);
                    endIndex = tagValue.IndexOf("</" + tagName + ">");
                    tagValue = tagValue.Substring(0, endIndex);
                }
            }
            catch { }
            return tagValue;
        }

        //Generate Tracenumber
        public static string GenerateAldetoTraceNumber(int sequence)
        {
            string TraceNumber = "";
            try
            {
                // Sequences above 99 wrap to 0, so the field always has two digits.
                sequence = (sequence > 99) ? 0 : sequence;
                DateTime dateTime = DateTime.Now;
                string yearDate = Convert.ToString(dateTime.DayOfYear);
                yearDate = yearDate.PadLeft(3, '0');
                // Only the last digit of the padded day of year is kept. Day 45 becomes "045" and
                // then "5".
                yearDate = yearDate.Substring(2);
                string hourMinuteSecond = dateTime.ToString("HHmmss");
                string sequenceNumber = Convert.ToString(sequence).PadLeft(2, '0');
                // Day 45 at 14:03:09 with sequence 7 gives "9" + "5" + "140309" + "07" =
                // "9514030907".
                TraceNumber = "9" + yearDate + hourMinuteSecond + sequenceNumber;
            }
            catch { }

            return TraceNumber;
        }
        #endregion GENERIC METHODS

       
    }
}
