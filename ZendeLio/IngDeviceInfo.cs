/*
 * Builds a record of a device's identity from an XML reply. The constructor reads each tag with
 * ZenleNex.GetXmlValue into public fields, derives a version number for iPP320 units and maps the
 * encryption code to a name. ToString then prints the fields as labelled lines. Passing an empty
 * string skips all reads, leaving the defaults.
 */
using System;
using System.Text;

namespace ZendeLio
{
    public class IngDeviceInfo
    {
        public static class DeviceType
        {
            public const string iPP320 = "iPP320";
            public const string iSMP4 = "iSMP4";
            public const string iSMP4n = "iSMP4n";
            public const string L3000 = "L3000";
            public const string L2500 = "L2500";
        }
        public static class EncTypes
        {
            public const string ONGUARD = "ONGUARD";
            public const string TDES = "TDES";
        }

        /// <summary>
        /// These defaults are what ToString prints when the constructor gets no XML.
        /// </summary>
        public int DeviceVersion = 0;
        public string Device = "";
        public string EncType = "";
        public string UnitSN = "";
        public string AppVersion = "";
        public string ManufacturingSN = "";
        public string EMVKernel = "";
        public string ErrorMsg = "";

        public IngDeviceInfo(string readerXML = "")
        {
            if (readerXML != "")
            {
                Device = ZenleNex.GetXmlValue(readerXML, "P07_RES_DEVICE");
                UnitSN = ZenleNex.GetXmlValue(readerXML, "P07_RES_UNIT_SERIAL_NUMBER");

                // Only an iPP320 gets a derived version, and it is based on its unit serial
                // length. Other devices keep version 0.
                if (Device == DeviceType.iPP320)
                {

                    // A 10-character serial gives 4, while one of 8 characters or fewer gives 3.
                    if (UnitSN.Length > 8)
                    {
                        DeviceVersion = 4;
                    }
                    else
                    {
                        DeviceVersion = 3;
                    }
                }

                string encType = ZenleNex.GetXmlValue(readerXML, "ENCTYPE");
                // Code "2" maps to ONGUARD and "11" maps to TDES; any other value is kept as read.
                switch (encType)
                {
                    case "2":
                        EncType = EncTypes.ONGUARD;
                        break;
                    case "11":
                        EncType = EncTypes.TDES;
                        break;
                    default:
                        EncType = encType; //set something just in case we need to debug something in the future
                        break;
                }

                AppVersion = ZenleNex.GetXmlValue(readerXML, "P07_RES_APPLICATION_VERSION");
                ManufacturingSN = ZenleNex.GetXmlValue(readerXML, "P07_RES_MANUFACTURING_SERIAL_NUMBER");
                EMVKernel = ZenleNex.GetXmlValue(readerXML, "P07_RES_EMV_DC_KERNEL_TYPE");

                ErrorMsg = ZenleNex.GetXmlValue(readerXML, "ERRORMESSAGE");
            }
        }

        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.AppendLine("Device: " + Device);
            ret.AppendLine("Device Version: " + DeviceVersion);
            ret.AppendLine("EncType: " + EncType);
            ret.AppendLine("UnitSN: " + UnitSN);
            ret.AppendLine("AppVersion: " + AppVersion);
            ret.AppendLine("ManufacturingSN: " + ManufacturingSN);
            ret.AppendLine("EMVKernel: " + EMVKernel);
            // The error line is added only when a message was read, so a reply without one prints
            // seven lines.
            if (ErrorMsg != "")
            {
                ret.AppendLine("Error Message: " + ErrorMsg);
            }
            return ret.ToString();
        }
    }
}
