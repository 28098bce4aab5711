/*
 * Collects serial settings for one port and hands them to open and close callbacks supplied by the
 * caller. Open builds a PortSettings from the port-name label and the four combo boxes' texts,
 * calls the open callback, then hides the form; Close passes only the port name. A close by the
 * user hides the form instead.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace NodeGatewayUtil
{
    /// <summary>
    /// Port manager form: opens an unused system port with the chosen settings as a generic
    /// connection, or closes it again.
    /// </summary>
    public partial class PortManager : Form
    {
        OpenGenericPort openPort;
        CloseGenericPort closePort;

        public PortManager(OpenGenericPort open, CloseGenericPort close)
        {
            InitializeComponent();
            openPort = open;
            closePort = close;
            // Defaults are 57600 baud, 8N1; the parity and stop-bit items are the enum names, so
            // ToString selects them here.
            cmbBAUD.SelectedItem = "57600";
            cmbPARITY.SelectedItem = Parity.None.ToString();
            cmbDATABITS.SelectedItem = "8";
            cmbSTOPBITS.SelectedItem = StopBits.One.ToString();
        }

        /// <summary>
        /// Exactly one button is enabled: Close when connected, Open otherwise.
        /// </summary>
        public void SetButtons(bool connected)
        {
            btnOPEN.Enabled = !connected;
            btnCLOSE.Enabled = connected;
        }

        public void SetPortname(string text)
        {
            lblPORTNAME.Text = text;
        }

        private void btnOPEN_Click(object sender, EventArgs e)
        {
            PortSettings ps = new PortSettings();
            ps.portname = lblPORTNAME.Text;
            ps.baudrate = int.Parse(cmbBAUD.Text);
            // Enum.Parse succeeds because every combo item is a Parity or StopBits member name.
            ps.parity = (Parity)Enum.Parse(typeof(Parity), cmbPARITY.Text);
            ps.databits = byte.Parse(cmbDATABITS.Text);
            ps.stopbits = (StopBits)Enum.Parse(typeof(StopBits), cmbSTOPBITS.Text);
            openPort(ps);
            this.Hide();
        }

        private void btnCLOSE_Click(object sender, EventArgs e)
        {
            closePort(lblPORTNAME.Text);
            this.Hide();
        }

        private void PortManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hidden rather than disposed, so MainForm can show it again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
