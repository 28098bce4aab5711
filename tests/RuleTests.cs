/*
 * Checks rules that need no device: static helpers, and private MainForm methods reached through
 * reflection. DataTrapper is tested by filling its capture buffer directly and by letting a trap
 * time out. One test starts a FormHost, to see how options.txt decides which tabs appear.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using Xunit;

namespace NodeGatewayUtil.Tests
{
    /// <summary>Rules that need no device.</summary>
    public class RuleTests
    {
        [Fact]
        public void MfgDateRoundTripsThroughTheForm()
        {
            // Year minus 2000 in bit 9 up, month in bits 5 to 8, day in bits 0 to 4: 24<<9 | 3<<5
            // | 5 = 12389.
            ushort packed = (ushort)((24 << 9) | (3 << 5) | 5);
            string shown = UICommands.MfgDateToStr(packed);
            Assert.Equal("05-Mar-2024", shown);

            UICommands.FactoryInfo fi = UICommands.GetFactoryInfoFromForm("Node", 'S', "1.2 build 345", '3',
                "1001", shown, false, 'E');
            Assert.Equal(packed, fi.mfgDate);
            Assert.Equal(1, fi.verFW_maj);
            Assert.Equal(2, fi.verFW_min);
            Assert.Equal(345, fi.verFW_bld);
            Assert.Equal(1001u, fi.sernum);
            // Month 0 has no name and yields the placeholder "MMM".
            Assert.Equal("MMM", UICommands.numToMonthStrCat(0));
        }

        [Fact]
        public void EncodeTerminatorLaysOutSpacingCountAndPattern()
        {
            byte[] enc = DataTrapper.EncodeTerminator(120, 0x0102, "\r\n");
            // Spacing byte first, then the count in little-endian order (0x0102 as 02 01), then
            // the pattern bytes.
            Assert.Equal(new byte[] { 0x50, 0x02, 0x01, 0x0D, 0x0A }, enc);
        }

        /// <summary>A trap that caught text, as one received chunk.</summary>
        static DataTrapper Caught(string text)
        {
            DataTrapper dt = new DataTrapper();
            BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
            ((string[])typeof(DataTrapper).GetField("captured", own).GetValue(dt))[0] = text;
            // With the text placed and a terminator outcome set, SeekTo and ExtractTo can run with
            // no port.
            dt.outcome = DataTrapper.OUTCOME_TriggeredTerminator;
            return dt;
        }

        [Fact]
        public void SeekToAndExtractToTestTheLastPosition()
        {
            // SeekTo returns the index of the pattern found at the end of the text, 5 here, or -1
            // without it. ExtractTo returns the text from index 2 up to a complete terminator, or
            // "" when the terminator is cut short.
            Assert.Equal(5, Caught("0R0!0+").SeekTo(2, "+"));
            Assert.Equal(-1, Caught("0R0!07.5").SeekTo(2, "+"));
            Assert.Equal("7.5", Caught("0+7.5\r\n").ExtractTo(2, "\r\n"));
            Assert.Equal("", Caught("0+7.5\r").ExtractTo(2, "\r\n"));
        }

        [Fact]
        public void FormatDataInEachFormat()
        {
            MethodInfo format = typeof(MainForm).GetMethod("FormatData", BindingFlags.Instance | BindingFlags.NonPublic);
            using (MainForm form = new MainForm())
            {
                string[] shown = Enumerable.Range(0, 5).Select(code => (string)format.Invoke(form, new object[] { "a\r", (byte)code })).ToArray();
                // Codes 0 to 4 give the text as it is, then hex, decimal, octal and binary, each
                // byte followed by a space.
                Assert.Equal(new[] { "a\r", "61 0D ", "97 13 ", "141 015 ", "01100001 00001101 " }, shown);
            }
        }

        [Fact]
        public void DecodeLineTermsSkipsItemsThatAreNotBytes()
        {
            MethodInfo decode = typeof(MainForm).GetMethod("DecodeLineTerms", BindingFlags.Instance | BindingFlags.NonPublic);
            using (MainForm form = new MainForm())
            {
                // Only 13 and 10 are byte values, so "\r\n" remains.
                Assert.Equal("\r\n", decode.Invoke(form, new object[] { "13,abc,256,-1,10" }));
            }
        }

        [Fact]
        public void OptionsIgnoreCaseAndCommentsAndNeedANumberAboveZero()
        {
            // A name in any case works and "//" starts a comment. A value of 2 shows the firmware
            // tab, while "yes", not being a number above zero, hides the terminal tab.
            using (FormHost host = new FormHost("firmware_tab = 2 // shown\nTERMINAL_TAB=yes // not a number\n"))
            {
                string[] tabs = host.Ui(() => host.Get<TabControl>("tabsControl").TabPages.Cast<TabPage>().Select(t => t.Name).ToArray());
                Assert.Equal(new[] { "tabMAIN", "tabFIRMWARE" }, tabs);
            }
        }

        [Fact]
        public void TrapWithNoDataAbortsOnTimeout()
        {
            DataTrapper dt = new DataTrapper();
            dt.SetTrap(DataTrapper.EncodeTerminator(0, 0, "\r"), 100);
            Assert.True(dt.IsSet());
            // 600 ms is well past the 100 ms timeout with no data arriving.
            Thread.Sleep(600);
            Assert.False(dt.IsSet());
            Assert.True(dt.IsAborted());
            Assert.False(dt.IsTriggered());
            // An aborted trap reports nothing captured.
            Assert.Null(dt.GetCaptured());
        }
    }
}
