/*
 * Tests DCCAPI and Utility by setting DCCAPI's static parameters, calling its callbacks and
 * loaders directly, and checking the values they leave behind. Because the statics are shared,
 * each test first sets every parameter it depends on, such as scanner type, sort pocket, the
 * scanner-disabled flag and bStartScan. The MICR code line and the sensor bits are supplied
 * through the BUIC_MICR and BUIC_SENSORS environment variables before a callback runs. ShownText
 * and PocketFor wrap the set-call-read sequence the callbacks need.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;
using ZendeLio;

namespace Tests
{
    // One class, so that these tests, which share DCCAPI's statics and the stand-in driver's
    // parameters, run one after another.
    public class DCCAPITests
    {
        // Calls a callback that shows a MessageBox, closes the box from a timer on this thread,
        // and gives back the text it showed (read from Mono's MessageBox form).
        private static string ShownText(Action<int> callBack)
        {
            // Stays null if no form was open when the timer fired, so a callback that shows no box
            // fails its text assertion.
            string text = null;
            // This is the Windows Forms timer, which ticks on this thread; MessageBox.Show keeps
            // pumping messages while it waits, so the tick fires while the callback is still
            // blocked inside the box.
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    // ToList copies the collection first, because Close removes the form from
                    // Application.OpenForms and changing it during enumeration would throw.
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // If the form type has no field of this name, GetField returns null and
                        // GetValue throws.
                        text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        box.Close();
                    }
                };
                timer.Start();
                // Blocks here until the tick closes the box the callback opened.
                callBack(0);
            }
            return text;
        }

        private static int PocketFor(int scannerType, string micr)
        {
            DCCAPI.BUICSetParam(DCCAPI.CFG_MISC_SCANNER_TYPE, scannerType);
            // Resetting the pocket to -1 means a callback that never sets it fails both the 0 and
            // the 1 checks.
            DCCAPI.BUICSetParam(DCCAPI.CFG_RO_SORT_POCKET, -1);
            // Passing null removes the variable, which is how the no-MICR case is produced.
            Environment.SetEnvironmentVariable("BUIC_MICR", micr);
            DCCAPI.MICRCallBack(DCCAPI.TS200_CB_EVENT_MICR);
            return DCCAPI.BUICGetParam(DCCAPI.CFG_RO_SORT_POCKET);
        }

        [Fact]
        public void LoadsTheErrorAndSortTables()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // With the loaders pointed at an empty folder, the missing sort table makes
                // SortTblLoader return "error".
                DCCAPI.mstrPath = folder;
                Assert.Equal("error", Utility.SortTblLoader());

                // Each line is text, a comma, then an index; the text is stored at that index, and
                // the space in ", 12" is tolerated.
                File.WriteAllLines(Path.Combine(folder, "errors.ini"), new[] { "Card declined, 12", "Jam,3" });
                File.WriteAllLines(Path.Combine(folder, "szSortTable.txt"), new[] { "0123", "4567" });
                Utility.errLoader();
                Assert.Equal("Card declined", DCCAPI.arrErrorList[12]);
                Assert.Equal("Jam", DCCAPI.arrErrorList[3]);
                // Table lines are joined in order: "0123" + "4567".
                Assert.Equal("01234567", Utility.SortTblLoader());
            }
            finally
            {
                Directory.Delete(folder, true);
            }

            // Utility.FixedLength pads with NUL characters, not spaces, and truncates longer
            // input.
            Assert.Equal("AB\0\0", Utility.FixedLength("AB", 4));
            Assert.Equal("ABC", Utility.FixedLength("ABCDE", 3));
            Assert.Equal(new string('\0', 20), DCCAPI.typDocStatus.CreateInstance().Reserved);
            // 27 status slots and 20 reserved ones, four bytes each, as DCCScan fills them.
            Assert.Equal(47 * 4, Marshal.SizeOf(typeof(DCCAPI.typDocStatus)));
        }

        [Fact]
        public void GetsAndReleasesGlobalMemory()
        {
            int handle = 0, pointer = 0;
            Assert.True(DCCAPI.MemoryGet(ref handle, ref pointer));
            Assert.NotEqual(0, handle);
            Assert.NotEqual(0, pointer);
            Assert.True(DCCAPI.MemoryRelease(handle));
            // Releasing handle 0 reports failure.
            Assert.False(DCCAPI.MemoryRelease(0));
        }

        [Fact]
        public void SortsADocumentByItsCodeLine()
        {
            // On a BX7200 the five-digit code line goes to pocket 0 and the four-digit one to
            // pocket 1.
            Assert.Equal(0, PocketFor(DCCAPI.BX7200, "12345"));
            Assert.Equal(1, PocketFor(DCCAPI.BX7200, "1234"));
            // On a TS240 a code line wrapped in T characters goes to pocket 0, and no code line at
            // all goes to pocket 1.
            Assert.Equal(0, PocketFor(DCCAPI.TS240, "T123456789T"));
            Assert.Equal(1, PocketFor(DCCAPI.TS240, null));
        }

        [Fact]
        public void StartsOnAUserStartOnlyOnABX7200()
        {
            // Cleared first so a flag left set by another test cannot pass the check.
            DCCAPI.bStartScan = false;
            DCCAPI.BUICSetParam(DCCAPI.CFG_MISC_SCANNER_TYPE, DCCAPI.TS240);
            DCCAPI.UserStart_Callback(DCCAPI.TS200_CB_EVENT_USERSTART);
            Assert.False(DCCAPI.bStartScan);

            DCCAPI.BUICSetParam(DCCAPI.CFG_MISC_SCANNER_TYPE, DCCAPI.BX7200);
            DCCAPI.UserStart_Callback(DCCAPI.TS200_CB_EVENT_USERSTART);
            Assert.True(DCCAPI.bStartScan);
        }

        [Fact]
        public void SmartButtonsPauseEjectStartAndShowTheAAMode()
        {
            DCCAPI.bStartScan = false;
            // The scanner is enabled first so the pause press can be seen setting the flag to 1.
            DCCAPI.BUICSetParam(DCCAPI.CFG_SCANNER_DISABLED, 0);
            // With BUIC_SENSORS not yet set, button 1 is handled as a pause.
            Assert.Equal("Demo TS500 Pause Button Pressed", ShownText(DCCAPI.SmartButton1_CallBack));
            Assert.Equal(1, DCCAPI.BUICGetParam(DCCAPI.CFG_SCANNER_DISABLED));

            // Sensor bits 0x200 make the press an eject, which starts no scan; 0x1 makes it a
            // start.
            Environment.SetEnvironmentVariable("BUIC_SENSORS", "0x200");
            Assert.Equal("Demo TS500 Eject Button Pressed", ShownText(DCCAPI.SmartButton1_CallBack));
            Assert.False(DCCAPI.bStartScan);

            Environment.SetEnvironmentVariable("BUIC_SENSORS", "0x1");
            Assert.Equal("Demo TS500 Start Button Pressed", ShownText(DCCAPI.SmartButton1_CallBack));
            Assert.True(DCCAPI.bStartScan);

            // Button 2's message reports the current AA mode value.
            DCCAPI.BUICSetParam(DCCAPI.CFG_AA_MODE, 3);
            Assert.Equal("Demo AA Mode 3", ShownText(DCCAPI.SmartButton2_CallBack));
        }
    }
}
