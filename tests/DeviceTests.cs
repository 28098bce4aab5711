/*
 * Drives MainForm's device handling through FormHost, one fresh form per test. Most tests unlock
 * factory mode and scan, then click menu items and buttons on the form's thread and read controls
 * back. MenuTexts is the shared way to read the Connections menu, where header entries mark where
 * each section starts. A test that needs an extra device creates a StandIn beside the FormHost,
 * and the using block disposes the form first. Test parallelization is off for the assembly, so
 * the tests take turns on the same serial ports.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace NodeGatewayUtil.Tests
{
    /// <summary>
    /// The connections menu, scanning, the factory record and generic ports on the stand-in Node
    /// (/dev/ttyUSB0) and Gateway (/dev/ttyUSB1) that test.sh starts.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// Runs entirely on the form thread and returns the texts of available items in menu order,
        /// so headers such as "CONNECTIONS:" can be found by index and the entries after them read
        /// by position.
        /// </summary>
        static string[] MenuTexts(FormHost host) => host.Ui(() =>
        {
            ToolStripMenuItem menu = host.Get<ToolStripMenuItem>("mnuItmCONNECTIONS");
            // Opening the drop-down raises its opening events before the items are read.
            // HideDropDown closes it again so later actions do not start with the menu open.
            menu.ShowDropDown();
            string[] texts = menu.DropDownItems.Cast<ToolStripItem>().Where(i => i.Available)
                .Select(i => i.Text).ToArray();
            menu.HideDropDown();
            return texts;
        });

        [Fact]
        public void ConnectionsListShowsNoneThenUnusedPorts()
        {
            using (FormHost host = new FormHost())
            {
                string[] texts = MenuTexts(host);
                int sysPorts = Array.IndexOf(texts, "UNUSED SYSTEM PORTS:");
                // Nothing is connected before a scan, so the entry right after the CONNECTIONS
                // header must be the NONE placeholder.
                Assert.Equal("NONE", texts[Array.IndexOf(texts, "CONNECTIONS:") + 1]);
                Assert.Contains("/dev/ttyUSB0", texts.Skip(sysPorts));
                Assert.Contains("/dev/ttyUSB1", texts.Skip(sysPorts));
            }
        }

        [Fact]
        public void UnlockCodeAddsFactoryTabAndEnablesScanning()
        {
            using (FormHost host = new FormHost())
            {
                // Without the leading escape character and the date-based digits that Unlock
                // sends, this text leaves factory mode off.
                host.Type("FACTORY 0000");
                // The tabFACTORY field exists either way, so Contains tells whether the page is
                // attached to the tab control.
                Assert.False(host.Ui(() => host.Get<TabControl>("tabsControl").TabPages.Contains(host.Get<TabPage>("tabFACTORY"))));
                Assert.False(host.Get<ToolStripMenuItem>("mnuItmSCAN_NOW").Enabled);

                // Unlock types escape, "FACTORY ", the first two year digits, the day, the month
                // and the last two year digits: on 5 March 2024 that is "FACTORY 205324".
                host.Unlock();
                Assert.True(host.Ui(() => host.Get<TabControl>("tabsControl").TabPages.Contains(host.Get<TabPage>("tabFACTORY"))));
                Assert.True(host.Get<ToolStripMenuItem>("mnuItmSCAN_NOW").Enabled);
                Assert.True(host.Get<ToolStripMenuItem>("mnuItmSCANADDEDPORTS").Enabled);
            }
        }

        [Fact]
        public void ScanListsEachDeviceAsModelSerialPort()
        {
            using (FormHost host = new FormHost())
            {
                host.Unlock();
                // Scan waits up to 5 s for scanBusy to rise, then up to 60 s for it to fall.
                host.Scan();
                string[] texts = MenuTexts(host);
                int connections = Array.IndexOf(texts, "CONNECTIONS:");
                // Takes the two entries after the header and sorts them, so the Gateway comes
                // first whatever order the scan listed them in.
                string[] devices = texts.Skip(connections + 1).Take(2).OrderBy(t => t).ToArray();
                Assert.Matches(new Regex(@"^Gateway \d+ \(/dev/ttyUSB1\)$"), devices[0]);
                Assert.Matches(new Regex(@"^Node \d+ \(/dev/ttyUSB0\)$"), devices[1]);
                // The progress bar must be hidden again once the scan has ended.
                Assert.False(host.Ui(() => host.Get<ToolStripProgressBar>("prgBarDEVICE_PROGRESS").Visible));
            }
        }

        [Fact]
        public void DeviceThatRefusesTheUIVersionShowsIncompatibility()
        {
            using (StandIn newer = new StandIn("/dev/ttyUSB2", "Node", "3001", "Z"))
            using (FormHost host = new FormHost())
            {
                host.Unlock();
                // Click rather than Scan: the incompatibility box has to be dismissed by
                // CloseMessageBox while the scan is still running.
                host.Click("mnuItmSCAN_NOW");
                string message = FormHost.CloseMessageBox(30000);
                Assert.Contains("incompatible with the device on /dev/ttyUSB2", message);
                Assert.Contains("version Z or higher", message);
                FormHost.WaitFor(() => !host.Cc.scanBusy, 60000);
                // The refused device stays unconnected, while ttyUSB0 is still connected by the
                // same scan.
                Assert.False(host.Handle("/dev/ttyUSB2").IsConnected());
                Assert.True(host.Handle("/dev/ttyUSB0").IsConnected());
            }
        }

        [Fact]
        public void SelectingADeviceChecksOnlyItAndFillsTheFactoryTab()
        {
            using (FormHost host = new FormHost())
            {
                host.Unlock();
                host.Scan();
                host.Select("/dev/ttyUSB0");
                Assert.Equal("Node", host.Text("lblMODEL"));
                Assert.True(host.Ui(() => host.Get<GroupBox>("grpNODE_TEST").Visible));

                // Select's own wait only checks that lblMODEL is not "--", which the Node already
                // satisfies. The wait for "Gateway" below is what keeps the test in step with the
                // form.
                host.Select("/dev/ttyUSB1");
                FormHost.WaitFor(() => host.Text("lblMODEL") == "Gateway");
                Assert.Equal("Gateway", host.Text("lblMODEL"));
                // Checking one device unchecks the one selected before.
                Assert.True(host.Ui(() => host.Handle("/dev/ttyUSB1").pmi.Checked));
                Assert.False(host.Ui(() => host.Handle("/dev/ttyUSB0").pmi.Checked));
                Assert.True(host.Ui(() => host.Get<GroupBox>("grpGW_TEST").Visible));
                Assert.False(host.Ui(() => host.Get<GroupBox>("grpNODE_TEST").Visible));
                Assert.Equal("/dev/ttyUSB1", host.Text("lblCONNECTION"));

                // Back to the Node: only its group is shown, not the Gateway's left from before.
                host.Select("/dev/ttyUSB0");
                FormHost.WaitFor(() => host.Text("lblMODEL") == "Node");
                Assert.True(host.Ui(() => host.Get<GroupBox>("grpNODE_TEST").Visible));
                Assert.False(host.Ui(() => host.Get<GroupBox>("grpGW_TEST").Visible));
            }
        }

        [Fact]
        public void ReadShowsTheDeviceRecord()
        {
            using (FormHost host = new FormHost())
            {
                host.Unlock();
                host.Scan();
                host.Select("/dev/ttyUSB1");
                // Blanking these first means the values asserted below can only have come from the
                // read.
                host.Ui(() => { host.Get<Label>("lblFW").Text = "--"; host.Get<TextBox>("txtSERNUM").Text = ""; });
                host.Click("btnREAD");
                Assert.Equal("Gateway", host.Text("lblMODEL"));
                Assert.Equal("1.2 build 7", host.Text("lblFW"));
                Assert.Equal("S", host.Text("lblFLAVOR"));
                Assert.Matches(new Regex(@"^\d+$"), host.Text("txtSERNUM"));
                Assert.Matches(new Regex(@"^\d\d-[A-Z][a-z][a-z]-20\d\d$"), host.Text("lblMFGDATE"));
                Assert.True(host.Ui(() => host.Get<RadioButton>("rdoSIM5320A").Checked));
            }
        }

        [Fact]
        public void WriteStoresTheRecordAndReadShowsItBack()
        {
            using (FormHost host = new FormHost())
            {
                host.Unlock();
                host.Scan();
                host.Select("/dev/ttyUSB0");
                // A value from 1000 to 100999 that changes between runs, so a record left by an
                // earlier run cannot pass the check.
                string sernum = (DateTime.Now.Ticks % 100000 + 1000).ToString();
                host.Ui(() =>
                {
                    host.Get<TextBox>("txtSERNUM").Text = sernum;
                    host.Get<TextBox>("txtHW").Text = "2";
                    host.Get<RadioButton>("rdo868MHZ").PerformClick();
                    host.Get<CheckBox>("chkMFGDATE").Checked = true;
                });
                host.Click("btnWRITE");
                host.Ui(() => { host.Get<TextBox>("txtSERNUM").Text = ""; host.Get<TextBox>("txtHW").Text = ""; });
                host.Click("btnREAD");
                Assert.Equal(sernum, host.Text("txtSERNUM"));
                Assert.Equal("2", host.Text("txtHW"));
                Assert.True(host.Ui(() => host.Get<RadioButton>("rdo868MHZ").Checked));
                // The expected date is built the way the form builds it with the date checkbox
                // set: an empty date text with the flag true, then formatted by MfgDateToStr.
                Assert.Equal(UICommands.MfgDateToStr(UICommands.GetFactoryInfoFromForm("", 'S', "1.2 build 7", '1',
                    "1", "", true, 'D').mfgDate), host.Text("lblMFGDATE"));

                // A cleared hardware version is not written.
                host.Ui(() => host.Get<TextBox>("txtHW").Text = "");
                // The warning box is modal and opens inside the click on the form thread, so
                // Invoke would block. Begin starts the click, CloseMessageBox answers the box, and
                // End waits until the click has returned.
                IAsyncResult write = host.Begin(() => host.Get<Button>("btnWRITE").PerformClick());
                Assert.Equal("Please enter the hardware version and serial number first!", FormHost.CloseMessageBox());
                FormHost.End(write);
            }
        }

        [Fact]
        public void DisconnectClosesTheDeviceAndShowsNoneWhenNoneIsLeft()
        {
            using (FormHost host = new FormHost())
            {
                host.Unlock();
                host.Scan();
                host.Select("/dev/ttyUSB0");
                host.Click("btnDISCONNECT");
                // Disconnecting resets the model label to "--" and closes the serial port.
                Assert.Equal("--", host.Text("lblMODEL"));
                Assert.False(host.Handle("/dev/ttyUSB0").IsConnected());
                Assert.False(host.Ui(() => host.Handle("/dev/ttyUSB0").GetPort().IsOpen));
                // The NONE placeholder appears only after the last connected device is
                // disconnected, not while ttyUSB1 remains.
                Assert.False(host.Ui(() => host.Get<ToolStripMenuItem>("mnuItmNO_CONNECTIONS").Available));

                host.Select("/dev/ttyUSB1");
                host.Click("btnDISCONNECT");
                Assert.True(host.Ui(() => host.Get<ToolStripMenuItem>("mnuItmNO_CONNECTIONS").Available));
            }
        }

        [Fact]
        public void RadioCodeFollowsTheRadioButtons()
        {
            using (FormHost host = new FormHost())
            {
                host.Unlock();
                host.Scan();
                host.Select("/dev/ttyUSB1");
                host.Ui(() =>
                {
                    host.Get<RadioButton>("rdo868MHZ").PerformClick();
                    host.Get<RadioButton>("rdoSIM5320E").PerformClick();
                });
                // With 868 MHz and the E modem selected, the radio code reads J. With 470 MHz and
                // no modem, it reads P.
                Assert.Equal("J", host.Text("lblRADIOCODE"));
                host.Ui(() =>
                {
                    host.Get<RadioButton>("rdo470MHZ").PerformClick();
                    host.Get<RadioButton>("rdoNONE").PerformClick();
                });
                Assert.Equal("P", host.Text("lblRADIOCODE"));
            }
        }

        [Fact]
        public void PortManagerOpensAndClosesAGenericPort()
        {
            using (FormHost host = new FormHost())
            {
                // With no unlock or scan, ttyUSB0 is an unused port, so clicking its item opens
                // the Port Manager.
                PortHandle ph = host.Handle("/dev/ttyUSB0");
                host.Ui(() => ph.pmi.PerformClick());
                PortManager pm = host.Get<PortManager>("pm");
                Assert.True(host.Ui(() => pm.Visible));
                host.Ui(() => ((Button)FormHost.Member(pm, "btnOPEN")).PerformClick());

                Assert.True(ph.IsConnected());
                Assert.True(ph.IsGenericConnection());
                Assert.True(host.Ui(() => ph.pmi.Checked));
                Assert.True(ph.GetPort().IsOpen);
                // Open without changing the settings gives 57600 baud.
                Assert.Equal(57600, ph.GetPort().BaudRate);
                FormHost.WaitFor(() => host.Text("lblCONNECTION") == "/dev/ttyUSB0");
                Assert.Equal("/dev/ttyUSB0", host.Text("lblCONNECTION"));

                // Clicking the checked item again reopens the Port Manager with Close enabled, and
                // Close disconnects the port and hides the manager.
                host.Ui(() => ph.pmi.PerformClick());
                Assert.True(host.Ui(() => ((Button)FormHost.Member(pm, "btnCLOSE")).Enabled));
                host.Ui(() => ((Button)FormHost.Member(pm, "btnCLOSE")).PerformClick());
                Assert.False(ph.IsConnected());
                Assert.False(host.Ui(() => pm.Visible));
            }
        }

        [Fact]
        public void PortThatFailsToOpenIsNotMarkedConnected()
        {
            PortHandle ph;
            using (FormHost host = new FormHost())
            {
                using (new StandIn("/dev/ttyUSB3", "Node", "3002"))
                {
                    host.Ui(() => host.Cc.PortAdded());
                    ph = host.Handle("/dev/ttyUSB3");
                }
                // Calls the open directly with the settings the Port Manager would pass.
                host.Ui(() => host.Cc.Open_SetGenericPort(new PortSettings
                {
                    portname = "/dev/ttyUSB3", baudrate = 57600, parity = System.IO.Ports.Parity.None,
                    databits = 8, stopbits = System.IO.Ports.StopBits.One
                }));
                Assert.False(ph.IsConnected());
                Assert.False(host.Ui(() => ph.pmi.Checked));
            }
        }
    }
}
