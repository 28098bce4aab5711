using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace NodeGatewayUtil.Tests
{
    /// <summary>Firmware update through avrdude on the stand-in Node's bootloader.</summary>
    public class FirmwareTests
    {
        /// <summary>
        /// Lays out count, big-endian 16-bit address, record type 0 (record[3] is left zero) and
        /// data, then appends the two's complement of the byte sum. For example, address 0x100 with
        /// data {0xAA} sums to 0xAC and gives ":01010000AA54".
        /// </summary>
        static string HexRecord(int address, byte[] data)
        {
            byte[] record = new byte[data.Length + 4];
            record[0] = (byte)data.Length;
            record[1] = (byte)(address >> 8);
            record[2] = (byte)address;
            data.CopyTo(record, 4);
            int sum = 0;
            foreach (byte b in record) sum += b;
            return ":" + BitConverter.ToString(record).Replace("-", "") + ((byte)-sum).ToString("X2");
        }

        [Fact]
        public void UpdateWritesAndVerifiesTheFileOnTheActivePort()
        {
            byte[] image = new byte[16];
            // Bytes vary with the current second (at most 0xA0+15+59 = 0xEA), so a log line from
            // an earlier run is unlikely to match.
            for (int i = 0; i < image.Length; i++) image[i] = (byte)(0xA0 + i + DateTime.Now.Second);
            string hex = Path.GetFullPath("test-firmware.hex");
            // The second line is the end-of-file record.
            File.WriteAllLines(hex, new[] { HexRecord(0x100, image), ":00000001FF" });

            using (FormHost host = new FormHost("FIRMWARE_TAB=1\n"))
            {
                host.Ui(() => host.Get<TabControl>("tabsControl").SelectTab(host.Get<TabPage>("tabFIRMWARE")));
                host.OpenPort("/dev/ttyUSB0");
                FormHost.WaitFor(() => host.Text("lblCONNECTION") == "/dev/ttyUSB0");
                // Setting the label stands in for picking the file in a dialog.
                host.Ui(() => host.Get<Label>("lblFW_FILE").Text = hex);

                host.Click("btnUPDATE_FW");
                Assert.Equal("Firmware update complete!", FormHost.CloseMessageBox(60000));
                Assert.True(FormHost.WaitFor(() => host.Text("btnUPDATE_FW") == "Update Firmware"));
                Assert.Contains("page written at 0x00100: " + BitConverter.ToString(image).Replace("-", " "),
                    File.ReadAllText("standins/ttyUSB0.log"));
            }
        }

        [Fact]
        public void UpdateNeedsAFileAndAConnection()
        {
            using (FormHost host = new FormHost("FIRMWARE_TAB=1\n"))
            {
                host.Ui(() => host.Get<TabControl>("tabsControl").SelectTab(host.Get<TabPage>("tabFIRMWARE")));
                // Begin, because the warning is a modal box opened inside the click.
                IAsyncResult click = host.Begin(() => host.Get<Button>("btnUPDATE_FW").PerformClick());
                Assert.Equal("Please specify firmware file and connection first!", FormHost.CloseMessageBox());
                FormHost.End(click);
                // With a file set but still no port, only the connection is asked for.
                host.Ui(() => host.Get<Label>("lblFW_FILE").Text = "firmware.hex");
                click = host.Begin(() => host.Get<Button>("btnUPDATE_FW").PerformClick());
                Assert.Equal("Please specify connection first!", FormHost.CloseMessageBox());
                FormHost.End(click);
            }
        }
    }
}
