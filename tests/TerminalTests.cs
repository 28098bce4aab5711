/*
 * Drives the main form through a FormHost to check the Options menu, the saved options file and
 * the Terminal tab. InputNewFormat answers the format box from the test thread while the menu
 * click is still running, and PromptStamp reads the last terminal line once the timer has redrawn
 * it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NodeGatewayUtil.Tests
{
    /// <summary>The Options menu and the Terminal tab.</summary>
    public class TerminalTests
    {
        static string[] Tabs(FormHost host) => host.Ui(() => host.Get<TabControl>("tabsControl").TabPages
            .Cast<TabPage>().Select(t => t.Name).ToArray());

        [Fact]
        public void TabsFollowTheOptionsMenuAndAreKeptForTheNextStart()
        {
            using (FormHost host = new FormHost())
            {
                // Each click toggles the item, and the last one leaves Firmware on for the next
                // start.
                host.Click("mnuItmSHOW_TERMINAL");
                Assert.Equal(new[] { "tabMAIN", "tabTERMINAL" }, Tabs(host));
                Assert.True(host.Get<ToolStripMenuItem>("mnuItmSHOW_TERMINAL").Checked);
                host.Click("mnuItmSHOW_TERMINAL");
                Assert.Equal(new[] { "tabMAIN" }, Tabs(host));
                Assert.False(host.Get<ToolStripMenuItem>("mnuItmSHOW_TERMINAL").Checked);
                host.Click("mnuItmSHOW_FIRMWARE");
            }
            // Given null instead of option text, this host is expected to show what the first one
            // left: Main and Firmware.
            using (FormHost host = new FormHost(null))
            {
                Assert.Equal(new[] { "tabMAIN", "tabFIRMWARE" }, Tabs(host));
                Assert.True(host.Get<ToolStripMenuItem>("mnuItmSHOW_FIRMWARE").Checked);
            }
        }

        [Fact]
        public void ExitClosesTheWindowAndSavesOptions()
        {
            using (FormHost host = new FormHost("TERMINAL_TAB=1\n"))
            {
                host.Click("mnuItmEXIT");
                // WaitFor gives the close time to finish before the check.
                Assert.True(FormHost.WaitFor(() => host.Form.IsDisposed));
                // The file is read from the working directory, and its line order is part of the
                // assert.
                Assert.Equal(new[] { "FIRMWARE_TAB=0", "TERMINAL_TAB=1" }, File.ReadAllLines("options.txt"));
            }
        }

        /// <summary>Answers the Input New Format box with text, as the user types it and clicks OK.</summary>
        static IAsyncResult InputNewFormat(FormHost host, string text)
        {
            // Begin lets the test go on while the click waits on its box; the result goes to
            // FormHost.End once the box is answered.
            IAsyncResult click = host.Begin(() => host.Get<ToolStripMenuItem>("inputNewFormatToolStripMenuItem").PerformClick());
            Form box = null;
            // The box is the first other visible open form with a TextBox among its top-level
            // controls.
            Assert.True(FormHost.WaitFor(() => (box = Application.OpenForms.Cast<Form>()
                .FirstOrDefault(f => f != host.Form && f.Visible && f.Controls.OfType<TextBox>().Any())) != null));
            // Invoke runs the change on the thread that owns the box's controls.
            box.Invoke((MethodInvoker)(() =>
            {
                box.Controls.OfType<TextBox>().First().Text = text;
                box.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            }));
            return click;
        }

        /// <summary>The time stamp the terminal keeps at its prompt, redrawn by its timer.</summary>
        static string PromptStamp(FormHost host)
        {
            // The pause lets the terminal timer redraw the prompt.
            Thread.Sleep(400);
            string text = host.Ui(() => host.Get<RichTextBox>("rtxtTerminal").Text);
            // If the text has no newline, LastIndexOf gives -1 and the whole text is returned.
            return text.Substring(text.LastIndexOf('\n') + 1);
        }

        [Fact]
        public void TimeStampFormatFromPresetsAndInputNewFormat()
        {
            using (FormHost host = new FormHost("TERMINAL_TAB=1\n"))
            {
                host.Click("hHmmss24hourToolStripMenuItem");
                Assert.Matches(new Regex(@"^\d\d:\d\d:\d\d>$"), PromptStamp(host));
                host.Click("hhmmssTt12HourWithAMPMToolStripMenuItem");
                Assert.Matches(new Regex(@"^\d\d:\d\d:\d\d (AM|PM)>$"), PromptStamp(host));

                FormHost.End(InputNewFormat(host, "yyyy/MM"));
                Assert.Equal(DateTime.Now.ToString("yyyy/MM") + ">", PromptStamp(host));

                // An empty format and a lone %, which is not a valid .NET date format, are both
                // refused with a message, and the stamp stays as before.
                IAsyncResult refused = InputNewFormat(host, "");
                Assert.Contains("empty", FormHost.CloseMessageBox());
                FormHost.End(refused);
                refused = InputNewFormat(host, "%");
                Assert.StartsWith("Time format not changed", FormHost.CloseMessageBox());
                FormHost.End(refused);
                Assert.Equal(DateTime.Now.ToString("yyyy/MM") + ">", PromptStamp(host));
            }
        }

        [Fact]
        public void TerminalShowsDeviceDataAndSendsTypedLines()
        {
            using (FormHost host = new FormHost("TERMINAL_TAB=1\n"))
            {
                RichTextBox terminal = host.Get<RichTextBox>("rtxtTerminal");
                host.OpenPort("/dev/ttyUSB0");

                // The device's SOH after the open, in ASCII with its time stamp.
                Assert.True(FormHost.WaitFor(() => host.Ui(() => terminal.Text).Contains("\x01")));
                Assert.Matches(new Regex(@"\d\d:\d\d:\d\d\.\d\d\d>\x01"), host.Ui(() => terminal.Text));

                host.Ui(() =>
                {
                    // Index 1 makes the terminal show bytes as two-digit hex, each followed by a
                    // space, as the asserts below expect; a line end of 13 is CR.
                    host.Get<ComboBox>("cmbDATA_FORMAT").SelectedIndex = 1;
                    host.Get<CheckBox>("chkADDINPUT").Checked = true;
                    host.Get<TextBox>("txtLINE_TERM").Text = "13";
                });
                // Setting Text does not raise Leave, so the handler is called directly to take up
                // the new line end.
                host.Call("txtLINE_TERM_Leave", host.Form, EventArgs.Empty);
                // Return right after the keys, as a quick typist presses it: the line goes out
                // whole and in order.
                string line = "hello there, how are you";
                foreach (char c in line) host.Call("rtxtTerminal_KeyPress", terminal, new KeyPressEventArgs(c));
                host.Call("rtxtTerminal_KeyDown", terminal, new KeyEventArgs(Keys.Return));

                // The typed line with its CR, then the device's NAK for a line it does not know.
                Assert.True(FormHost.WaitFor(() => host.Ui(() => terminal.Text).Contains(">15 01 0D ")));
                // Each character becomes its code in hex, so hello starts 68 65 6C 6C 6F, and the
                // line ends with 0D.
                Assert.Contains(">" + string.Concat(line.Select(ch => ((int)ch).ToString("X2") + " ")) + "0D ", host.Ui(() => terminal.Text));

                // A scroll pauses the terminal: the Resume button appears and the redraw timer
                // stops until Resume is clicked.
                host.Call("rtxtTerminal_VScroll", terminal, EventArgs.Empty);
                Assert.True(host.Ui(() => host.Get<Button>("btnRESUME").Visible));
                Assert.False(host.Get<System.Windows.Forms.Timer>("tmrTERMINAL").Enabled);
                host.Click("btnRESUME");
                Assert.False(host.Ui(() => host.Get<Button>("btnRESUME").Visible));
                Assert.True(host.Get<System.Windows.Forms.Timer>("tmrTERMINAL").Enabled);
            }
        }
    }
}
