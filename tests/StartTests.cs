/*
 * Starts the form with option text that turns Firmware on and Terminal off, and checks that the
 * tab list and the Options menu ticks agree.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NodeGatewayUtil.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsMainTabAndTheTabsOptionsTurnOn()
        {
            using (FormHost host = new FormHost("FIRMWARE_TAB=1\nTERMINAL_TAB=0\n"))
            {
                // Names come back in display order, so Main must come before Firmware.
                string[] tabs = host.Ui(() => host.Get<TabControl>("tabsControl").TabPages
                    .Cast<TabPage>().Select(t => t.Name).ToArray());
                Assert.Equal(new[] { "tabMAIN", "tabFIRMWARE" }, tabs);
                Assert.True(host.Get<ToolStripMenuItem>("mnuItmSHOW_FIRMWARE").Checked);
                Assert.False(host.Get<ToolStripMenuItem>("mnuItmSHOW_TERMINAL").Checked);
            }
        }
    }
}
