using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NodeGatewayUtil.Tests
{
    /// <summary>
    /// A port that appears is probed and listed, a port that goes away is dropped, driven by
    /// the WM_DEVICECHANGE message that Windows sends and MainForm.WndProc handles.
    /// </summary>
    public class PortChangeTests
    {
        const int WM_DEVICECHANGE = 0x0219, DBT_DEVICEARRIVAL = 0x8000, DBT_DEVICEREMOVECOMPLETE = 0x8004;

        /// <summary>Hands WndProc a WM_DEVICECHANGE for a port (DEV_BROADCAST_HDR, device type 3).</summary>
        static void DeviceChange(FormHost host, int wParam)
        {
            // lParam must point to unmanaged memory: size 12, device type 3, then a zero field. It
            // is freed only after Invoke returns, because WndProc runs synchronously on the form
            // thread.
            IntPtr hdr = Marshal.AllocHGlobal(12);
            Marshal.WriteInt32(hdr, 0, 12);
            Marshal.WriteInt32(hdr, 4, 3);
            Marshal.WriteInt32(hdr, 8, 0);
            host.Ui(() => typeof(MainForm).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(host.Form, new object[] { Message.Create(host.Form.Handle, WM_DEVICECHANGE, (IntPtr)wParam, hdr) }));
            Marshal.FreeHGlobal(hdr);
        }

        [Fact]
        public void AddedPortsAreProbedAndListedAndRemovedPortsAreDropped()
        {
            using (FormHost host = new FormHost())
            {
                host.Unlock();
                // Probing of added ports is a factory-mode item, hence the Unlock first.
                host.Click("mnuItmSCANADDEDPORTS");
                Assert.True(host.Cc.scanNewPorts);
                PortHandle later;
                using (new StandIn("/dev/ttyUSB2", "Gateway", "3003"))
                using (new StandIn("/dev/ttyUSB3", "Gateway", "3004"))
                {
                    DeviceChange(host, DBT_DEVICEARRIVAL);
                    // The null-conditional guards against handles that have not been created yet.
                    // The next wait lets the probe's scan finish.
                    FormHost.WaitFor(() => host.Handle("/dev/ttyUSB2")?.pmi.Text == "Gateway 3003 (/dev/ttyUSB2)"
                        && host.Handle("/dev/ttyUSB3")?.pmi.Text == "Gateway 3004 (/dev/ttyUSB3)");
                    FormHost.WaitFor(() => !host.Cc.scanBusy);
                    Assert.Equal("Gateway 3003 (/dev/ttyUSB2)", host.Ui(() => host.Handle("/dev/ttyUSB2").pmi.Text));
                    Assert.Equal("Gateway 3004 (/dev/ttyUSB3)", host.Ui(() => host.Handle("/dev/ttyUSB3").pmi.Text));

                    // The device selected is the last handle in the list.
                    later = host.Ui(() => host.Cc.phs[host.Cc.phs.Count - 1]);
                    host.Select(later.GetName());
                    Assert.Equal(later.GetName(), host.Text("lblCONNECTION"));
                }
                // Both go at once; the active one is the later in the list.
                DeviceChange(host, DBT_DEVICEREMOVECOMPLETE);
                Assert.True(FormHost.WaitFor(() => host.Handle("/dev/ttyUSB2") == null && host.Handle("/dev/ttyUSB3") == null));
                Assert.False(later.IsConnected());
                Assert.True(FormHost.WaitFor(() => host.Text("lblMODEL") == "--"));
                Assert.False(host.Ui(() => host.Get<GroupBox>("grpGW_TEST").Visible));
                Assert.False(host.Ui(() => host.Get<ToolStripMenuItem>("mnuItmCONNECTIONS").DropDownItems.Contains(later.pmi)));
                // A port that did not go away keeps its handle.
                Assert.NotNull(host.Handle("/dev/ttyUSB0"));
            }
        }

        [Fact]
        public void AddedPortKeepsItsPlaceWhenOpenedAsAGenericPort()
        {
            using (FormHost host = new FormHost())
            {
                using (new StandIn("/dev/ttyUSB2", "Node", "3005"))
                using (new StandIn("/dev/ttyUSB3", "Node", "3006"))
                {
                    DeviceChange(host, DBT_DEVICEARRIVAL);
                    Assert.True(FormHost.WaitFor(() => host.Handle("/dev/ttyUSB3") != null));
                    PortHandle ph = host.Handle("/dev/ttyUSB3");
                    // A menu item's index matches its handle's position in the list.
                    Assert.Equal(host.Ui(() => host.Cc.phs.IndexOf(ph)), ph.pmi.index);

                    host.OpenPort("/dev/ttyUSB3");
                    // The open also updates the form from another path, so the pause lets it
                    // settle before the item and label are checked.
                    Thread.Sleep(500);
                    Assert.True(host.Ui(() => ph.pmi.Checked));
                    Assert.Equal("/dev/ttyUSB3", host.Text("lblCONNECTION"));
                }
                DeviceChange(host, DBT_DEVICEREMOVECOMPLETE);
                Assert.True(FormHost.WaitFor(() => host.Handle("/dev/ttyUSB2") == null && host.Handle("/dev/ttyUSB3") == null));
            }
        }
    }
}
