/*
 * Runs the main window of a serial-port utility for Node and Gateway devices. The Factory,
 * Terminal and Firmware tabs are taken out at start. options.txt (read in OnLoad, rewritten in
 * FormClosing) and the Options menu bring back the Terminal and Firmware tabs, and a typed
 * date-based code brings back the Factory tab. Ports and devices live in the ConnectionCollection
 * cc, whose phs list backs the Connections menu; that menu is rebuilt each time it opens, and cc
 * is told when Windows reports a port arriving or leaving. Factory reads, writes and hardware
 * tests go through UICommands, often on worker threads that return to the form with Invoke; the
 * Terminal tab tracks its own text layout in termBodLen and termTimeLen, and the Firmware tab runs
 * avrdude.exe as a child process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace NodeGatewayUtil
{
    public partial class MainForm : Form
    {
        // https://stackoverflow.com/questions/5312986/custom-application-options
        // Get the options from a configuration file
        [Flags]
        public enum AppOptions
        {
            /// <summary>
            /// ExecuteOptions upper-cases the name left of '=', parses it into this enum and then
            /// switches on the numeric value. An unknown name leaves 0, which matches no case, so
            /// that line is ignored.
            /// </summary>
            FIRMWARE_TAB = 0x1,
            TERMINAL_TAB = 0x2
        }


        /// <summary>
        /// Assigned this form at the end of the constructor.
        /// </summary>
        public MainForm mainForm = null;

        /// <summary>
        /// InitializeComponent must run first, because every later step touches controls the
        /// designer creates.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // The combo box default is chosen once the window handle exists; until then its
            // SelectedIndex is -1.
            this.HandleCreated += HandleCreatedEvent;
            // The Factory, Terminal and Firmware tabs stay hidden until the unlock code or the
            // Options menu adds them.
            tabsControl.TabPages.Remove(tabFACTORY);
            // Removal only detaches the pages. The fields still hold them, so the menu handlers
            // and CompareKeyStrokes can add them back later.
            tabsControl.TabPages.Remove(tabTERMINAL);
            tabsControl.TabPages.Remove(tabFIRMWARE);
            // cc starts with the port names the system reports at this moment; ports added or
            // removed later reach it through WndProc.
            cc = new ConnectionCollection(this, SerialPort.GetPortNames());
            // The port manager is handed cc's Open_SetGenericPort and CloseGenericPort methods as
            // delegates; PortMenuItem_Click shows it for generic ports.
            pm = new PortManager(cc.Open_SetGenericPort, cc.CloseGenericPort);
            // GetFactoryAuthorization returns false, so this field starts false.
            factoryAuthorized = GetFactoryAuthorization();
            // Default stamp format, the same one the 24-hour-with-milliseconds menu item sets; it
            // renders as e.g. 14:05:09.123.
            termTimeFormStr = "HH:mm:ss.fff";
        this.mainForm = this;
        }

        /// <summary>
        /// The Add Time box starts checked in the designer, so the terminal stamp timer normally
        /// starts here and ticks every 123 ms. Resume stays hidden until the user scrolls the
        /// terminal.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ExecuteOptions();
            if (chkTIME.Checked == true) tmrTERMINAL.Enabled = true;
            this.btnRESUME.Visible = false;
        }

        /// <summary>
        /// Reads options.txt line by line as NAME = value, ignoring anything after '//', and
        /// applies each recognized option. For example 'terminal_tab = 1 // show it' gives the name
        /// TERMINAL_TAB and the contents '1', which adds and selects the Terminal tab. A value of
        /// 0, a non-number or an unknown name changes nothing. The Main tab is selected at the end
        /// whatever the file held.
        /// </summary>
        private void ExecuteOptions()
        {
            // The file must exist in the working directory: File.ReadAllLines throws when it does
            // not, and neither this method nor OnLoad catches the exception. SaveOptions writes
            // the file on every close.
            string[] lines = File.ReadAllLines("options.txt");
            for (int z = 0; z < lines.Length; z++)
            {
                string line = lines[z];
                string contents = "";
                int equalIdx = 0;
                AppOptions temp_option = (AppOptions)0;
                // Scans one character at a time. '=' records the name and its index, and a later
                // '//' or the last character stores the value text after that '='. A line with no
                // '=' leaves temp_option at 0 and is skipped by the switch.
                for (int i = 0; i<line.Length; i++)
                {
                    if (line[i] == '/')
                    { // is this a comment?
                        if (line.Length > (i + 1))
                        {
                            if (line[i + 1] == '/')
                            { // found '//'; must be a comment, store contents and stop parsing this line
                                // When equalIdx is still 0, either no '=' came before the comment
                                // or the line started with '=', and no value is stored.
                                if (equalIdx > 0)
                                {
                                    contents = line.Substring(equalIdx + 1, (i - (equalIdx+1))).Trim();
                                }
                                // Setting i to the line length ends the for loop after this pass.
                                i = line.Length; // --> stop parsing remainder of line
                            }
                        }
                    }
                    else if (line[i] == '=')
                    { // isolate the setting
                        // When a line holds several '=' signs, each one resets the name and the
                        // index, so the last '=' wins.
                        string temp_setting = line.Substring(0,i).Trim();
                        equalIdx = i;
                        // On failure TryParse sets temp_option to its default, 0. A purely numeric
                        // name such as '2' also parses, as TERMINAL_TAB.
                        Enum.TryParse(temp_setting.ToUpper(), out temp_option);
                    }
                    else if ((i == (line.Length-1)) && (equalIdx > 0))
                    { // found end of line; store the contents
                        // Reached on the last character when that character is not '/' or '='. For
                        // example 'A=1' gives the contents '1', and a line ending in '=' keeps
                        // empty contents.
                        contents = line.Substring(equalIdx + 1, (line.Length - (equalIdx+1))).Trim();
                    }
                } // parse line text loop
                // Cast to int so the flag values can be matched as constant cases.
                switch ((int)temp_option)
                {
                    case (int)AppOptions.FIRMWARE_TAB:
                        int firmware_option;
                        if (int.TryParse(contents, out firmware_option) && (firmware_option > 0))
                        {
                            // The Click handler toggles the tab. The item is forced unchecked
                            // first so that the call always adds and selects the tab, even when
                            // the tick was already set.
                            this.mnuItmSHOW_FIRMWARE.Checked = false;
                            this.mnuItmSHOW_FIRMWARE_Click(this, null);
                        }
                        break;
                    case (int) AppOptions.TERMINAL_TAB:
                        int terminal_option;
                        if (int.TryParse(contents, out terminal_option) && (terminal_option > 0))
                        {
                            // Same forced-unchecked toggle as the firmware option, here for the
                            // Terminal tab.
                            this.mnuItmSHOW_TERMINAL.Checked = false;
                            this.mnuItmSHOW_TERMINAL_Click(this, null);
                        }
                        break;
                    default:
                        break;
                }
            } // cycle through the lines
            // always show main tab
            tabsControl.SelectTab(tabMAIN);
        }

        /// <summary>
        /// Always returns false here; its result only seeds factoryAuthorized.
        /// </summary>
        private bool GetFactoryAuthorization()
        {
            bool showFactory = false;
            return showFactory;
        }

        // respond to winMSG
        // https://stackoverflow.com/questions/7994195/winmsg-wm-devicechange-notification
        protected override void WndProc(ref Message m)
        {
            // Message and event codes of the Windows device-change notification. DBT_DEVTYP_PORT
            // is the device type the broadcast header carries for a port.
            const int WM_DEVICECHANGE = 0x0219;
            const int DBT_DEVICEARRIVAL = 0x8000;
            const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
            const uint DBT_DEVTYP_PORT = 0x0003;

            // The base handler runs first for every message, so device changes are only observed
            // here and are still processed normally.
            base.WndProc(ref m);
            if (m.Msg == WM_DEVICECHANGE)
            {
                switch (m.WParam.ToInt32())
                {
                    case DBT_DEVICEARRIVAL:
                        // LParam points to a DEV_BROADCAST_HDR at the start of the broadcast. Only
                        // its device type is read, so that arrivals which are not ports are
                        // ignored.
                        DEV_BROADCAST_HDR hdr = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, 
                            typeof(DEV_BROADCAST_HDR));
                        if (hdr.dbch_devicetype == DBT_DEVTYP_PORT)
                        {
                            Console.WriteLine("Port added!");
                            // cc.PortAdded runs on a new thread, so the window procedure returns
                            // without waiting for it.
                            Thread thread = new Thread(cc.PortAdded);
                            thread.Start();
                        }
                        break;
                    case DBT_DEVICEREMOVECOMPLETE:
                        DEV_BROADCAST_HDR hdr2 = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, 
                            typeof(DEV_BROADCAST_HDR));
                        if (hdr2.dbch_devicetype == DBT_DEVTYP_PORT)
                        {
                            Console.WriteLine("Port removed!");
                            // Removal goes to cc.PortRemoved on its own thread, as arrivals do.
                            // Form methods meant for such threads, like RemoveConnection, wrap
                            // their work in Invoke.
                            Thread thread = new Thread(cc.PortRemoved);
                            thread.Start();
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Windows message that turns a control's redrawing off (wParam false) or back on (true).
        /// SuspendDrawing and ResumeDrawing send it around terminal edits.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;

        /// <summary>
        /// The user32 SendMessage, declared with a bool wParam to fit WM_SETREDRAW.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);

        /// <summary>
        /// Typed terminal input is drawn in lime and received data in white smoke. Body time stamps
        /// use dim gray and the prompt stamp uses yellow.
        /// </summary>
        Color TermInputColor = Color.Lime;
        Color DefaultTerminalBodyColor = Color.WhiteSmoke;

        /// <summary>
        /// Shared by the UI thread and the worker threads started here. Its phs indices are what
        /// GetActiveDeviceIdx returns and what the menu and test handlers pass around.
        /// </summary>
        private ConnectionCollection cc;
        private PortManager pm; // port manager form

        // exclusivity checking flag
        volatile bool doingExclusivityCheck = false;
        /// <summary>
        /// Public; set once in the constructor from GetFactoryAuthorization.
        /// </summary>
        public bool factoryAuthorized;
        /// <summary>
        /// While false, both temperature tests convert the reading to Fahrenheit before showing it.
        /// </summary>
        bool showCELSIUS = false;
        /// <summary>
        /// Set in FormClosed; RefreshPMI does nothing once it is true.
        /// </summary>
        bool formClosed = false;
        /// <summary>
        /// Characters typed anywhere in the form since the last Esc. It starts null, which string
        /// concatenation treats as empty.
        /// </summary>
        string accumKeys;
        /// <summary>
        /// The terminal line being typed and not yet sent. It grows in TerminalInput, shrinks on
        /// Backspace and is cleared on Return.
        /// </summary>
        string terminalInputStr;
        /// <summary>
        /// The running avrdude process. The start branch of DoFWUpdate sets it and the abort branch
        /// kills it.
        /// </summary>
        Process updFWproc;
        /// <summary>
        /// Countdown shared by two threads. ExercisePort keeps writing while it is above zero, and
        /// the LED-test timer ticks lower it once a second; it is volatile because of this sharing.
        /// </summary>
        volatile byte exercisePortLoopsLeft = 0;
        /// <summary>
        /// Created on the first LED test and reused after that. Each test adds its own tick
        /// handler, and the last tick removes it.
        /// </summary>
        System.Windows.Forms.Timer tmrLED = null;

    /// <summary>
    /// Bytes added after each line sent from the terminal, decoded from the Line Termination box
    /// when the box loses focus. It is null until then, which adds nothing to a sent line.
    /// </summary>
    private string lineTermination; // termination sequence
        /// <summary>
        /// Lets txtLINE_TERM_Leave skip decoding when the box was not edited.
        /// </summary>
        bool termsChanged = false;  // flag to indicate user change to term sequence
    /// <summary>
    /// Set and cleared together with scrollChanging around programmatic terminal edits.
    /// </summary>
    private bool selectionChanging = false; // are scrollbar clicks causing a selection of text (and could cause problems with fonts, etc.)?
    /// <summary>
    /// rtxtTerminal_VScroll ignores scroll events while this is true, so only user scrolling pauses
    /// the stamp timer.
    /// </summary>
    private bool scrollChanging = false; // are we happening due to a scroll?
        /// <summary>
        /// Guards SuspendDrawing_ResumeAfterDelay so that only one delayed resume is pending at a
        /// time.
        /// </summary>
        private bool suspended = false;
    /// <summary>
    /// Body text fills [0, termBodLen). The character at termBodLen is the newline the box starts
    /// with, because all body text is inserted before it; the termTimeLen-long prompt stamp
    /// follows, and then the typed input.
    /// </summary>
    private int termBodLen = 0; // .Length approach doesn't work properly due to colored text; we could update this length with each write event
    /// <summary>
    /// Starts at 0, so the first stamp update inserts text rather than replacing any. After that it
    /// holds the length of the last stamp written, either the time plus '&gt;' or just '&gt;'.
    /// </summary>
    private int termTimeLen; // current time-stamp length for append/overwrite purposes
    /// <summary>
    /// Any .NET DateTime format string; it is used for both body stamps and the prompt stamp.
    /// </summary>
    private string termTimeFormStr;


        /// <summary>
        /// Rebuilds the port entries just before the menu shows, so the list matches cc's current
        /// state.
        /// </summary>
        private void mnuItmCONNECTIONS_DropDownOpening(object sender, EventArgs e)
        {
            RefreshPMI();
        }

        /// <summary>
        /// Tells cc the port list is on screen; the DropDownClosed handler clears the flag again.
        /// </summary>
        private void mnuItmCONNECTIONS_DropDownOpened(object sender, EventArgs e)
        {
            cc.portListDropDownIsActive = true;
        }

        private void mnuItmCONNECTIONS_DropDownClosed(object sender, EventArgs e)
        {
            cc.portListDropDownIsActive = false;
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked by the time Click fires, so cc.scanNewPorts
        /// follows the new tick state.
        /// </summary>
        private void mnuItmSCANADDEDPORTS_Click(object sender, EventArgs e)
        {
            if (mnuItmSCANADDEDPORTS.Checked == true)
            {
                cc.scanNewPorts = true;
            }
            else
            {
                cc.scanNewPorts = false;
            }
        }

        /// <summary>
        /// Enabled only after the factory code is typed. No new scan starts while cc reports one
        /// busy; the scan covers only ports without a connection and runs on a worker thread.
        /// </summary>
        private void mnuItmSCAN_NOW_Click(object sender, EventArgs e)
        {
            if (!cc.scanBusy)
            {
                Thread scanThrd = new Thread(() => cc.ScanPorts(cc.GetUnconnectedPorts()));
                scanThrd.Start();
            }
        }

        /// <summary>
        /// Runs on whichever thread changed the item's Checked state. Outside an exclusivity pass
        /// it starts ForceExclusiveCheck on a worker. It then clears the factory fields and
        /// refreshes the connection label on the Firmware tab.
        /// </summary>
        public void PortMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            PortMenuItem mnuItm = (PortMenuItem)sender;
            if (mnuItm.Checked) Console.WriteLine("Index " + mnuItm.index + " checked!");
            else Console.WriteLine("Index " + mnuItm.index + " unchecked!");
            // The flag keeps the unchecking done by ForceExclusiveCheck from starting another
            // exclusivity pass for every item it clears.
            if (!doingExclusivityCheck)
            {
                // The pass runs on a worker, including UpdateFormFactoryInfo's GetFactoryInfo
                // call, and it returns to the UI thread through Invoke for each control change.
                Thread checkThrd = new Thread(() => ForceExclusiveCheck(mnuItm.index));
                checkThrd.Start();
            }
            // Runs right away, before the worker fills the fields again, so the previous device's
            // values are cleared first.
            ClearForm();
            UpdateConnectInfo();
        }

        /// <summary>
        /// Clicking a connected device makes it the only checked one and fills the form
        /// synchronously. Clicking a generic port instead opens the port manager at the mouse, with
        /// buttons that match its connection state.
        /// </summary>
        public void PortMenuItem_Click(object sender, EventArgs e)
        {
            PortMenuItem pmi = (PortMenuItem)sender;
            if (pmi.connected)
            {
                pmi.Checked = true;
                ForceExclusiveCheck(pmi.index);
            }
            if (pmi.generic)
            {
                // SetButtons receives the connection state before the window is shown.
                pm.SetButtons(pmi.connected);
                pm.SetPortname(pmi.Text);
                pm.Show();
                pm.TopMost = true;
                pm.SetDesktopLocation(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        // uncheck every connected device other than the one at index
        private void ForceExclusiveCheck(byte index)
        {
            // Set for the whole loop, so the CheckedChanged events that UnselectDevice raises do
            // not start further passes.
            doingExclusivityCheck = true;
            // The index is a byte, matching the type of the menu item's index.
            for (byte i = 0; i < cc.phs.Count; i++)
            {
                if (index != i)
                {
                    if (cc.phs[i] != null && cc.phs[i].IsConnected())
                    {
                        // Invoke blocks until UnselectDevice returns, so the captured loop
                        // variable i still holds this pass's index. On the UI thread Invoke runs
                        // the delegate inline.
                        this.Invoke((MethodInvoker)delegate
                        {
                            UnselectDevice(i);
                        });
                    }
                }
                else Console.WriteLine("Skipping index " + index);
            }
            doingExclusivityCheck = false;
            // Called after the flag is cleared; it fills the form from the chosen device.
            UpdateFormFactoryInfo(index);
        }

        /// <summary>
        /// Unchecking raises PortMenuItem_CheckedChanged for that item.
        /// </summary>
        private void UnselectDevice(byte index)
        {
            cc.phs[index].pmi.Checked = false;
        }

        /// <summary>
        /// Reads the device's factory record and shows it on the UI thread: model, test group,
        /// radio options, serial number, flavor, firmware and hardware versions and manufacture
        /// date. It then enables the edit controls. An out-of-range index or a null record leaves
        /// the form unchanged.
        /// </summary>
        private void UpdateFormFactoryInfo(byte index)
        {
            if (cc.phs.Count > index)
            {
                UICommands.FactoryInfo fi = cc.phs[index].GetFactoryInfo();
                if (fi != null)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        lblMODEL.Text = fi.model;
                        // A model containing 'Node' shows the node test group. The gateway group
                        // needs 'Gateway' and no 'Node', so a name containing both shows only the
                        // node group.
                        grpNODE_TEST.Visible = fi.model.Contains("Node");
                        grpGW_TEST.Visible = !fi.model.Contains("Node") && fi.model.Contains("Gateway");

                        // Setting the radio buttons below can overwrite this label, because each
                        // button whose Checked state changes runs UpdatelblRADIOCODE.
                        lblRADIOCODE.Text = fi.optsRadio.ToString();
                        // Bits 0-1 hold the modem choice and bits 2-4 the LoRa band, the same
                        // packing UpdatelblRADIOCODE builds. For 0x45, 0x45 & 0x03 = 1 (SIM5320A)
                        // and (0x45 >> 2) & 0x07 = 1 (915 MHz).
                        byte cm_val = (byte)((byte)fi.optsRadio & 0x03);
                        byte lora_val = (byte)(((byte)fi.optsRadio >> 2) & 0x07);
                        // A record reading 0xFF is shown as SIM5320A with 915 MHz.
                        if (fi.optsRadio == 0xFF)
                        {
                            cm_val = 1;
                            lora_val = 1;
                        }
                        // Values 0 to 3 cover every two-bit case, so the default branch cannot be
                        // reached.
                        switch (cm_val)
                        {
                            case 0:
                                rdoNONE.Checked = true;
                                break;
                            case 1:
                                rdoSIM5320A.Checked = true;
                                break;
                            case 2:
                                rdoSIM5320E.Checked = true;
                                break;
                            case 3:
                                rdoSIM5320J.Checked = true;
                                break;
                            default:
                                rdoNONE.Checked = true;
                                break;
                        }
                        // LoRa codes 0 and 5 to 7 fall back to 915 MHz.
                        switch (lora_val)
                        {
                            case 1:
                                rdo915MHZ.Checked = true;
                                break;
                            case 2:
                                rdo868MHZ.Checked = true;
                                break;
                            case 3:
                                rdo433MHZ.Checked = true;
                                break;
                            case 4:
                                rdo470MHZ.Checked = true;
                                break;
                            default:
                                rdo915MHZ.Checked = true;
                                break;
                        }
                        // nodes have no cellular modem
                        if (fi.model.Contains("Node"))
                        {
                            // Node models get the modem group disabled and NONE selected,
                            // overriding the decoded value.
                            grpCELLMODEM.Enabled = false;
                            rdoNONE.Checked = true;
                        }
                        else grpCELLMODEM.Enabled = true;

                        txtSERNUM.Text = fi.sernum.ToString();
                        lblFLAVOR.Text = fi.flavor.ToString();
                        // A build of 0xFFFF shows only major.minor. Otherwise major 1, minor 2,
                        // build 7 shows as '1.2 build 7'.
                        if (fi.verFW_bld < 0xFFFF)
                            lblFW.Text = fi.verFW_maj.ToString() + "." + fi.verFW_min.ToString() + " build " + fi.verFW_bld.ToString();
                        else
                            lblFW.Text = fi.verFW_maj.ToString() + "." + fi.verFW_min.ToString();
                        txtHW.Text = fi.verHW.ToString();
                        lblMFGDATE.Text = UICommands.MfgDateToStr(fi.mfgDate);

                        // Read, Write, Disconnect and the radio and date controls become usable
                        // only after a record is shown; ClearForm disables them again.
                        btnREAD.Enabled = true;
                        btnWRITE.Enabled = true;
                        btnDISCONNECT.Enabled = true;
                        grpRADIOOPTS.Enabled = true;
                        chkMFGDATE.Enabled = true;
                    });
                }
            }
        }

        /// <summary>
        /// Toggles the Firmware tab together with the menu tick. Adding the tab selects it, and
        /// removing it returns to Main. ExecuteOptions depends on this toggle after forcing the
        /// tick off, and SaveOptions stores the tick.
        /// </summary>
        private void mnuItmSHOW_FIRMWARE_Click(object sender, EventArgs e)
        {
            if (mnuItmSHOW_FIRMWARE.Checked == false)
            {
                mnuItmSHOW_FIRMWARE.Checked = true;
                tabsControl.TabPages.Add(tabFIRMWARE);
                tabsControl.SelectTab(tabFIRMWARE);
            }
            else
            {
                mnuItmSHOW_FIRMWARE.Checked = false;
                tabsControl.TabPages.Remove(tabFIRMWARE);
                tabsControl.SelectTab(tabMAIN);
            }
        }

        /// <summary>
        /// Same toggle as the firmware item, here for the Terminal tab.
        /// </summary>
        private void mnuItmSHOW_TERMINAL_Click(object sender, EventArgs e)
        {
            if (mnuItmSHOW_TERMINAL.Checked == false)
            {
                mnuItmSHOW_TERMINAL.Checked = true;
                tabsControl.TabPages.Add(tabTERMINAL);
                tabsControl.SelectTab(tabTERMINAL);
            }
            else
            {
                mnuItmSHOW_TERMINAL.Checked = false;
                tabsControl.TabPages.Remove(tabTERMINAL);
                tabsControl.SelectTab(tabMAIN);
            }
        }

        // browse files to select a file for the firmware update
        private void btnFW_FILE_Click(object sender, EventArgs e)
        {
            // Offers .hex files first, with all files as a second filter.
            OpenFileDialog fd = new OpenFileDialog();
            fd.DefaultExt = "hex";
            fd.Filter = "HEX files (*.hex)|*.hex|All files (*.*)|*.*";
            var AppPath = Application.ExecutablePath;
            var AppFilename = AppDomain.CurrentDomain.FriendlyName;
            // Cuts the application's friendly name off the end of the executable path. For
            // C:\Tools\App.exe with friendly name App.exe, the dialog opens in C:\Tools\.
            var InitDirPath = AppPath.Remove((AppPath.Length - AppFilename.Length));
            fd.InitialDirectory = InitDirPath;
            fd.ShowDialog();
            // A cancelled dialog leaves FileName empty. The label then returns to the red '<NONE>'
            // text, which btnUPDATE_FW_Click treats as no file chosen.
            if (fd.FileName.ToString().Equals("") == false)
            {
                lblFW_FILE.Text = fd.FileName;
                lblFW_FILE.ForeColor = Color.Black;
            }
            else
            {
                lblFW_FILE.Text = "<NONE>";
                lblFW_FILE.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Sees every key first because the form has KeyPreview on. Esc clears the buffer and any
        /// other key is appended, so a stray key typed before the code prevents a match until Esc
        /// is pressed.
        /// </summary>
        private void MainForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.Equals('\u001B')) // esc key string break, reset string to empty
                accumKeys = "";
            else accumKeys += e.KeyChar.ToString();
            CompareKeyStrokes(accumKeys);
        }

        /// <summary>
        /// Works only while the Factory tab is hidden. The code is 'FACTORY ' followed by the first
        /// two year digits, the day and month without leading zeros, and the last two year digits.
        /// The whole typed buffer must equal it.
        /// </summary>
        private void CompareKeyStrokes(string keys)
        {
            if (tabsControl.TabPages.Contains(tabFACTORY)==false)
            {
                DateTime now = DateTime.Now;
                string y = now.Year.ToString();
                string y1 = y.Substring(0, 2);
                string y2 = y.Substring(2, 2);
                string factString = "FACTORY " + y1 + now.Day.ToString() + now.Month.ToString() + y2;
                if (keys.Equals(factString))
                {
                    tabsControl.TabPages.Add(tabFACTORY);
                    tabsControl.SelectTab(tabFACTORY);
                    // Device scanning stays behind the unlock code.
                    mnuItmSCAN_NOW.Enabled = true;
                    mnuItmSCANADDEDPORTS.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The button's caption is its state: 'Update Firmware' means idle, and any other text
        /// means an update is running. Both branches start DoFWUpdate on a worker, which reads the
        /// caption again to choose between start and abort.
        /// </summary>
        private void btnUPDATE_FW_Click(object sender, EventArgs e)
        {
            if (btnUPDATE_FW.Text.Equals("Update Firmware"))
            {
                // Both labels use the literal '<NONE>' as their empty marker, so these comparisons
                // must match the text the other methods set.
                if (lblFW_FILE.Text.Equals("<NONE>") || lblCONNECTION.Text.Equals("<NONE>"))
                {
                    if (lblFW_FILE.Text.Equals("<NONE>") && lblCONNECTION.Text.Equals("<NONE>")) 
                        MessageBox.Show("Please specify firmware file and connection first!");
                    else if (lblFW_FILE.Text.Equals("<NONE>")) MessageBox.Show("Please specify firmware file first!");
                    else MessageBox.Show("Please specify connection first!");
                }
                else
                {
                    Thread UpdateFW_Proc = new Thread(DoFWUpdate);
                    UpdateFW_Proc.Start();
                }
            }
            else // is aborting, kill task
            {
                Thread AbortFW_Proc = new Thread(DoFWUpdate);
                AbortFW_Proc.Start();
            }
        }

        /// <summary>
        /// The start branch builds avrdude arguments from the active port and the chosen file,
        /// releases the port, runs avrdude, waits for it and reports the exit code. The abort
        /// branch kills the running process. It runs on a worker thread, so control changes go
        /// through Invoke.
        /// </summary>
        private void DoFWUpdate()
        {
            if (btnUPDATE_FW.Text.Equals("Update Firmware"))
            {
                // With no active port nothing happens, and the caption stays as it was.
                PortHandle ph = cc.GetActivePortHandle();
                if (ph != null)
                {
                    // get port name
                    string lbl_port = "-P" + ph.GetName();

                    // get baud rate
                    string lbl_br = "-b" + ph.GetPort().BaudRate.ToString();

                    // get firmware filename
                    string lbl_fw = "\"-Uflash:w:" + lblFW_FILE.Text + ":i\"";

                    // For COM5 at 115200 baud and C:\fw\app.hex this gives -C"avrdude.conf" -v
                    // -patmega1284p -carduino -D -PCOM5 -b115200 "-Uflash:w:C:\fw\app.hex:i". The
                    // quotes keep a path with spaces inside one argument. -D skips avrdude's
                    // automatic chip erase, and ':i' marks Intel hex.
                    string avrdudeArgs = "-C\"avrdude.conf\" -v -patmega1284p -carduino -D " + lbl_port +
                                " " + lbl_br + " " + lbl_fw;

                    this.Invoke((MethodInvoker)delegate
                    {
                        // The device connection is dropped before avrdude starts, so the serial
                        // port is free for it to open. The caption switches the button to abort,
                        // and RefreshPMI rebuilds the menu with the new connection state.
                        ph.Disconnect(false);
                        btnUPDATE_FW.Text = "Abort Firmware Update";
                        // Update port button availability
                        this.RefreshPMI();
                    });

                    try
                    {
                        // A Win32Exception here means avrdude.exe could not be found or started.
                        // The caption is reset and the error is shown.
                        updFWproc = Process.Start("avrdude.exe", avrdudeArgs);
                    }
                    catch (Win32Exception caught)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            btnUPDATE_FW.Text = "Update Firmware";
                        });
                        MessageBox.Show(caught.ToString());
                        return;
                    }
                    // Blocks this worker until avrdude ends on its own or is killed by the abort
                    // branch.
                    updFWproc.WaitForExit();

                    // 0 means success, 1 failure and -1 interrupted. A process ended by
                    // Process.Kill on Windows reports -1, so an abort lands on the interrupted
                    // message.
                    if (updFWproc.ExitCode == 0) MessageBox.Show("Firmware update complete!");
                    else if (updFWproc.ExitCode == 1) MessageBox.Show("Failed to update firmware!");
                    else if (updFWproc.ExitCode == -1) MessageBox.Show("Firmware update interrupted!");
                    else MessageBox.Show("Firmware update failed for unknown reason!");
                    this.Invoke((MethodInvoker)delegate
                    {
                        btnUPDATE_FW.Text = "Update Firmware";
                    });
                    // Disposed only after the exit code has been read.
                    updFWproc.Dispose();
                } // active port not null
            } // normal start operation
            else // to be executed if "abort" command sent
            {
                // Ends avrdude. The start branch then returns from WaitForExit and reports the
                // result.
                updFWproc.Kill();
                this.Invoke((MethodInvoker)delegate
                {
                    btnUPDATE_FW.Text = "Update Firmware";
                });
            }
        }

        /// <summary>
        /// Shows the active device's port name on the Firmware tab, in black and larger, or the red
        /// '&lt;NONE&gt;' marker when GetActiveDeviceIdx returns a negative index. The index is
        /// read on the calling thread and the label is set through Invoke.
        /// </summary>
        private void UpdateConnectInfo()
        {
            sbyte idx = cc.GetActiveDeviceIdx();
            this.Invoke((MethodInvoker)delegate
            {
                if (idx >= 0)
                {
                    lblCONNECTION.Text = cc.phs[idx].GetName();
                    lblCONNECTION.ForeColor = Color.Black;
                    Font font = new Font("Microsoft Sans Serif", 14F);
                    lblCONNECTION.Font = font;
                }
                else
                {
                    lblCONNECTION.Text = "<NONE>";
                    lblCONNECTION.ForeColor = Color.Red;
                    Font font = new Font("Microsoft Sans Serif", 9F);
                    lblCONNECTION.Font = font;
                }
            });
        }


    /// <summary>
    /// '13,10' gives a carriage return followed by a line feed. Entries that are not whole numbers
    /// from 0 to 255, such as 'x' or '300', are dropped, and an empty box gives an empty string.
    /// </summary>
    private string DecodeLineTerms(string text) // takes in comma separated string of byte values and converts it to an ASCII string
        {
            string outStr = "";
            string[] terms = text.Split(',');
            foreach(string term in terms)
            {
                byte val;
                // byte.TryParse accepts spaces around the number, so '13, 10' decodes the same
                // way.
                bool isByte = byte.TryParse(term, out val);
                if (isByte) outStr += ((char)val).ToString();
            }
            return outStr;
        }


    /// <summary>
    /// formClosed is set before cc is disposed, so a later RefreshPMI call does nothing.
    /// </summary>
    private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            formClosed = true;
            cc.Dispose();
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Removes the active connection from cc and resets the Factory tab. The NONE entry shows
        /// again once no connection is left.
        /// </summary>
        private void btnDISCONNECT_Click(object sender, EventArgs e)
        {
            btnDISCONNECT.Enabled = false;
            sbyte idx = cc.GetActiveDeviceIdx();
            if (idx >= 0) cc.Remove((byte)idx);
            if (cc.GetConnectedCount() == 0)
            {
                Set_NO_CONNECTIONS_Visibility(true);
            }
            ClearForm();
            // reset device gui
            grpNODE_TEST.Visible = false;
            grpGW_TEST.Visible = false;
        }

        /// <summary>
        /// All eight radio buttons route to the same rebuild, so any change of band or modem
        /// recomputes the radio code label.
        /// </summary>
        private void rdo915MHZ_CheckedChanged(object sender, EventArgs e)
        {
            UpdatelblRADIOCODE();
        }

        private void rdo868MHZ_CheckedChanged(object sender, EventArgs e)
        {
            UpdatelblRADIOCODE();
        }

        private void rdo433MHZ_CheckedChanged(object sender, EventArgs e)
        {
            UpdatelblRADIOCODE();
        }

        private void rdo470MHZ_CheckedChanged(object sender, EventArgs e)
        {
            UpdatelblRADIOCODE();
        }

        private void rdoNONE_CheckedChanged(object sender, EventArgs e)
        {
            UpdatelblRADIOCODE();
        }

        private void rdoSIM5320A_CheckedChanged(object sender, EventArgs e)
        {
            UpdatelblRADIOCODE();
        }

        private void rdoSIM5320E_CheckedChanged(object sender, EventArgs e)
        {
            UpdatelblRADIOCODE();
        }

        private void rdoSIM5320J_CheckedChanged(object sender, EventArgs e)
        {
            UpdatelblRADIOCODE();
        }

        /// <summary>
        /// Shows the code as a single character, e.g. 0x44 as 'D'.
        /// </summary>
        private void UpdateRadioCode(byte value)
        {
            lblRADIOCODE.Text = ((char)value).ToString();
        }

        /// <summary>
        /// Packs the checked band (1 to 4) into bits 2-4 and the modem (0 to 3) into bits 0-1, then
        /// sets 0x40. The result is the packing that UpdateFormFactoryInfo decodes.
        /// </summary>
        private void UpdatelblRADIOCODE()
        {
            // Values used when no button in a group is checked: 915 MHz and no modem.
            byte lora_val = 1;
            byte cm_val = 0;
            if (rdoNONE.Checked == true) cm_val = 0;
            else if (rdoSIM5320A.Checked == true) cm_val = 1;
            else if (rdoSIM5320E.Checked == true) cm_val = 2;
            else if (rdoSIM5320J.Checked == true) cm_val = 3;

            if (rdo915MHZ.Checked == true) lora_val = 1;
            else if (rdo868MHZ.Checked == true) lora_val = 2;
            else if (rdo433MHZ.Checked == true) lora_val = 3;
            else if (rdo470MHZ.Checked == true) lora_val = 4;

            // '+' binds tighter than '|', so the sum is formed first. For 915 MHz with SIM5320A,
            // (1 << 2) + 1 = 5, and 5 | 0x40 = 0x45, shown as 'E'. 915 MHz with NONE gives 0x44,
            // 'D', which is the designer's starting text.
            byte activeRadioCode = (byte)((lora_val << 2) + cm_val | 0x40);
            UpdateRadioCode(activeRadioCode);
        }

        /// <summary>
        /// The button stays disabled during the read. A failed read or no active device leaves the
        /// form as it was.
        /// </summary>
        private void btnREAD_Click(object sender, EventArgs e)
        {
            btnREAD.Enabled = false;
            sbyte idx = 0;
            idx = cc.GetActiveDeviceIdx();
            if (idx >= 0) if (UICommands.ReadFactoryInfo(cc.phs[idx]))
                {
                    UpdateFormFactoryInfo((byte)idx);
                }
            btnREAD.Enabled = true;
        }



        // remove connection from all relevant places
        public void RemoveConnection(PortMenuItem pmi, int connectionCount, bool isActive)
        {
            // Called from other threads, so the menu removal and the form reset run on the UI
            // thread through Invoke. When the removed connection was the active one, the Factory
            // tab is cleared and both test groups are hidden.
            this.Invoke((MethodInvoker)delegate
            {
                RemovePortMenuItem(pmi);
                if (connectionCount == 0)
                {
                    mnuItmNO_CONNECTIONS.Visible = true;
                }
                if (isActive == true)
                {
                    ClearForm();
                    // reset device gui
                    grpNODE_TEST.Visible = false;
                    grpGW_TEST.Visible = false;
                }
            });
        }

        /// <summary>
        /// Removes the item by its Name key; a null item is ignored.
        /// </summary>
        public void RemovePortMenuItem(PortMenuItem pmi)
        {
            if (pmi != null) mnuItmCONNECTIONS.DropDownItems.RemoveByKey(pmi.Name);
        }

        /// <summary>
        /// Resets the Factory tab to its no-device state. Labels get their placeholders, boxes are
        /// cleared and result labels lose their readings. Edit controls are disabled, and every
        /// test box is unchecked with black text. It touches controls directly, so it must run on
        /// the UI thread.
        /// </summary>
        private void ClearForm()
        {
            lblMODEL.Text  = "--";
            lblFW.Text     = "--";
            lblFLAVOR.Text = "--";
            txtHW.Text     = "";
            txtSERNUM.Text = "";
            lblMFGDATE.Text = "--";

            chkGW_BATTV_TEST.Text = "Battery Voltage: ";
            chkNODE_BATTV_TEST.Text = "Battery Voltage: ";
            chkNODE_TEMP_TEST.Text = "Reasonable Temperature: ";
            chkGW_TEMP_TEST.Text = "Reasonable Temperature: ";

            btnREAD.Enabled = false;
            btnWRITE.Enabled = false;
            btnDISCONNECT.Enabled = false;
            grpRADIOOPTS.Enabled = false;
            chkMFGDATE.Enabled = false;

            chkNODE_SOLAR_TEST.ForeColor = Color.Black;
            chkNODE_CLOCK_TEST.ForeColor = Color.Black;
            chkNODE_FLASH_TEST.ForeColor = Color.Black;
            chkNODE_LORA_TEST.ForeColor = Color.Black;
            chkNODE_ALARMWAKE_TEST.ForeColor = Color.Black;
            chkNODE_SDI_TEST.ForeColor = Color.Black;
            chkNODE_SOLAR_TEST.Checked = false;
            chkNODE_CLOCK_TEST.Checked = false;
            chkNODE_FLASH_TEST.Checked = false;
            chkNODE_LORA_TEST.Checked = false;
            chkNODE_ALARMWAKE_TEST.Checked = false;
            chkNODE_SDI_TEST.Checked = false;
            chkNODE_BATTV_TEST.Checked = false;
            chkNODE_TEMP_TEST.Checked = false;
            chkNODE_CHARGE_TEST.Checked = false;
            chkNODE_LED_TEST.Checked = false;
            chkNODE_SLEEP_TEST.Checked = false;

            chkGW_SOLAR_TEST.ForeColor = Color.Black;
            chkGW_CLOCK_TEST.ForeColor = Color.Black;
            chkGW_SD_TEST.ForeColor = Color.Black;
            chkGW_LORA_TEST.ForeColor = Color.Black;
            chkGW_ALARMWAKE_TEST.ForeColor = Color.Black;
            chkGW_CELLMODEM_TEST.ForeColor = Color.Black;
            chkGW_SOLAR_TEST.Checked = false;
            chkGW_CLOCK_TEST.Checked = false;
            chkGW_SD_TEST.Checked = false;
            chkGW_LORA_TEST.Checked = false;
            chkGW_ALARMWAKE_TEST.Checked = false;
            chkGW_CELLMODEM_TEST.Checked = false;
            chkGW_BATTV_TEST.Checked = false;
            chkGW_TEMP_TEST.Checked = false;
            chkGW_CHARGE_TEST.Checked = false;
            chkGW_LED_TEST.Checked = false;
            chkGW_SLEEP_TEST.Checked = false;
        }

        /// <summary>
        /// Rebuilds the radio code from the buttons and checks the hardware version and serial
        /// number. It then writes a record assembled from the form to the active device. The
        /// outcome is reported only on the console.
        /// </summary>
        private void btnWRITE_Click(object sender, EventArgs e)
        {
            btnWRITE.Enabled = false;
            // get the index of the active device to see if there is an issue in the menu item checks
            sbyte idx = 0;
            idx = cc.GetActiveDeviceIdx();
            if (idx >= 0)             // update & write
            {
                UpdatelblRADIOCODE(); // make sure radio label is correct

                // perform update
                UICommands.FactoryInfo factInfo;
                // A cleared hardware version or a serial number that is not a number cannot be
                // put into the record.
                if (txtHW.Text.Length == 0 || !uint.TryParse(txtSERNUM.Text, out _))
                    MessageBox.Show("Please enter the hardware version and serial number first!");
                else
                {
                    // txtHW holds at most one character (MaxLength 1) and is not empty here, so
                    // Text[0] is the whole version. lblFLAVOR and lblRADIOCODE also pass only
                    // their first character, and the Update MfgDate tick is passed as a flag.
                    factInfo = UICommands.GetFactoryInfoFromForm(lblMODEL.Text, lblFLAVOR.Text[0], lblFW.Text, txtHW.Text[0],
                        txtSERNUM.Text, lblMFGDATE.Text, (chkMFGDATE.Checked == true), lblRADIOCODE.Text[0]);
                    if (UICommands.WriteFactoryInfo(cc.phs[idx], factInfo)) Console.WriteLine("Factory info write succeeded.");
                    else Console.WriteLine("Factory info write failed!");
                }
            }
            // Re-enabled whether the write ran, failed or was refused.
            btnWRITE.Enabled = true; // turn read back on either way
        }


        /// <summary>
        /// Runs on the UI thread once a second during the gateway LED test. Each tick lowers the
        /// shared countdown. Starting from 3, the ticks show '2...' and '1...' and then finish, and
        /// reaching zero also ends ExercisePort's loop.
        /// </summary>
        private void TimerTickEventGateway(Object sender, EventArgs e)
        {
            System.Windows.Forms.Timer tmr = (System.Windows.Forms.Timer)sender;
            exercisePortLoopsLeft--;
            tmr.Stop();
            if (exercisePortLoopsLeft > 0)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    btnGW_LED_TEST.Text = exercisePortLoopsLeft.ToString() + "...";
                });
                // Stop followed by Start restarts the full one-second interval.
                tmr.Start();
            }
            else // exit interrupt mode
            {
                sbyte idx = 0;
                idx = cc.GetActiveDeviceIdx();
                // Skipped once the device is disconnected, and tried a few times only, so a device
                // that stops answering cannot hold the form's thread.
                if (idx >= 0)
                {
                    int tries = 0;
                    while (UICommands.InterruptDevice(cc.phs[idx]) == false && ++tries < 5) ; // try again until interrupt verified, 5 tries at most
                    UICommands.StatusLED(cc.phs[idx], false); // turn off led
                }
                this.Invoke((MethodInvoker)delegate
                {
                    btnGW_LED_TEST.Text = "Test";
                    btnGW_LED_TEST.Enabled = true;
                });
                // Removed so the next LED test, node or gateway, starts with only its own handler
                // on the shared timer.
                tmr.Tick -= new EventHandler(this.TimerTickEventGateway);
            }
        }


        /// <summary>
        /// Node counterpart of TimerTickEventGateway; it drives btnNODE_LED_TEST.
        /// </summary>
        private void TimerTickEventNode(Object sender, EventArgs e)
        {
            System.Windows.Forms.Timer tmr = (System.Windows.Forms.Timer)sender;
            exercisePortLoopsLeft--;
            tmr.Stop();
            if (exercisePortLoopsLeft > 0)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    btnNODE_LED_TEST.Text = exercisePortLoopsLeft.ToString() + "...";
                });
                tmr.Start();
            }
            else // exit interrupt mode
            {
                sbyte idx = 0;
                idx = cc.GetActiveDeviceIdx();
                // Skipped once the device is disconnected, and tried a few times only, so a device
                // that stops answering cannot hold the form's thread.
                if (idx >= 0)
                {
                    int tries = 0;
                    while (UICommands.InterruptDevice(cc.phs[idx]) == false && ++tries < 5) ; // try again until interrupt verified, 5 tries at most
                    UICommands.StatusLED(cc.phs[idx], false); // turn off led
                }
                this.Invoke((MethodInvoker)delegate
                {
                    btnNODE_LED_TEST.Text = "Test";
                    btnNODE_LED_TEST.Enabled = true;
                });
                tmr.Tick -= new EventHandler(this.TimerTickEventNode);
            }
        }

        /// <summary>
        /// Floods the port with a repeating 255-byte pattern until the countdown reaches zero,
        /// pausing 200 ms between rounds. The LED tests start it after the device accepts echo
        /// mode.
        /// </summary>
        private void ExercisePort(SerialPort port)
        {
            // create data stream 
            byte[] txData = new byte[0xFF]; // port's max tx buffer size is 255 for Nodes and gateways, gateway btm is 63+3=65
            // Bytes 0x00 to 0xFE in order.
            for (int i = 0; i < txData.Length; i++) txData[i] = (byte)i; // fill with 0-254
            // Set by this worker and not by the click handler; the timer ticks lower it.
            exercisePortLoopsLeft = 3; // cycle for 3 seconds
            while (exercisePortLoopsLeft > 0)
            {
                try
                {
                    for (int i = 0; i < txData.Length; i++) port.Write(txData, i, 1); // write one byte at a time
                }
                catch (Exception ex) when (ex is InvalidOperationException || ex is IOException)
                {
                    // The port was closed or the device went away: the flood ends and the
                    // countdown still ends the test.
                    return;
                }
                Thread.Sleep(200); // any faster than this and we get collisions of neighboring bytes, slower doesn't matter
            }
        }


        /// <summary>
        /// Turns the status LED on, switches the device to UART echo mode, then starts the flood on
        /// a worker and a one-second countdown on the shared timer. If echo mode is refused, the
        /// LED is left on and nothing else happens.
        /// </summary>
        private void btnNODE_LED_TEST_Click(object sender, EventArgs e)
        {
            sbyte idx = 0;
            idx = cc.GetActiveDeviceIdx();

            if (idx >= 0)
            {
                PortHandle ph = cc.phs[idx];
                UICommands.StatusLED(ph, true);
                if (UICommands.UARTEchoMode(ph)) // echo mode returns true if acknowledged or on NA message
                {
                    // flood in a separate thread
                    Thread testThrd = new Thread(() => this.ExercisePort(cc.phs[idx].GetPort()));
                    testThrd.Start();

                    btnNODE_LED_TEST.Enabled = false;
                    btnNODE_LED_TEST.Text = "3...";
                    // The timer is created once and then reused by both LED tests.
                    if (this.tmrLED == null) this.tmrLED = new System.Windows.Forms.Timer();
                    this.tmrLED.Interval = 1000;
                    this.tmrLED.Enabled = true;
                    // One handler is added per test, and the final tick removes it.
                    this.tmrLED.Tick += new EventHandler(this.TimerTickEventNode);
                    this.tmrLED.Start();
                }
            }
        }


        /// <summary>
        /// Gateway version of the node LED test; it uses TimerTickEventGateway and its own button.
        /// </summary>
        private void btnGW_LED_TEST_Click(object sender, EventArgs e)
        {
            sbyte idx = 0;
            idx = cc.GetActiveDeviceIdx();
            if (idx >= 0)
            {
                PortHandle ph = cc.phs[idx];
                UICommands.StatusLED(ph, true);
                if (UICommands.UARTEchoMode(ph)) // echo mode returns true if acknowledged or on NA message
                {
                    // flood in a separate thread
                    Thread testThrd = new Thread(() => this.ExercisePort(cc.phs[idx].GetPort()));
                    testThrd.Start();

                    btnGW_LED_TEST.Enabled = false;
                    btnGW_LED_TEST.Text = "3...";
                    if (this.tmrLED == null) this.tmrLED = new System.Windows.Forms.Timer();
                    this.tmrLED.Interval = 1000;
                    this.tmrLED.Enabled = true;
                    this.tmrLED.Tick += new EventHandler(this.TimerTickEventGateway);
                    this.tmrLED.Start();
                }
            }
        }


        /// <summary>
        /// Shows the box temperature in the check box text. A failed read leaves the text
        /// unchanged.
        /// </summary>
        private void btnNODE_TEMP_TEST_Click(object sender, EventArgs e)
        {
            sbyte idx = cc.GetActiveDeviceIdx();
            float temp = 0;
            if (idx >= 0)
            {
                if (UICommands.GetBoxTemperature(cc.phs[idx], ref temp))
                {
                    if (showCELSIUS == true) chkNODE_TEMP_TEST.Text = "Reasonable Temperature: " + temp.ToString("#.#") + " °C";
                    else
                    {
                        // Celsius to Fahrenheit: 25 °C gives 25 × 1.8 + 32 = 77 °F.
                        temp = temp * 1.8f + 32;
                        chkNODE_TEMP_TEST.Text = "Reasonable Temperature: " + temp.ToString("#.#") + " °F";
                    }
                }
            }
        }

        /// <summary>
        /// '#.##' keeps at most two decimals, so 3.456 V shows as '3.46 V'.
        /// </summary>
        private void btnNODE_BATTV_TEST_Click(object sender, EventArgs e)
        {
            sbyte idx = cc.GetActiveDeviceIdx();
            float batteryV = 0;
            if (idx >= 0)
            {
                if (UICommands.GetBatteryVoltage(cc.phs[idx], ref batteryV))
                {
                    chkNODE_BATTV_TEST.Text = "Battery Voltage: " + batteryV.ToString("#.##") + " V";
                }
            }
        }

        // automated test for node
        private void btnNODE_AUTOTEST_Click(object sender, EventArgs e)
        {
            // The tests wait on the device, so they run on a worker thread and report back through
            // Invoke.
            Thread autoTestThrd = new Thread(() => this.RunAutoTest_NODE());
            autoTestThrd.Start();
        }

        /// <summary>
        /// Marks each automatic test red and unchecked, then runs clock, flash, solar current,
        /// SDI-12, LoRa and alarm-wake in that order. Each box is checked on a pass and turned
        /// black when its test finishes. The alarm test runs last, since it sends the device to
        /// sleep and waits for the wake. With no active device nothing is marked.
        /// </summary>
        private void RunAutoTest_NODE()
        {
            // PORT COMM TESTS ---------------------------------------------------------------
            //      - default to unknown state and clock result at a later time
            sbyte idx = cc.GetActiveDeviceIdx();
            if (idx >= 0)
            {
                // Red marks a test that has not finished yet.
                this.Invoke((MethodInvoker)delegate
                {
                    chkNODE_CLOCK_TEST.ForeColor = Color.Red;
                    chkNODE_SOLAR_TEST.ForeColor = Color.Red;
                    chkNODE_ALARMWAKE_TEST.ForeColor = Color.Red;
                    chkNODE_SDI_TEST.ForeColor = Color.Red;
                    chkNODE_LORA_TEST.ForeColor = Color.Red;
                    chkNODE_FLASH_TEST.ForeColor = Color.Red;
                    chkNODE_CLOCK_TEST.Checked = false;
                    chkNODE_SOLAR_TEST.Checked = false;
                    chkNODE_ALARMWAKE_TEST.Checked = false;
                    chkNODE_SDI_TEST.Checked = false;
                    chkNODE_LORA_TEST.Checked = false;
                    chkNODE_FLASH_TEST.Checked = false;
                });
                Thread.Sleep(150);
                // check clock by comparing current datetime to device with a buffer zone
                bool success = ClockTest(cc.phs[idx]);
                this.Invoke((MethodInvoker)delegate
                {
                    chkNODE_CLOCK_TEST.Checked = success;
                    chkNODE_CLOCK_TEST.ForeColor = Color.Black;
                });

                // check nv memory
                success = FlashTest(cc.phs[idx]);
                this.Invoke((MethodInvoker)delegate
                {
                    chkNODE_FLASH_TEST.Checked = success;
                    chkNODE_FLASH_TEST.ForeColor = Color.Black;
                });

                // check solar current to be at least positive
                success = (SolarCurrentTest(cc.phs[idx]) > 0);
                this.Invoke((MethodInvoker)delegate
                {
                    chkNODE_SOLAR_TEST.Checked = success;
                    chkNODE_SOLAR_TEST.ForeColor = Color.Black;
                });

                // check sdi-12 port readings
                success = SDI12Test(cc.phs[idx]);
                this.Invoke((MethodInvoker)delegate
                {
                    chkNODE_SDI_TEST.Checked = success;
                    chkNODE_SDI_TEST.ForeColor = Color.Black;
                });

                // check lora rssi from no antenna to be higher than -40
                success = (LoRaTest(cc.phs[idx]) > -40);
                // LoRaTest returns -500 when the read fails, so a failed read also fails the -40
                // check.
                this.Invoke((MethodInvoker)delegate
                {
                    chkNODE_LORA_TEST.Checked = success;
                    chkNODE_LORA_TEST.ForeColor = Color.Black;
                });

                // check alarm & sleep
                success = AlarmInterruptTest(cc.phs[idx], 2); // 2 second alarm set
                this.Invoke((MethodInvoker)delegate
                {
                    chkNODE_ALARMWAKE_TEST.Checked = success;
                    chkNODE_ALARMWAKE_TEST.ForeColor = Color.Black;
                });
            }
        }

        /// <summary>
        /// Sets the device alarm to the Unix epoch (time 0) and then sends the sleep command. The
        /// log line is written only when both steps succeed.
        /// </summary>
        private void btnNODE_SLEEP_TEST_Click(object sender, EventArgs e)
        {
            sbyte idx = cc.GetActiveDeviceIdx();
            if (idx >= 0)
            {
                // set alarm to the unix epoch
                DateTimeOffset unix = DateTimeOffset.FromUnixTimeSeconds(0);
                // Rebuilt from its parts as a DateTime of unspecified kind at time 0.
                DateTime alarm = new DateTime(unix.Year, unix.Month, unix.Day, unix.Hour, unix.Minute, unix.Second);
                if (UICommands.SetDeviceAlarm(cc.phs[idx], alarm))
                {
                    if (UICommands.SleepDevice(cc.phs[idx]))
                    {
                        Console.WriteLine("sleep succeeded.");
                    }
                }
            }
        }

        /// <summary>
        /// Sets the device clock to the PC's local time cut to whole seconds, waits 500 ms and
        /// reads the clock back. It passes when the read-back time is within 0.25 s of the set time
        /// converted to UTC. A failed set or get fails the test.
        /// </summary>
        private bool ClockTest(PortHandle ph)
        {
            DateTimeOffset now = DateTimeOffset.Now;
            DateTime clock = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
            if (UICommands.SetDeviceDateTime(ph, clock))
            {
                Console.WriteLine("Setting time successful...waiting 1/2 second...");
                Thread.Sleep(500);
                DateTime device = new DateTime();
                if (UICommands.GetDeviceDateTime(ph, ref device))
                {
                    // ToUniversalTime treats the unspecified-kind clock as local time. If the
                    // expected UTC value is 10:00:00 and the device returns 10:00:00.2, delta is
                    // 0.2 and the test passes; 10:00:00.3 fails.
                    double delta = (device - clock.ToUniversalTime()).TotalSeconds;
                    if (delta < 0) delta = -delta;
                    if (delta >= 0.25) return false; // 250ms should make sure we are in spec
                    return true; // passed
                }
            }
            return false; // failed
        }

        /// <summary>
        /// Returns the value the device reports, or -500 when the command fails. Callers count
        /// anything above -40 as a pass.
        /// </summary>
        private Int16 LoRaTest(PortHandle ph)
        {
            Int16 num = 0;
            if (UICommands.LoRaTest(ph, ref num))
            {
                return num;
            }
            return -500;
        }

        private bool SDI12Test(PortHandle ph)
        {
            bool success = false;
            if (UICommands.SDI12Mode(ph)) // put device into mode
            {
                SerialPort port = ph.GetPort();
                byte[] txData = new byte[20];
                txData[0] = 0x3F; // ?
                txData[1] = 0x52; // R
                txData[2] = 0x30; // 0
                txData[3] = 0x21; // !
                txData[4] = 0x0D; // \r
                port.Write(txData, 0, 5); // send awake message
                DataTrapper trap = ph.dataTrapper;
                // Waits up to 500 ms for a reply. The loop polls every 20 ms until the trap is no
                // longer set, and IsTriggered then tells whether a reply was captured.
                trap.SetTrap(DataTrapper.EncodeTerminator(500, 5, "\r\n"), 500, null);
                while (trap.IsSet()) Thread.Sleep(20);
                float firstReading = 0;
                float secondReading = 0;
                int valueIdx = 0;
                if (trap.IsTriggered())
                {
                    trap.GetCaptured();
                    // Finds the '+' in front of the value and parses the text after it up to CR
                    // LF. Without a '+' the reading stays 0, which fails the range check.
                    valueIdx = trap.SeekTo(2, "+");
                    if (valueIdx >= 0)
                    {
                        string firstStr = trap.ExtractTo(valueIdx + 1, "\r\n");
                        if (firstStr != null && firstStr.Length > 0) firstReading = float.Parse(firstStr);
                    }
                        txData[0] = 0x40; // @
                        txData[1] = 0x53; // S
                        txData[2] = 0x0D; // \r
                    // The second request follows after a 150 ms pause, and its reply is parsed the
                    // same way.
                    port.Write(txData, 0, 3);
                    Thread.Sleep(150);
                        txData[0] = 0x3F; // ?
                        txData[1] = 0x52; // R
                        txData[2] = 0x30; // 0
                        txData[3] = 0x21; // !
                        txData[4] = 0x0D; // \r
                    port.Write(txData, 0, 5); // send awake message
                    trap.SetTrap(DataTrapper.EncodeTerminator(500, 5, "\r\n"), 500, null);
                    while (trap.IsSet()) Thread.Sleep(20);
                    if (trap.IsTriggered())
                    {
                        trap.GetCaptured();
                        valueIdx = trap.SeekTo(2, "+");
                        if (valueIdx >= 0)
                        {
                            string secondStr = trap.ExtractTo(valueIdx + 1, "\r\n");
                            if (secondStr != null && secondStr.Length > 0) secondReading = float.Parse(secondStr);
                        }
                    }
                }
                // one reading must be near 7.5 and the other near 12
                if ((firstReading > 7.2 && firstReading < 7.8 && secondReading > 11.5 && secondReading < 12.5) ||
                    (secondReading > 7.2 && secondReading < 7.8 && firstReading > 11.5 && firstReading < 12.5))
                {
                    success = true;
                }
                UICommands.InterruptDevice(ph); // exit mode

            }
            return success;
        }

        /// <summary>
        /// Examples: 300 returns 300 and passes, 250 and 400 return -250 and -400, and 0 or
        /// negative readings come back unchanged.
        /// </summary>
        private Int16 SolarCurrentTest(PortHandle ph)
        {
            Int16 solarCurrent = 0;
            if (UICommands.GetSolarCurrent(ph, ref solarCurrent))
            {
                // Only readings from 286 to 314 come back positive, and the callers pass on any
                // value above 0; other readings come back negative or 0. -1 means the read itself
                // failed.
                if (solarCurrent > 285 && solarCurrent < 315) return solarCurrent; // reasonable for 10mA sensing
                else return (Int16)(solarCurrent > 0 ? -solarCurrent : solarCurrent);
            }
            return -1;
        }

        /// <summary>
        /// Pass or fail comes straight from the device's SD card check; CellModemTest works the
        /// same way for the modem.
        /// </summary>
        private bool SDTest(PortHandle ph)
        {
            return UICommands.CheckSDCard(ph);
        }

        private bool CellModemTest(PortHandle ph)
        {
            return UICommands.CheckCellModem(ph);
        }

        /// <summary>
        /// Erases the region at 0x3000, writes a 20-byte pattern, reads it back and compares. It
        /// then erases again and expects every byte to read 0xFF. Any failed erase, write or read,
        /// or any mismatch, returns false.
        /// </summary>
        private bool FlashTest(PortHandle ph)
        {
            bool success = false;

            // Fixed test pattern whose length sets how much is written, read and checked.
            byte[] data = new byte[] { 0x54, 0x48, 0x49, 0x53, 0x20, 0x49, 0x53, 0x20, 0x54, 0x45, 0x53, 0x54,
                0x20, 0x44, 0x41, 0x54, 0x41, 0x21, 0x21, 0x00};

            byte[] buffer = new byte[data.Length];

            if (UICommands.EraseFlash(ph, 0x3000, 0))
            {
                // write data string and read it back
                if (UICommands.WriteFlash(ph, 0x3000, data, (UInt16)data.Length) &&
                    UICommands.ReadFlash(ph, 0x3000, ref buffer, (ushort)data.Length))
                {
                    success = true;
                    for (int i = 0; i < data.Length; i++) if (data[i] != buffer[i])
                        {
                            success = false;
                            break;
                        }
                }

                // erase & check again
                UICommands.EraseFlash(ph, 0x3000, 0);
                // A mismatch has already set success to false, but the region has still been
                // erased by the call above.
                if (success)
                {
                    if (UICommands.ReadFlash(ph, 0x3000, ref buffer, (UInt16)data.Length))
                    {
                        // 0xFF is the value this test expects in every erased byte.
                        for (int i = 0; i < data.Length; i++) if (buffer[i] != 0xFF)
                            {
                                success = false;
                                break;
                            }
                    }
                    else return false; // failed to read
                }
                else return false; // failed to write
            }
            else return false; // failed to erase

            return success;
        }

        // checks that the device wakes from sleep and acknowledges once the alarm set secondsToAlarm ahead fires
        private bool AlarmInterruptTest(PortHandle ph, double secondsToAlarm)
        {
            // identify current time and alarm times
            DateTime now = DateTime.Now;
            // With secondsToAlarm 2 the alarm falls two seconds from now, and it is converted to
            // UTC for the device.
            DateTime alarm = now.AddSeconds(secondsToAlarm);
            DateTime utcAlarm = alarm.ToUniversalTime();

            // set alarm locally
            UICommands.SetDeviceAlarm(ph, utcAlarm);

            // ensure end of any data transaction first to prevent false positive
            UICommands.SleepDevice(ph);
            Thread.Sleep(250); // let any messages drain
            DataTrapper trap = ph.dataTrapper;
            // The timeout is the alarm delay plus one second, so 2 s gives 3000 ms. The loop polls
            // every 20 ms until the trap fires or times out.
            trap.SetTrap(DataTrapper.EncodeTerminator(500, 1, "\r"), (uint)((secondsToAlarm * 1000) + 1000), null);
            while (trap.IsSet()) Thread.Sleep(20); // wait until done sleeping
            if (trap.IsTriggered())
            {
                // Only an ACK as the first byte counts as a wake. Any other captured reply
                // fails.
                if (trap.GetCaptured()[0] == (byte)UICommands.PktControl.ACK)
                { // wake from sleep worked!
                    return true;
                }
            }
            else
            {
                // No reply came in time, so the device is interrupted out of its sleep state.
                UICommands.InterruptDevice(ph); // exit sleep state, timeout must have occured, failed
            }
            return false;
        }


        /// <summary>
        /// Runs the gateway tests on a worker thread, as the node tests do.
        /// </summary>
        private void btnGW_AUTOTEST_Click(object sender, EventArgs e)
        {
            Thread autoTestThrd = new Thread(() => this.RunAutoTest_GW());
            autoTestThrd.Start();
        }

        /// <summary>
        /// Same flow as RunAutoTest_NODE, with the SD card check in place of flash and the cellular
        /// modem check in place of SDI-12. The order is clock, SD, solar, modem, LoRa, alarm-wake.
        /// </summary>
        private void RunAutoTest_GW()
        {
            // PORT COMM TESTS ---------------------------------------------------------------
            //      - default to unknown state and clock result at a later time
            sbyte idx = 0;
            idx = cc.GetActiveDeviceIdx();
            if (idx >= 0)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    chkGW_CLOCK_TEST.ForeColor = Color.Red;
                    chkGW_SOLAR_TEST.ForeColor = Color.Red;
                    chkGW_ALARMWAKE_TEST.ForeColor = Color.Red;
                    chkGW_CELLMODEM_TEST.ForeColor = Color.Red;
                    chkGW_LORA_TEST.ForeColor = Color.Red;
                    chkGW_SD_TEST.ForeColor = Color.Red;
                    chkGW_CLOCK_TEST.Checked = false;
                    chkGW_SOLAR_TEST.Checked = false;
                    chkGW_ALARMWAKE_TEST.Checked = false;
                    chkGW_CELLMODEM_TEST.Checked = false;
                    chkGW_LORA_TEST.Checked = false;
                    chkGW_SD_TEST.Checked = false;
                });
                Thread.Sleep(150);
                // check clock by comparing current datetime to device with a buffer zone
                bool success = ClockTest(cc.phs[idx]);
                this.Invoke((MethodInvoker)delegate
                {
                    chkGW_CLOCK_TEST.Checked = success;
                    chkGW_CLOCK_TEST.ForeColor = Color.Black;
                });

                // check sd memory
                success = SDTest(cc.phs[idx]);
                this.Invoke((MethodInvoker)delegate
                {
                    chkGW_SD_TEST.Checked = success;
                    chkGW_SD_TEST.ForeColor = Color.Black;
                });

                // check solar current to be at least positive
                success = (SolarCurrentTest(cc.phs[idx]) > 0);
                this.Invoke((MethodInvoker)delegate
                {
                    chkGW_SOLAR_TEST.Checked = success;
                    chkGW_SOLAR_TEST.ForeColor = Color.Black;
                });

                // check cell modem comms
                success = CellModemTest(cc.phs[idx]);
                this.Invoke((MethodInvoker)delegate
                {
                    chkGW_CELLMODEM_TEST.Checked = success;
                    chkGW_CELLMODEM_TEST.ForeColor = Color.Black;
                });

                // check lora rssi from no antenna to be higher than -40
                success = (LoRaTest(cc.phs[idx]) > -40);
                this.Invoke((MethodInvoker)delegate
                {
                    chkGW_LORA_TEST.Checked = success;
                    chkGW_LORA_TEST.ForeColor = Color.Black;
                });

                // check alarm & sleep
                success = AlarmInterruptTest(cc.phs[idx], 2); // 2 second alarm set
                this.Invoke((MethodInvoker)delegate
                {
                    chkGW_ALARMWAKE_TEST.Checked = success;
                    chkGW_ALARMWAKE_TEST.ForeColor = Color.Black;
                });
            }
        }

        /// <summary>
        /// Gateway copy of the node temperature test, with the same °F conversion unless
        /// showCELSIUS is set.
        /// </summary>
        private void btnGW_TEMP_TEST_Click(object sender, EventArgs e)
        {
            sbyte idx = cc.GetActiveDeviceIdx();
            float temp = 0;
            if (idx >= 0)
            {
                if (UICommands.GetBoxTemperature(cc.phs[idx], ref temp))
                {
                    if (showCELSIUS == true) chkGW_TEMP_TEST.Text = "Reasonable Temperature: " + temp.ToString("#.#") + " °C";
                    else
                    {
                        temp = temp * 1.8f + 32;
                        chkGW_TEMP_TEST.Text = "Reasonable Temperature: " + temp.ToString("#.#") + " °F";
                    }
                }
            }
        }

        /// <summary>
        /// Gateway battery voltage, formatted as in the node test.
        /// </summary>
        private void btnGW_BATTV_TEST_Click(object sender, EventArgs e)
        {
            sbyte idx = cc.GetActiveDeviceIdx();
            float batteryV = 0;
            if (idx >= 0)
            {
                if (UICommands.GetBatteryVoltage(cc.phs[idx], ref batteryV))
                {
                    chkGW_BATTV_TEST.Text = "Battery Voltage: " + batteryV.ToString("#.##") + " V";
                }
            }
        }

        /// <summary>
        /// Gateway copy of the node sleep test: an alarm at time 0, then sleep.
        /// </summary>
        private void btnGW_SLEEP_TEST_Click(object sender, EventArgs e)
        {
            sbyte idx = cc.GetActiveDeviceIdx();
            if (idx >= 0)
            {
                // set alarm to the unix epoch
                DateTimeOffset unix = DateTimeOffset.FromUnixTimeSeconds(0);
                DateTime alarm = new DateTime(unix.Year, unix.Month, unix.Day, unix.Hour, unix.Minute, unix.Second);
                if (UICommands.SetDeviceAlarm(cc.phs[idx], alarm))
                {
                    if (UICommands.SleepDevice(cc.phs[idx]))
                    {
                        Console.WriteLine("sleep succeeded.");
                    }
                }
            }
        }


        // sets device progress label and progress bar for determinate tasks
        public void SetProgressBar(string text, int value)
        {
            // Callable from worker threads, because the work runs through Invoke. A null text
            // keeps the current label. The value must lie within the bar's range, 0 to 100 by
            // default, or setting it throws; a value of 0 hides both the label and the bar.
            this.Invoke((MethodInvoker)delegate
            {
                if (text != null) stsLblDEVICE_PROGRESS.Text = text;
                prgBarDEVICE_PROGRESS.Value = value;
                if (value > 0)
                {
                    stsLblDEVICE_PROGRESS.Visible = true;
                    prgBarDEVICE_PROGRESS.Visible = true;
                }
                else
                {
                    stsLblDEVICE_PROGRESS.Visible = false;
                    prgBarDEVICE_PROGRESS.Visible = false;
                }
            });
        }

        /// <summary>
        /// Slots 0 to 3 hold scan, scan-added, the separator and the 'CONNECTIONS:' header, so
        /// index 0 lands directly below that header.
        /// </summary>
        public void AddPMI(PortMenuItem pmi, int index)
        {
            this.Invoke((MethodInvoker)delegate
            {
                mnuItmCONNECTIONS.DropDownItems.Insert(4 + index, pmi);
            });
        }


        /// <summary>
        /// Takes every port item out of the Connections menu and puts each one back. Connected
        /// items go below the 'CONNECTIONS:' header and the rest below 'UNUSED SYSTEM PORTS:', and
        /// each NONE label shows when its list is empty. It can run from worker threads, so menu
        /// changes go through Invoke.
        /// </summary>
        public void RefreshPMI()
        {
            // perform refresh when mnuItmCONNECTIONS drop down menu is opened
            if (formClosed == false)
            {
                string[] unconnectedPorts = cc.GetUnconnectedPorts();
                byte connectedCount = cc.GetConnectedCount();

                byte idxConn = 0;
                byte idxUnconn = 0;

                this.Invoke((MethodInvoker)delegate
                {
                    // Removing first means the insert positions below are counted from the fixed
                    // items only.
                    for (int i = 0; i < cc.phs.Count; i++) mnuItmCONNECTIONS.DropDownItems.Remove(cc.phs[i].pmi);
                });

                if (unconnectedPorts.Length != 0)
                {
                    Set_NO_PORTS_Visibility(false);
                }
                else
                {
                    Set_NO_PORTS_Visibility(true);
                }

                if (connectedCount > 0)
                {
                    Set_NO_CONNECTIONS_Visibility(false);
                }
                else
                {
                    Set_NO_CONNECTIONS_Visibility(true);
                }

                // put available ports into menu list
                this.Invoke((MethodInvoker)delegate
                {
                    for (int i = 0; i < cc.phs.Count; i++)
                    {
                        if (cc.phs[i].IsConnected() == true)
                        {
                            mnuItmCONNECTIONS.DropDownItems.Insert(4 + idxConn, cc.phs[i].pmi);
                            idxConn++;
                        }
                        else
                        {
                            // The 3 skips the connections NONE label, the separator and the
                            // system-ports header, which stay in the collection even when hidden.
                            // With two connected devices, those go to 4 and 5, NONE sits at 6, the
                            // separator at 7 and the header at 8, and the first unconnected port
                            // goes to 4 + 2 + 3 + 0 = 9.
                            mnuItmCONNECTIONS.DropDownItems.Insert(4 + idxConn + 3 + idxUnconn, cc.phs[i].pmi);
                            idxUnconn++;
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Both visibility setters marshal onto the UI thread.
        /// </summary>
        public void Set_NO_CONNECTIONS_Visibility(bool visible)
        {
            this.Invoke((MethodInvoker)delegate
            {
                mnuItmNO_CONNECTIONS.Visible = visible;
            });
        }

        public void Set_NO_PORTS_Visibility(bool visible)
        {
            this.Invoke((MethodInvoker)delegate
            {
                mnuItmNO_PORTS.Visible = visible;
            });
        }


        /// <summary>
        /// Entry point for received data from other threads. Invoke waits until GatherRX has
        /// appended the data.
        /// </summary>
        public void IncomingData(string rxData)
        {
            this.Invoke(new TextParam(GatherRX), new object[] { rxData }); // User invocation (thread safe)
        }

        /// <summary>
        /// Formats the data by the Display Format box and appends it as body text, stamped when Add
        /// Time is checked.
        /// </summary>
        private void GatherRX(string text)
        {
            AppendTextBody(rtxtTerminal, FormatData(text, (byte)cmbDATA_FORMAT.SelectedIndex), DefaultTerminalBodyColor, chkTIME.Checked);
        }

        // will tie this to an input area, button & enter
        private void SubmitTextInput(RichTextBox rTxt, string textInput)
        {
            // Clears the typed input from the prompt, echoes it to the body when Add Input is
            // checked, then sends the text as given to the active device. With no active device
            // the text is only echoed.
            SetTextInput(rTxt, "", TermInputColor);
            if (chkADDINPUT.Checked == true)
                AppendTextBody(rTxt, FormatData(textInput, (byte)cmbDATA_FORMAT.SelectedIndex), TermInputColor, chkTIME.Checked);
            sbyte idx = cc.GetActiveDeviceIdx();
            if (idx >= 0)
            {
                // SerialPort.Write(string) sends the text in the port's Encoding.
                cc.phs[idx].GetPort().Write(textInput);
            }
        }

        /*
	0 – ASCII (i.e. the actual character sent out)
	1 – hexadecimal
	2 – decimal
	3 – octal
	4 – binary
         */
        private string FormatData(string text, byte formatCode)
        {
            // convert to ASCII from int array to a string list, depending on settings
            // abc = 061 142 143
            string data = "";
            // Each character becomes its byte value in the chosen base, upper-cased, left-padded
            // to the width and followed by a space. For 'abc', hex gives '61 62 63 ', octal '141
            // 142 143 ', binary '01100001 01100010 01100011 ' and decimal '97 98 99 '. An unknown
            // code keeps radix 10 with no padding; that includes 255, which an unset combo
            // produces.
            int radix = 10;
            int length = 0;
            switch (formatCode)
            {
                case 0: // ASCII
                    return text;
                case 1: // 'hexadecimal'
                    radix = 16;
                    length = 2;
                    break;
                case 2: // 'decimal'
                    radix = 10;
                    length = 0;
                    break;
                case 3: // octal
                    radix = 8;
                    length = 3;
                    break;
                case 4: // 'binary'
                    radix = 2;
                    length = 8;
                    break;
            }
            for (int i = 0; i < text.Length; i++)
            {
                // The (byte) cast keeps only the low 8 bits of each char, so a char above 0xFF
                // shows as its low byte.
                data += Convert.ToString((byte)text[i], radix).ToUpper().PadLeft(length, '0') + " ";
            }
            return data;
        }


        /// <summary>
        /// Appends formatted text at the very end of the box in the given colour, with redrawing
        /// paused.
        /// </summary>
        private void AppendTextInput(RichTextBox rTxt, string text, Color color)
        {
            SuspendDrawing(rTxt);
            rTxt.SelectionStart = rTxt.TextLength;
            rTxt.SelectionLength = 0;
            rTxt.SelectionColor = color;
            rTxt.AppendText(FormatData(text, (byte)cmbDATA_FORMAT.SelectedIndex));
            ResumeDrawing(rTxt);
        }
        /// <summary>
        /// Stops redrawing and flags the change as programmatic. It must be paired with
        /// ResumeDrawing, which turns redrawing back on and clears the flags.
        /// </summary>
        public void SuspendDrawing(Control parent)
        {
            this.selectionChanging = true;
            this.scrollChanging = true;
            SendMessage(parent.Handle, WM_SETREDRAW, false, 0);
        }

        /// <summary>
        /// Refresh repaints everything that changed while redrawing was off.
        /// </summary>
        public void ResumeDrawing(Control parent)
        {
            SendMessage(parent.Handle, WM_SETREDRAW, true, 0);
            parent.Refresh();
            this.selectionChanging = false;
            this.scrollChanging = false;
        }

        /// <summary>
        /// Suspends at most once until the delayed resume has run. A worker sleeps for delay ms and
        /// then resumes on the UI thread, so appends made in that window are shown together.
        /// </summary>
        public void SuspendDrawing_ResumeAfterDelay(Control parent, int delay)
        {
            if (suspended == false)
            {
                suspended = true;
                SuspendDrawing(parent);
                Thread thread = new Thread(() =>
                {
                    Thread.Sleep(delay); // let prints batch up & dump eagerly
                    this.Invoke((MethodInvoker)delegate
                    {
                        ResumeDrawing(parent);
                        suspended = false;
                    });
                });
                thread.Start();
            }
        }

        /// <summary>
        /// Rewrites the prompt stamp after the body. With Add Time it writes the current time in
        /// termTimeFormStr plus '&gt;' in yellow; otherwise it writes a bare '&gt;'. The old stamp
        /// is replaced by selecting termTimeLen characters, so termTimeLen must always match the
        /// text that is there. The caret moves to the end afterwards.
        /// </summary>
        private void UpdateTerminalTime()
        {
            RichTextBox rTxt = this.rtxtTerminal;

            if (chkTIME.Checked)
            {
                SuspendDrawing(rTxt);
                int end = GetTextBodyEnd();
                // The +1 skips the newline that sits right after the body.
                rTxt.SelectionStart = end + 1;
                rTxt.SelectionLength = this.termTimeLen; // overwrite time portion
                rTxt.SelectionColor = Color.Yellow;
                string termTimeStr = DateTime.Now.ToString(termTimeFormStr) + ">";
                rTxt.SelectedText = termTimeStr;
                this.termTimeLen = termTimeStr.Length; // in case we toggle out of formatting during run
                ResumeDrawing(rTxt);
            }
            else
            {
                // The body end is read before SuspendDrawing here, the reverse of the branch
                // above. It is only a field read, so the result is the same.
                int end = GetTextBodyEnd();
                SuspendDrawing(rTxt);
                rTxt.SelectionStart = end + 1;
                rTxt.SelectionLength = this.termTimeLen; // overwrite time portion
                rTxt.SelectionColor = Color.Yellow;
                rTxt.SelectedText = ">";
                this.termTimeLen = 1; // set back to ">" length when not displayed
                ResumeDrawing(rTxt);
            }
            SetCaretPosToEnd(rtxtTerminal);
        }

        /// <summary>
        /// Replaces everything after the prompt stamp with text in the given colour and leaves the
        /// body and stamp intact. With a 20-character body and a 13-character stamp, the selection
        /// starts at 20 + 13 + 1 = 34.
        /// </summary>
        private void SetTextInput(RichTextBox rTxt, string text, Color color)
        {
            SuspendDrawing(rTxt);
            int end = GetTextBodyEnd();
            rTxt.SelectionStart = end + termTimeLen + 1; // skip end of body and terminal stamp
            rTxt.SelectionLength = rTxt.TextLength - (end + termTimeLen); // select until the end of terminal
            rTxt.SelectionColor = color;
            // ReadOnly is lifted only for the replacement and restored right after it.
            rTxt.ReadOnly = false;
            rTxt.SelectedText = text;
            rTxt.ReadOnly = true;
            SetCaretPosToEnd(rTxt);
            ResumeDrawing(rTxt);
        }


        /// <summary>
        /// Collapses the selection at the end of the text.
        /// </summary>
        private void SetCaretPosToEnd(RichTextBox rTxt)
        {
            rTxt.SelectionStart = rTxt.Text.Length;
            rTxt.SelectionLength = 0; // make sure end of window
        }

        /// <summary>
        /// Returns the tracked body length; see termBodLen.
        /// </summary>
        private int GetTextBodyEnd()
        {
            return termBodLen;
        }

        /// <summary>
        /// Inserts text at the end of the body, before the prompt, and advances termBodLen by what
        /// was inserted. With stamping on, a dim gray stamp plus '&gt;' goes first, on a new line
        /// unless the body already ends in one, and the text gets a trailing newline. Example: with
        /// an empty body and the 13-character stamp '12:00:00.000&gt;', text 'OK' takes termBodLen
        /// to 13 and then to 16.
        /// </summary>
        private void AppendTextBody(RichTextBox rTxt, string text, Color color, bool includeTimeStamp)
        {
            SuspendDrawing(rTxt);
            if (includeTimeStamp)
            {
                string timeStr = DateTime.Now.ToString(termTimeFormStr) + ">";
                rTxt.SelectionStart = termBodLen;
                rTxt.SelectionLength = 0;
                if (termBodLen > 0 && rTxt.Text[((termBodLen)-1)] != '\n')
                {
                    timeStr = "\n" + timeStr;
                }
                rTxt.SelectedText = timeStr;
                // The colour is set on the inserted text: Mono's RichTextBox throws when a colour
                // set on an empty selection is followed by text holding a line break.
                rTxt.Select(termBodLen, timeStr.Length);
                rTxt.SelectionColor = Color.DimGray;
                termBodLen += timeStr.Length;
            }
            rTxt.SelectionStart = termBodLen;
            rTxt.SelectionLength = 0;
            // The inserted length comes from TextLength before and after the insert, so termBodLen
            // follows what the box actually stored rather than text.Length.
            int preTextLength = rTxt.TextLength;
            if (includeTimeStamp) rTxt.SelectedText = text + "\n";
            else rTxt.SelectedText = text;
            int postTextLength = rTxt.TextLength;
            rTxt.Select(termBodLen, postTextLength - preTextLength);
            rTxt.SelectionColor = color;
            termBodLen += postTextLength - preTextLength;
            SetCaretPosToEnd(rTxt);
            ResumeDrawing(rTxt);
        }

        /// <summary>
        /// Selects ASCII. Before this runs, SelectedIndex is -1, which the (byte) casts turn into
        /// 255.
        /// </summary>
        public void HandleCreatedEvent(Object sender, EventArgs e)
        {
            cmbDATA_FORMAT.SelectedIndex = 0;
        }

        /// <summary>
        /// Adds the character to the input, skipping NUL, and redraws the prompt input.
        /// </summary>
        private void TerminalInput(char key)
        {
            if (key != 0x00) terminalInputStr += key;
            this.Invoke((MethodInvoker)delegate
            {
                SetTextInput(rtxtTerminal, terminalInputStr, TermInputColor);
            });
        }

        //https://stackoverflow.com/questions/24828111/how-to-loop-with-a-rich-text-box-pressing-keys-with-keypress
        private void rtxtTerminal_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The key is handled here, on the form's thread, so keys join the input in the order
            // typed and before a Return sends it. Handled stops the box from inserting the
            // character itself.
            TerminalInput(e.KeyChar);
            e.Handled = true; // stop editing in the normal area
        }

        // https://stackoverflow.com/questions/1188829/making-the-enter-key-insert-a-newline-in-a-c-textbox-instead-of-clicking-the-de?noredirect=1&lq=1
        private void rtxtTerminal_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // SuppressKeyPress stops the KeyPress that would add a carriage return to the
                // input. The typed line plus lineTermination is sent, and the input is then
                // cleared.
                case Keys.Return:
                    e.SuppressKeyPress = true; // returns 0x0A for carriage return,  0x0D when suppresed
                    SubmitTextInput(rtxtTerminal, terminalInputStr+(lineTermination));
                    terminalInputStr = "";
                    break;
                // Drops the last typed character and redraws the input; an empty or null input is
                // left alone.
                case Keys.Back:
                    if (terminalInputStr != null)
                        if (terminalInputStr.Length > 0)
                        {
                            terminalInputStr = terminalInputStr.Substring(0, terminalInputStr.Length - 1);
                            this.Invoke((MethodInvoker)delegate
                            {
                                SetTextInput(rtxtTerminal, terminalInputStr, TermInputColor);
                            });
                        }
                    e.SuppressKeyPress = true;
                    break;
                // Delete, Escape and Tab are only logged and never reach the box.
                case Keys.Delete:
                    Console.WriteLine("You pressed the Delete key.");
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Escape:
                    Console.WriteLine("You pressed the Escape key.");
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Tab:
                    Console.WriteLine("You pressed the Tab key.");
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        private void rtxtTerminal_KeyUp(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Marks the termination text as edited, so Leave decodes it.
        /// </summary>
        private void txtLINE_TERM_TextChanged(object sender, EventArgs e)
        {
            termsChanged = true;            
        }

        /// <summary>
        /// Runs when focus leaves the box. After an edit, a non-empty box is decoded into
        /// lineTermination and an empty one clears it.
        /// </summary>
        private void txtLINE_TERM_Leave(object sender, EventArgs e)
        {
            if (termsChanged == true) if (txtLINE_TERM.Text.Length > 0)
                {
                    this.lineTermination = DecodeLineTerms(txtLINE_TERM.Text);
                }
                else
                {
                    this.lineTermination = "";
                }
        }

        /// <summary>
        /// Options are written on every close, including a close from the Exit menu item.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveOptions();
        }

        /// <summary>
        /// Replaces the whole file with exactly these two lines, so comments or other lines in the
        /// old file are not kept.
        /// </summary>
        private void SaveOptions()
        {
            // Written in the NAME=value format that ExecuteOptions reads at the next start.
            File.WriteAllLines("options.txt", new string[] {
                "FIRMWARE_TAB=" + (mnuItmSHOW_FIRMWARE.Checked ? "1" : "0"),
                "TERMINAL_TAB=" + (mnuItmSHOW_TERMINAL.Checked ? "1" : "0") });
        }

        /// <summary>
        /// While enabled, redraws the prompt stamp with the current time every 123 ms.
        /// </summary>
        private void tmrTERMINAL_Tick(object sender, EventArgs e)
        {
            UpdateTerminalTime();
        }

        /// <summary>
        /// Stopping the timer freezes the stamp. The immediate update switches the stamp between
        /// the time and a bare '&gt;' right away.
        /// </summary>
        private void chkTIME_CheckedChanged(object sender, EventArgs e)
        {
            tmrTERMINAL.Enabled = chkTIME.Checked;
            UpdateTerminalTime(); // always do a check on this click event, instead of waiting for next timer event
        }

        private void rtxtTerminal_SelectionChanged(object sender, EventArgs e)
        {

        }

        private void HandleSelectionChangeEvent()
        {
        }

        // disable timer events (periodic buffer updates) and scrolling events when clicking grab scroll bar and dragging down/up
        private void rtxtTerminal_VScroll(object sender, EventArgs e)
        {
            // Programmatic edits set scrollChanging, so only user scrolling reaches this branch.
            // It stops the stamp timer and shows Resume.
            if (!scrollChanging)
            {
                tmrTERMINAL.Enabled = false;
                btnRESUME.Visible = true;
            }
        }

        /// <summary>
        /// Jumps the caret and the view back to the end and restarts the stamp timer.
        /// </summary>
        private void btnRESUME_Click(object sender, EventArgs e)
        {
            rtxtTerminal.SelectionStart = rtxtTerminal.TextLength;
            rtxtTerminal.SelectionLength = 0;
            rtxtTerminal.ScrollToCaret();
            tmrTERMINAL.Enabled = true;
            btnRESUME.Visible = false;
        }

        private void rtxtTerminal_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void rtxtTerminal_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Collapses any selection while the mouse moves over the box, so dragging does not leave
        /// text selected.
        /// </summary>
        private void rtxtTerminal_MouseMove(object sender, MouseEventArgs e)
        {
            rtxtTerminal.SelectionLength = 0;
        }

        /// <summary>
        /// Asks for a new format, prefilled with the current one. Cancel returns an empty string,
        /// which is refused, and a format that DateTime.ToString rejects is refused too; in both
        /// cases the old format is kept. A format like 'HH:mm' is accepted.
        /// </summary>
        private void inputNewFormatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string format = Microsoft.VisualBasic.Interaction.InputBox(
                "Time stamp format (.NET date/time format):", "Input New Format", termTimeFormStr);
            try
            {
                if (format.Length == 0) throw new FormatException("The format is empty.");
                DateTime.Now.ToString(format); // throws FormatException when the format is invalid
                termTimeFormStr = format;
            }
            catch (FormatException ex)
            {
                MessageBox.Show("Time format not changed: " + ex.Message);
            }
        }

        /// <summary>
        /// Preset stamp formats, used from the next stamp on. At 14:05:09.123 they give 14:05:09,
        /// 14:05:09.123, 02:05:09 PM and 02:05:09.123 PM.
        /// </summary>
        private void hHmmss24hourToolStripMenuItem_Click(object sender, EventArgs e)
        {
            termTimeFormStr = "HH:mm:ss";
        }

        private void hHmmssfff24hourTimeWithMillisecondsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            termTimeFormStr = "HH:mm:ss.fff";
        }

        private void hhmmssTt12HourWithAMPMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            termTimeFormStr = "hh:mm:ss tt";
        }

        private void hhmmssfff12hourTimeWithMillisecondsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            termTimeFormStr = "hh:mm:ss.fff tt";
        }

        /// <summary>
        /// Managed copy of the Windows device broadcast header: total size, device type and a
        /// reserved field, as three 32-bit unsigned fields in declaration order. WndProc reads it
        /// from LParam only to check the device type.
        /// </summary>
        private struct DEV_BROADCAST_HDR
        {
            internal uint dbch_size;
            internal uint dbch_devicetype;
            internal uint dbch_reserved;
        }
    }
}
