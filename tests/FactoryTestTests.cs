using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NodeGatewayUtil.Tests
{
    /// <summary>The Node and Gateway test groups on the stand-in devices.</summary>
    public class FactoryTestTests
    {
        /// <summary>
        /// Needs both conditions, so a check still red from a running auto test does not count as
        /// passed.
        /// </summary>
        static bool Passed(FormHost host, string check) => host.Ui(() =>
        {
            CheckBox box = host.Get<CheckBox>(check);
            return box.Checked && box.ForeColor == Color.Black;
        });

        static void RunGroup(FormHost host, string port, string prefix, params string[] autoChecks)
        {
            host.Unlock();
            host.Scan();
            host.Select(port);

            host.Click("btn" + prefix + "_LED_TEST");
            // The LED button counts down from "3..." right after the click and reads "Test" again
            // when the test ends.
            Assert.Equal("3...", host.Text("btn" + prefix + "_LED_TEST"));
            Assert.True(FormHost.WaitFor(() => host.Text("btn" + prefix + "_LED_TEST") == "Test"));
            // A user's pause: a late answer to a repeated interrupt drains before the next test.
            Thread.Sleep(500);

            host.Click("btn" + prefix + "_TEMP_TEST");
            // The reading is written into the checkbox's own text.
            Assert.Equal("Reasonable Temperature: 74.3 °F", host.Text("chk" + prefix + "_TEMP_TEST"));
            host.Click("btn" + prefix + "_BATTV_TEST");
            Assert.Equal("Battery Voltage: 3.7 V", host.Text("chk" + prefix + "_BATTV_TEST"));

            host.Click("btn" + prefix + "_AUTOTEST");
            string last = "chk" + prefix + "_ALARMWAKE_TEST";
            // The checks turn red while the auto test runs and black as each one ends.
            FormHost.WaitFor(() => host.Ui(() => host.Get<CheckBox>(last).ForeColor) == Color.Red, 5000);
            FormHost.WaitFor(() => host.Ui(() => host.Get<CheckBox>(last).ForeColor) == Color.Black, 30000);
            // The check name is the assertion message, so a failure names the check.
            foreach (string check in autoChecks) Assert.True(Passed(host, "chk" + prefix + "_" + check + "_TEST"), check);

            host.Click("btn" + prefix + "_SLEEP_TEST");
        }

        [Fact]
        public void NodeTestsPassOnTheStandIn()
        {
            using (FormHost host = new FormHost())
            {
                RunGroup(host, "/dev/ttyUSB0", "NODE", "CLOCK", "FLASH", "SOLAR", "SDI", "LORA", "ALARMWAKE");
                Assert.Contains("<< 01 53 4C 50 0D", File.ReadAllText("standins/ttyUSB0.log"));
            }
        }

        [Fact]
        public void GatewayTestsPassOnTheStandIn()
        {
            using (FormHost host = new FormHost())
            {
                RunGroup(host, "/dev/ttyUSB1", "GW", "CLOCK", "SD", "SOLAR", "CELLMODEM", "LORA", "ALARMWAKE");
                Assert.Contains("<< 01 53 4C 50 0D", File.ReadAllText("standins/ttyUSB1.log"));
            }
        }

        [Fact]
        public void CheckTheDeviceRefusesOrReadsBadlyStaysUnchecked()
        {
            // A node whose solar input reads -300: the fixture's current, reversed.
            using (new StandIn("/dev/ttyUSB2", "Node", "1003", "A", "-300"))
            using (FormHost host = new FormHost())
            {
                host.Unlock();
                host.Scan();
                host.Select("/dev/ttyUSB2");
                // The gateway auto test on a node: it has no SD card or cell modem and NAKs both.
                host.Call("RunAutoTest_GW");
                // The clock check passes. The refused SD and modem checks and the bad solar
                // reading stay unchecked.
                Assert.True(Passed(host, "chkGW_CLOCK_TEST"));
                Assert.False(host.Ui(() => host.Get<CheckBox>("chkGW_SD_TEST").Checked));
                Assert.False(host.Ui(() => host.Get<CheckBox>("chkGW_CELLMODEM_TEST").Checked));
                Assert.False(host.Ui(() => host.Get<CheckBox>("chkGW_SOLAR_TEST").Checked));
            }
        }

        [Theory]
        [InlineData("/dev/ttyUSB0", "NODE")]
        [InlineData("/dev/ttyUSB1", "GW")]
        public void LedTestEndsWhenTheDeviceIsDisconnectedDuringIt(string port, string prefix)
        {
            using (FormHost host = new FormHost())
            {
                host.Unlock();
                host.Scan();
                host.Select(port);
                host.Click("btn" + prefix + "_LED_TEST");
                Assert.Equal("3...", host.Text("btn" + prefix + "_LED_TEST"));
                // Disconnecting during the countdown must still return the button to "Test" and
                // enable it.
                host.Click("btnDISCONNECT");
                Assert.True(FormHost.WaitFor(() => host.Text("btn" + prefix + "_LED_TEST") == "Test"));
                Assert.True(host.Ui(() => host.Get<Button>("btn" + prefix + "_LED_TEST").Enabled));
            }
        }
    }
}
