/*
 * Checks ZenleNex's XML value reader, trace-number generator, registry settings and device file
 * writer, plus IngDeviceInfo's parsing of a terminal information reply. The registry test deletes
 * HKCU\Software\AldetoReceiver before and after it runs, so values written by other runs cannot
 * leak in. The file test creates and deletes its own temporary file. The trace test brackets the
 * call with clock readings so the embedded time can be checked against a range.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;
using ZendeLio;

namespace Tests
{
    public class ZenleNexTests
    {
        [Fact]
        public void ReadsXmlValuesAndMakesTraceNumbers()
        {
            string xml = "<R><A>first</A><B x=\"1\">b</B><A>second</A></R>";
            // When a tag repeats, the first occurrence is returned.
            Assert.Equal("first", ZenleNex.GetXmlValue(xml, "A"));
            // B has an attribute and yields "", so only a bare opening tag is matched.
            Assert.Equal("", ZenleNex.GetXmlValue(xml, "B"));
            Assert.Equal("", ZenleNex.GetXmlValue(xml, "C"));

            DateTime before = DateTime.Now;
            string trace = ZenleNex.GenerateAldetoTraceNumber(7);
            // The ten characters are "9", day-of-year mod 10, HHmmss, and a two-digit sequence;
            // day 123 at 14:05:09 with sequence 7 gives "9314050907".
            Assert.Equal(10, trace.Length);
            Assert.Equal("9" + (before.DayOfYear % 10), trace.Substring(0, 2));
            Assert.InRange(trace.Substring(2, 6), before.ToString("HHmmss"), DateTime.Now.ToString("HHmmss"));
            Assert.EndsWith("07", trace);
            Assert.EndsWith("99", ZenleNex.GenerateAldetoTraceNumber(99));
            // Only the last two digits of the sequence are kept, so 100 gives "00".
            Assert.EndsWith("00", ZenleNex.GenerateAldetoTraceNumber(100));
        }

        [Fact]
        public void KeepsReceiverSettingsInTheRegistry()
        {
            const string keyPath = @"Software\AldetoReceiver";
            // false means no exception is thrown when the key is already absent.
            Registry.CurrentUser.DeleteSubKeyTree(keyPath, false);
            try
            {
                // With no key present, the port reads the default 7778 and SetRegistryKey stores
                // nothing, so the COM port reads back empty.
                Assert.Equal(7778, ZenleNex.GetRegistryWSPortToInt(ZenleNex.REG_SERVER_PORT));
                ZenleNex.SetRegistryKey(ZenleNex.REG_PW_COM, "COM3");
                Assert.Equal("", ZenleNex.GetRegistryKeyToStr(ZenleNex.REG_PW_COM));

                Registry.CurrentUser.CreateSubKey(keyPath).Close();
                // Once the key exists but holds no port value, the port reads 0, not the default.
                Assert.Equal(0, ZenleNex.GetRegistryWSPortToInt(ZenleNex.REG_SERVER_PORT));
                ZenleNex.SetRegistryKey(ZenleNex.REG_SERVER_PORT, "8080");
                Assert.Equal(8080, ZenleNex.GetRegistryWSPortToInt(ZenleNex.REG_SERVER_PORT));
                ZenleNex.SetRegistryKey(ZenleNex.REG_PW_COM, "COM3");
                Assert.Equal("COM3", ZenleNex.GetRegistryKeyToStr(ZenleNex.REG_PW_COM));

                // "1" reads true, while "true" and an unset value both read false.
                ZenleNex.SetRegistryKey(ZenleNex.REG_ALLOW_ZIP, "1");
                ZenleNex.SetRegistryKey(ZenleNex.REG_ALLOW_CVV, "true");
                Assert.True(ZenleNex.GetRegistryKeyToBool(ZenleNex.REG_ALLOW_ZIP));
                Assert.False(ZenleNex.GetRegistryKeyToBool(ZenleNex.REG_ALLOW_CVV));
                Assert.False(ZenleNex.GetRegistryKeyToBool(ZenleNex.REG_ALLOW_ACH));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(keyPath, false);
            }
        }

        [Fact]
        public void WritesAFileToTheDevice()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
            // "TIMEOUT=30\n" is 11 characters, the SIZE expected below.
            File.WriteAllText(path, "TIMEOUT=30\n");
            try
            {
                string reply = ZenleNex.writeFileToDevice(path, "COM4");
                // The reply is XML giving the port, the file name without its folder, and the
                // size.
                Assert.Equal("COM4", ZenleNex.GetXmlValue(reply, "PORT"));
                Assert.Equal(Path.GetFileName(path), ZenleNex.GetXmlValue(reply, "FILENAME"));
                Assert.Equal("11", ZenleNex.GetXmlValue(reply, "SIZE"));
            }
            finally
            {
                File.Delete(path);
            }
            // Once the file is gone, a plain message is returned instead of XML.
            Assert.Equal("Invalid config file path", ZenleNex.writeFileToDevice(path, "COM4"));
        }

        [Fact]
        public void ReadsTheTerminalsInformationReply()
        {
            // {0} is the unit serial, {1} the ENCTYPE code and {2} any trailing tags.
            const string reply = "<P07_RES_DEVICE>iPP320</P07_RES_DEVICE><P07_RES_UNIT_SERIAL_NUMBER>{0}</P07_RES_UNIT_SERIAL_NUMBER>" +
                "<ENCTYPE>{1}</ENCTYPE><P07_RES_APPLICATION_VERSION>RBA 23</P07_RES_APPLICATION_VERSION>" +
                "<P07_RES_MANUFACTURING_SERIAL_NUMBER>M1</P07_RES_MANUFACTURING_SERIAL_NUMBER>" +
                "<P07_RES_EMV_DC_KERNEL_TYPE>K2</P07_RES_EMV_DC_KERNEL_TYPE>{2}";

            IngDeviceInfo longSerial = new IngDeviceInfo(string.Format(reply, "123456789", "2", ""));
            // An iPP320 with a nine-digit serial is version 4; eight digits give 3, and an L3000
            // gives 0.
            Assert.Equal(4, longSerial.DeviceVersion);
            // Code 2 maps to ONGUARD and code 11 to TDES; an unrecognised code such as 7 is kept
            // as its text.
            Assert.Equal(IngDeviceInfo.EncTypes.ONGUARD, longSerial.EncType);
            // Each field is a "Label: value" line ended by a newline; an Error Message line is
            // added only when the reply has ERRORMESSAGE.
            Assert.Equal(string.Join(Environment.NewLine, "Device: iPP320", "Device Version: 4", "EncType: ONGUARD",
                "UnitSN: 123456789", "AppVersion: RBA 23", "ManufacturingSN: M1", "EMVKernel: K2", ""), longSerial.ToString());

            IngDeviceInfo shortSerial = new IngDeviceInfo(string.Format(reply, "12345678", "11", "<ERRORMESSAGE>Busy</ERRORMESSAGE>"));
            Assert.Equal(3, shortSerial.DeviceVersion);
            Assert.Equal(IngDeviceInfo.EncTypes.TDES, shortSerial.EncType);
            Assert.EndsWith("EMVKernel: K2" + Environment.NewLine + "Error Message: Busy" + Environment.NewLine, shortSerial.ToString());

            IngDeviceInfo otherCode = new IngDeviceInfo(string.Format(reply, "1", "7", "").Replace("iPP320", "L3000"));
            Assert.Equal("7", otherCode.EncType);
            Assert.Equal(0, otherCode.DeviceVersion);
        }
    }
}
