using System;
using System.IO;
using DrareTix;
using pwEpicInterface;
using ZendeLio;

namespace Example
{
    /// <summary>
    /// The library in use: Example.exe replyFile configFile port cardNumber
    /// </summary>
    public class Example
    {
        public static void Main(string[] args)
        {
            // The terminal's information reply, read from a file.
            Console.Write(new IngDeviceInfo(File.ReadAllText(args[0])));

            // The config file goes to the terminal; the native side wants the full path.
            Console.WriteLine("Device reply: " + ZenleNex.writeFileToDevice(Path.GetFullPath(args[1]), args[2]));
            Console.WriteLine("Trace number: " + ZenleNex.GenerateAldetoTraceNumber(1));

            Console.WriteLine("Card: " + args[3].MaskUpToLastN(4));
            Console.WriteLine("Encrypted card: " + Encryption.RsaEncrypt(args[3], 1));

            // A MICR event, handed on as the scanner's driver does once funcSetUpCallBack registered it.
            DCCAPI.MICRCallBack(DCCAPI.TS200_CB_EVENT_MICR);
            Console.WriteLine("Pocket: " + DCCAPI.BUICGetParam(DCCAPI.CFG_RO_SORT_POCKET));
        }
    }
}
