namespace NodeGatewayUtil
{
    partial class MainForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuMAIN = new System.Windows.Forms.MenuStrip();
            this.mnuItmOPTIONS = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItmSHOW_FIRMWARE = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItmSHOW_TERMINAL = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItmDATETIMEFORMAT = new System.Windows.Forms.ToolStripMenuItem();
            this.hHmmssfff24hourTimeWithMillisecondsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hhmmssfff12hourTimeWithMillisecondsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hHmmss24hourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hhmmssTt12HourWithAMPMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inputNewFormatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItmEXIT = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItmCONNECTIONS = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItmSCAN_NOW = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItmSCANADDEDPORTS = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItmDEVICES_SEPARATOR = new System.Windows.Forms.ToolStripSeparator();
            this.mnuItmCONNECTED = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItmNO_CONNECTIONS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuItmSYS_PORTS = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItmNO_PORTS = new System.Windows.Forms.ToolStripMenuItem();
            this.tabsControl = new System.Windows.Forms.TabControl();
            this.tabMAIN = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.tabFACTORY = new System.Windows.Forms.TabPage();
            this.grpEEPROM = new System.Windows.Forms.GroupBox();
            this.btnDISCONNECT = new System.Windows.Forms.Button();
            this.btnREAD = new System.Windows.Forms.Button();
            this.txtHW = new System.Windows.Forms.TextBox();
            this.lblHWTAG = new System.Windows.Forms.Label();
            this.lblMFGDATE = new System.Windows.Forms.Label();
            this.lblMFGDATETAG = new System.Windows.Forms.Label();
            this.grpRADIOOPTS = new System.Windows.Forms.GroupBox();
            this.lblRADIOCODE = new System.Windows.Forms.Label();
            this.lblRADIOCODETAG = new System.Windows.Forms.Label();
            this.grpCELLMODEM = new System.Windows.Forms.GroupBox();
            this.rdoSIM5320J = new System.Windows.Forms.RadioButton();
            this.rdoSIM5320E = new System.Windows.Forms.RadioButton();
            this.rdoSIM5320A = new System.Windows.Forms.RadioButton();
            this.rdoNONE = new System.Windows.Forms.RadioButton();
            this.grpLORA = new System.Windows.Forms.GroupBox();
            this.rdo470MHZ = new System.Windows.Forms.RadioButton();
            this.rdo433MHZ = new System.Windows.Forms.RadioButton();
            this.rdo868MHZ = new System.Windows.Forms.RadioButton();
            this.rdo915MHZ = new System.Windows.Forms.RadioButton();
            this.lblFW = new System.Windows.Forms.Label();
            this.lblFWTAG = new System.Windows.Forms.Label();
            this.lblFACTORYINFOTAG = new System.Windows.Forms.Label();
            this.lblFLAVOR = new System.Windows.Forms.Label();
            this.lblFLAVORTAG = new System.Windows.Forms.Label();
            this.btnWRITE = new System.Windows.Forms.Button();
            this.chkMFGDATE = new System.Windows.Forms.CheckBox();
            this.lblMODEL = new System.Windows.Forms.Label();
            this.lblMODELTAG = new System.Windows.Forms.Label();
            this.lblSERNUM = new System.Windows.Forms.Label();
            this.txtSERNUM = new System.Windows.Forms.TextBox();
            this.grpGW_TEST = new System.Windows.Forms.GroupBox();
            this.btnGW_SLEEP_TEST = new System.Windows.Forms.Button();
            this.chkGW_SLEEP_TEST = new System.Windows.Forms.CheckBox();
            this.btnGW_BATTV_TEST = new System.Windows.Forms.Button();
            this.btnGW_AUTOTEST = new System.Windows.Forms.Button();
            this.chkGW_CELLMODEM_TEST = new System.Windows.Forms.CheckBox();
            this.chkGW_LORA_TEST = new System.Windows.Forms.CheckBox();
            this.chkGW_SOLAR_TEST = new System.Windows.Forms.CheckBox();
            this.chkGW_BATTV_TEST = new System.Windows.Forms.CheckBox();
            this.chkGW_SD_TEST = new System.Windows.Forms.CheckBox();
            this.chkGW_ALARMWAKE_TEST = new System.Windows.Forms.CheckBox();
            this.btnGW_TEMP_TEST = new System.Windows.Forms.Button();
            this.chkGW_CLOCK_TEST = new System.Windows.Forms.CheckBox();
            this.chkGW_TEMP_TEST = new System.Windows.Forms.CheckBox();
            this.btnGW_LED_TEST = new System.Windows.Forms.Button();
            this.chkGW_LED_TEST = new System.Windows.Forms.CheckBox();
            this.chkGW_CHARGE_TEST = new System.Windows.Forms.CheckBox();
            this.grpNODE_TEST = new System.Windows.Forms.GroupBox();
            this.btnNODE_SLEEP_TEST = new System.Windows.Forms.Button();
            this.chkNODE_SLEEP_TEST = new System.Windows.Forms.CheckBox();
            this.btnNODE_BATTV_TEST = new System.Windows.Forms.Button();
            this.btnNODE_AUTOTEST = new System.Windows.Forms.Button();
            this.chkNODE_LORA_TEST = new System.Windows.Forms.CheckBox();
            this.chkNODE_SOLAR_TEST = new System.Windows.Forms.CheckBox();
            this.chkNODE_SDI_TEST = new System.Windows.Forms.CheckBox();
            this.chkNODE_BATTV_TEST = new System.Windows.Forms.CheckBox();
            this.chkNODE_FLASH_TEST = new System.Windows.Forms.CheckBox();
            this.chkNODE_ALARMWAKE_TEST = new System.Windows.Forms.CheckBox();
            this.btnNODE_TEMP_TEST = new System.Windows.Forms.Button();
            this.chkNODE_TEMP_TEST = new System.Windows.Forms.CheckBox();
            this.chkNODE_CLOCK_TEST = new System.Windows.Forms.CheckBox();
            this.btnNODE_LED_TEST = new System.Windows.Forms.Button();
            this.chkNODE_LED_TEST = new System.Windows.Forms.CheckBox();
            this.chkNODE_CHARGE_TEST = new System.Windows.Forms.CheckBox();
            this.tabTERMINAL = new System.Windows.Forms.TabPage();
            this.chkTIME = new System.Windows.Forms.CheckBox();
            this.chkADDINPUT = new System.Windows.Forms.CheckBox();
            this.lblDATAFORMAT_TAG = new System.Windows.Forms.Label();
            this.cmbDATA_FORMAT = new System.Windows.Forms.ComboBox();
            this.lblLINE_TERM_TAG = new System.Windows.Forms.Label();
            this.txtLINE_TERM = new System.Windows.Forms.TextBox();
            this.rtxtTerminal = new System.Windows.Forms.RichTextBox();
            this.tabFIRMWARE = new System.Windows.Forms.TabPage();
            this.grpREADFW = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.grpUPDATEFW = new System.Windows.Forms.GroupBox();
            this.btnUPDATE_FW = new System.Windows.Forms.Button();
            this.grpCONNECTION = new System.Windows.Forms.GroupBox();
            this.lblCONN_NOTE = new System.Windows.Forms.Label();
            this.lblCONNECTION = new System.Windows.Forms.Label();
            this.grpFW_FILE = new System.Windows.Forms.GroupBox();
            this.lblFW_FILE = new System.Windows.Forms.Label();
            this.btnFW_FILE = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.stsLblDEVICE_PROGRESS = new System.Windows.Forms.ToolStripStatusLabel();
            this.prgBarDEVICE_PROGRESS = new System.Windows.Forms.ToolStripProgressBar();
            this.tmrTERMINAL = new System.Windows.Forms.Timer(this.components);
            this.btnRESUME = new System.Windows.Forms.Button();
            this.mnuMAIN.SuspendLayout();
            this.tabsControl.SuspendLayout();
            this.tabMAIN.SuspendLayout();
            this.tabFACTORY.SuspendLayout();
            this.grpRADIOOPTS.SuspendLayout();
            this.grpCELLMODEM.SuspendLayout();
            this.grpLORA.SuspendLayout();
            this.grpGW_TEST.SuspendLayout();
            this.grpNODE_TEST.SuspendLayout();
            this.tabTERMINAL.SuspendLayout();
            this.tabFIRMWARE.SuspendLayout();
            this.grpREADFW.SuspendLayout();
            this.grpUPDATEFW.SuspendLayout();
            this.grpCONNECTION.SuspendLayout();
            this.grpFW_FILE.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMAIN
            // 
            this.mnuMAIN.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItmOPTIONS,
            this.mnuItmCONNECTIONS});
            this.mnuMAIN.Location = new System.Drawing.Point(0, 0);
            this.mnuMAIN.Name = "mnuMAIN";
            this.mnuMAIN.Size = new System.Drawing.Size(784, 24);
            this.mnuMAIN.TabIndex = 3;
            this.mnuMAIN.Text = "menuStrip1";
            // 
            // mnuItmOPTIONS
            // 
            this.mnuItmOPTIONS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItmSHOW_FIRMWARE,
            this.mnuItmSHOW_TERMINAL,
            this.mnuItmDATETIMEFORMAT,
            this.mnuItmEXIT});
            this.mnuItmOPTIONS.Name = "mnuItmOPTIONS";
            this.mnuItmOPTIONS.Size = new System.Drawing.Size(61, 20);
            this.mnuItmOPTIONS.Text = "Options";
            // 
            // mnuItmSHOW_FIRMWARE
            // 
            this.mnuItmSHOW_FIRMWARE.Name = "mnuItmSHOW_FIRMWARE";
            this.mnuItmSHOW_FIRMWARE.Size = new System.Drawing.Size(190, 22);
            this.mnuItmSHOW_FIRMWARE.Text = "Show Firmware Tab";
            this.mnuItmSHOW_FIRMWARE.Click += new System.EventHandler(this.mnuItmSHOW_FIRMWARE_Click);
            // 
            // mnuItmSHOW_TERMINAL
            // 
            this.mnuItmSHOW_TERMINAL.Name = "mnuItmSHOW_TERMINAL";
            this.mnuItmSHOW_TERMINAL.Size = new System.Drawing.Size(190, 22);
            this.mnuItmSHOW_TERMINAL.Text = "Show Terminal Tab";
            this.mnuItmSHOW_TERMINAL.Click += new System.EventHandler(this.mnuItmSHOW_TERMINAL_Click);
            // 
            // mnuItmDATETIMEFORMAT
            // 
            this.mnuItmDATETIMEFORMAT.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hHmmss24hourToolStripMenuItem,
            this.hHmmssfff24hourTimeWithMillisecondsToolStripMenuItem,
            this.hhmmssTt12HourWithAMPMToolStripMenuItem,
            this.hhmmssfff12hourTimeWithMillisecondsToolStripMenuItem,
            this.inputNewFormatToolStripMenuItem});
            this.mnuItmDATETIMEFORMAT.Name = "mnuItmDATETIMEFORMAT";
            this.mnuItmDATETIMEFORMAT.Size = new System.Drawing.Size(190, 22);
            this.mnuItmDATETIMEFORMAT.Text = "Set Date/Time Format";
            // 
            // hHmmssfff24hourTimeWithMillisecondsToolStripMenuItem
            // 
            this.hHmmssfff24hourTimeWithMillisecondsToolStripMenuItem.Name = "hHmmssfff24hourTimeWithMillisecondsToolStripMenuItem";
            this.hHmmssfff24hourTimeWithMillisecondsToolStripMenuItem.Size = new System.Drawing.Size(358, 22);
            this.hHmmssfff24hourTimeWithMillisecondsToolStripMenuItem.Text = "HH:mm:ss.fff (24-hour with milliseconds)";
            this.hHmmssfff24hourTimeWithMillisecondsToolStripMenuItem.Click += new System.EventHandler(this.hHmmssfff24hourTimeWithMillisecondsToolStripMenuItem_Click);
            // 
            // hhmmssfff12hourTimeWithMillisecondsToolStripMenuItem
            // 
            this.hhmmssfff12hourTimeWithMillisecondsToolStripMenuItem.Name = "hhmmssfff12hourTimeWithMillisecondsToolStripMenuItem";
            this.hhmmssfff12hourTimeWithMillisecondsToolStripMenuItem.Size = new System.Drawing.Size(358, 22);
            this.hhmmssfff12hourTimeWithMillisecondsToolStripMenuItem.Text = "hh:mm:ss.fff tt (12-hour with AM/PM && milliseconds)";
            this.hhmmssfff12hourTimeWithMillisecondsToolStripMenuItem.Click += new System.EventHandler(this.hhmmssfff12hourTimeWithMillisecondsToolStripMenuItem_Click);
            // 
            // hHmmss24hourToolStripMenuItem
            // 
            this.hHmmss24hourToolStripMenuItem.Name = "hHmmss24hourToolStripMenuItem";
            this.hHmmss24hourToolStripMenuItem.Size = new System.Drawing.Size(358, 22);
            this.hHmmss24hourToolStripMenuItem.Text = "HH:mm:ss (24-hour)";
            this.hHmmss24hourToolStripMenuItem.Click += new System.EventHandler(this.hHmmss24hourToolStripMenuItem_Click);
            // 
            // hhmmssTt12HourWithAMPMToolStripMenuItem
            // 
            this.hhmmssTt12HourWithAMPMToolStripMenuItem.Name = "hhmmssTt12HourWithAMPMToolStripMenuItem";
            this.hhmmssTt12HourWithAMPMToolStripMenuItem.Size = new System.Drawing.Size(358, 22);
            this.hhmmssTt12HourWithAMPMToolStripMenuItem.Text = "hh:mm:ss tt (12- hour with AM/PM)";
            this.hhmmssTt12HourWithAMPMToolStripMenuItem.Click += new System.EventHandler(this.hhmmssTt12HourWithAMPMToolStripMenuItem_Click);
            // 
            // inputNewFormatToolStripMenuItem
            // 
            this.inputNewFormatToolStripMenuItem.Name = "inputNewFormatToolStripMenuItem";
            this.inputNewFormatToolStripMenuItem.Size = new System.Drawing.Size(358, 22);
            this.inputNewFormatToolStripMenuItem.Text = "Input New Format";
            this.inputNewFormatToolStripMenuItem.Click += new System.EventHandler(this.inputNewFormatToolStripMenuItem_Click);
            // 
            // mnuItmEXIT
            // 
            this.mnuItmEXIT.Name = "mnuItmEXIT";
            this.mnuItmEXIT.Size = new System.Drawing.Size(190, 22);
            this.mnuItmEXIT.Text = "Exit";
            this.mnuItmEXIT.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // mnuItmCONNECTIONS
            // 
            this.mnuItmCONNECTIONS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItmSCAN_NOW,
            this.mnuItmSCANADDEDPORTS,
            this.mnuItmDEVICES_SEPARATOR,
            this.mnuItmCONNECTED,
            this.mnuItmNO_CONNECTIONS,
            this.toolStripMenuItem1,
            this.mnuItmSYS_PORTS,
            this.mnuItmNO_PORTS});
            this.mnuItmCONNECTIONS.Name = "mnuItmCONNECTIONS";
            this.mnuItmCONNECTIONS.Size = new System.Drawing.Size(86, 20);
            this.mnuItmCONNECTIONS.Text = "Connections";
            this.mnuItmCONNECTIONS.DropDownClosed += new System.EventHandler(this.mnuItmCONNECTIONS_DropDownClosed);
            this.mnuItmCONNECTIONS.DropDownOpening += new System.EventHandler(this.mnuItmCONNECTIONS_DropDownOpening);
            this.mnuItmCONNECTIONS.DropDownOpened += new System.EventHandler(this.mnuItmCONNECTIONS_DropDownOpened);
            // 
            // mnuItmSCAN_NOW
            // 
            this.mnuItmSCAN_NOW.Enabled = false;
            this.mnuItmSCAN_NOW.Name = "mnuItmSCAN_NOW";
            this.mnuItmSCAN_NOW.Size = new System.Drawing.Size(212, 22);
            this.mnuItmSCAN_NOW.Text = "Scan For Devices Now";
            this.mnuItmSCAN_NOW.Click += new System.EventHandler(this.mnuItmSCAN_NOW_Click);
            // 
            // mnuItmSCANADDEDPORTS
            // 
            this.mnuItmSCANADDEDPORTS.CheckOnClick = true;
            this.mnuItmSCANADDEDPORTS.Enabled = false;
            this.mnuItmSCANADDEDPORTS.Name = "mnuItmSCANADDEDPORTS";
            this.mnuItmSCANADDEDPORTS.Size = new System.Drawing.Size(212, 22);
            this.mnuItmSCANADDEDPORTS.Text = "Scan Ports as Added";
            this.mnuItmSCANADDEDPORTS.Click += new System.EventHandler(this.mnuItmSCANADDEDPORTS_Click);
            // 
            // mnuItmDEVICES_SEPARATOR
            // 
            this.mnuItmDEVICES_SEPARATOR.Name = "mnuItmDEVICES_SEPARATOR";
            this.mnuItmDEVICES_SEPARATOR.Size = new System.Drawing.Size(209, 6);
            // 
            // mnuItmCONNECTED
            // 
            this.mnuItmCONNECTED.Font = new System.Drawing.Font("Segoe UI", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuItmCONNECTED.ForeColor = System.Drawing.Color.DarkGreen;
            this.mnuItmCONNECTED.Name = "mnuItmCONNECTED";
            this.mnuItmCONNECTED.Size = new System.Drawing.Size(212, 22);
            this.mnuItmCONNECTED.Text = "CONNECTIONS:";
            // 
            // mnuItmNO_CONNECTIONS
            // 
            this.mnuItmNO_CONNECTIONS.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuItmNO_CONNECTIONS.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.mnuItmNO_CONNECTIONS.Name = "mnuItmNO_CONNECTIONS";
            this.mnuItmNO_CONNECTIONS.Size = new System.Drawing.Size(212, 22);
            this.mnuItmNO_CONNECTIONS.Text = "NONE";
            this.mnuItmNO_CONNECTIONS.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(209, 6);
            // 
            // mnuItmSYS_PORTS
            // 
            this.mnuItmSYS_PORTS.Font = new System.Drawing.Font("Segoe UI", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuItmSYS_PORTS.ForeColor = System.Drawing.Color.DarkGreen;
            this.mnuItmSYS_PORTS.Name = "mnuItmSYS_PORTS";
            this.mnuItmSYS_PORTS.Size = new System.Drawing.Size(212, 22);
            this.mnuItmSYS_PORTS.Text = "UNUSED SYSTEM PORTS:";
            // 
            // mnuItmNO_PORTS
            // 
            this.mnuItmNO_PORTS.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuItmNO_PORTS.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.mnuItmNO_PORTS.Name = "mnuItmNO_PORTS";
            this.mnuItmNO_PORTS.Size = new System.Drawing.Size(212, 22);
            this.mnuItmNO_PORTS.Text = "NONE";
            // 
            // tabsControl
            // 
            this.tabsControl.Controls.Add(this.tabMAIN);
            this.tabsControl.Controls.Add(this.tabFACTORY);
            this.tabsControl.Controls.Add(this.tabTERMINAL);
            this.tabsControl.Controls.Add(this.tabFIRMWARE);
            this.tabsControl.Location = new System.Drawing.Point(12, 27);
            this.tabsControl.Name = "tabsControl";
            this.tabsControl.SelectedIndex = 0;
            this.tabsControl.Size = new System.Drawing.Size(760, 510);
            this.tabsControl.TabIndex = 1;
            // 
            // tabMAIN
            // 
            this.tabMAIN.Controls.Add(this.label1);
            this.tabMAIN.Location = new System.Drawing.Point(4, 22);
            this.tabMAIN.Name = "tabMAIN";
            this.tabMAIN.Size = new System.Drawing.Size(752, 484);
            this.tabMAIN.TabIndex = 3;
            this.tabMAIN.Text = "Main";
            this.tabMAIN.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(13, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(716, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Main features not yet implemented...  To update firmware please enable \'Firmware\'" +
    " tab using \'Options\' menu.";
            // 
            // tabFACTORY
            // 
            this.tabFACTORY.Controls.Add(this.grpEEPROM);
            this.tabFACTORY.Controls.Add(this.btnDISCONNECT);
            this.tabFACTORY.Controls.Add(this.btnREAD);
            this.tabFACTORY.Controls.Add(this.txtHW);
            this.tabFACTORY.Controls.Add(this.lblHWTAG);
            this.tabFACTORY.Controls.Add(this.lblMFGDATE);
            this.tabFACTORY.Controls.Add(this.lblMFGDATETAG);
            this.tabFACTORY.Controls.Add(this.grpRADIOOPTS);
            this.tabFACTORY.Controls.Add(this.lblFW);
            this.tabFACTORY.Controls.Add(this.lblFWTAG);
            this.tabFACTORY.Controls.Add(this.lblFACTORYINFOTAG);
            this.tabFACTORY.Controls.Add(this.lblFLAVOR);
            this.tabFACTORY.Controls.Add(this.lblFLAVORTAG);
            this.tabFACTORY.Controls.Add(this.btnWRITE);
            this.tabFACTORY.Controls.Add(this.chkMFGDATE);
            this.tabFACTORY.Controls.Add(this.lblMODEL);
            this.tabFACTORY.Controls.Add(this.lblMODELTAG);
            this.tabFACTORY.Controls.Add(this.lblSERNUM);
            this.tabFACTORY.Controls.Add(this.txtSERNUM);
            this.tabFACTORY.Controls.Add(this.grpGW_TEST);
            this.tabFACTORY.Controls.Add(this.grpNODE_TEST);
            this.tabFACTORY.Location = new System.Drawing.Point(4, 22);
            this.tabFACTORY.Name = "tabFACTORY";
            this.tabFACTORY.Padding = new System.Windows.Forms.Padding(3);
            this.tabFACTORY.Size = new System.Drawing.Size(752, 484);
            this.tabFACTORY.TabIndex = 0;
            this.tabFACTORY.Text = "Factory";
            this.tabFACTORY.UseVisualStyleBackColor = true;
            // 
            // grpEEPROM
            // 
            this.grpEEPROM.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpEEPROM.Location = new System.Drawing.Point(266, 248);
            this.grpEEPROM.Name = "grpEEPROM";
            this.grpEEPROM.Size = new System.Drawing.Size(480, 228);
            this.grpEEPROM.TabIndex = 22;
            this.grpEEPROM.TabStop = false;
            this.grpEEPROM.Text = "EEPROM";
            this.grpEEPROM.Visible = false;
            // 
            // btnDISCONNECT
            // 
            this.btnDISCONNECT.Enabled = false;
            this.btnDISCONNECT.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDISCONNECT.Location = new System.Drawing.Point(9, 441);
            this.btnDISCONNECT.Name = "btnDISCONNECT";
            this.btnDISCONNECT.Size = new System.Drawing.Size(147, 32);
            this.btnDISCONNECT.TabIndex = 5;
            this.btnDISCONNECT.Text = "Disconnect";
            this.btnDISCONNECT.UseVisualStyleBackColor = true;
            this.btnDISCONNECT.Click += new System.EventHandler(this.btnDISCONNECT_Click);
            // 
            // btnREAD
            // 
            this.btnREAD.Enabled = false;
            this.btnREAD.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnREAD.Location = new System.Drawing.Point(10, 406);
            this.btnREAD.Name = "btnREAD";
            this.btnREAD.Size = new System.Drawing.Size(70, 32);
            this.btnREAD.TabIndex = 3;
            this.btnREAD.Text = "Read";
            this.btnREAD.UseVisualStyleBackColor = true;
            this.btnREAD.Click += new System.EventHandler(this.btnREAD_Click);
            // 
            // txtHW
            // 
            this.txtHW.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtHW.Location = new System.Drawing.Point(118, 118);
            this.txtHW.MaxLength = 1;
            this.txtHW.Name = "txtHW";
            this.txtHW.Size = new System.Drawing.Size(25, 24);
            this.txtHW.TabIndex = 0;
            // 
            // lblHWTAG
            // 
            this.lblHWTAG.AutoSize = true;
            this.lblHWTAG.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHWTAG.Location = new System.Drawing.Point(6, 121);
            this.lblHWTAG.Name = "lblHWTAG";
            this.lblHWTAG.Size = new System.Drawing.Size(76, 18);
            this.lblHWTAG.TabIndex = 16;
            this.lblHWTAG.Text = "Hardware:";
            // 
            // lblMFGDATE
            // 
            this.lblMFGDATE.AutoSize = true;
            this.lblMFGDATE.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMFGDATE.Location = new System.Drawing.Point(93, 173);
            this.lblMFGDATE.Name = "lblMFGDATE";
            this.lblMFGDATE.Size = new System.Drawing.Size(18, 18);
            this.lblMFGDATE.TabIndex = 15;
            this.lblMFGDATE.Text = "--";
            // 
            // lblMFGDATETAG
            // 
            this.lblMFGDATETAG.AutoSize = true;
            this.lblMFGDATETAG.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMFGDATETAG.Location = new System.Drawing.Point(6, 173);
            this.lblMFGDATETAG.Name = "lblMFGDATETAG";
            this.lblMFGDATETAG.Size = new System.Drawing.Size(68, 18);
            this.lblMFGDATETAG.TabIndex = 14;
            this.lblMFGDATETAG.Text = "MfgDate:";
            // 
            // grpRADIOOPTS
            // 
            this.grpRADIOOPTS.Controls.Add(this.lblRADIOCODE);
            this.grpRADIOOPTS.Controls.Add(this.lblRADIOCODETAG);
            this.grpRADIOOPTS.Controls.Add(this.grpCELLMODEM);
            this.grpRADIOOPTS.Controls.Add(this.grpLORA);
            this.grpRADIOOPTS.Enabled = false;
            this.grpRADIOOPTS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpRADIOOPTS.Location = new System.Drawing.Point(10, 227);
            this.grpRADIOOPTS.Name = "grpRADIOOPTS";
            this.grpRADIOOPTS.Size = new System.Drawing.Size(199, 167);
            this.grpRADIOOPTS.TabIndex = 13;
            this.grpRADIOOPTS.TabStop = false;
            this.grpRADIOOPTS.Text = "Radio Options";
            // 
            // lblRADIOCODE
            // 
            this.lblRADIOCODE.AutoSize = true;
            this.lblRADIOCODE.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRADIOCODE.Location = new System.Drawing.Point(103, 141);
            this.lblRADIOCODE.Name = "lblRADIOCODE";
            this.lblRADIOCODE.Size = new System.Drawing.Size(20, 18);
            this.lblRADIOCODE.TabIndex = 15;
            this.lblRADIOCODE.Text = "D";
            // 
            // lblRADIOCODETAG
            // 
            this.lblRADIOCODETAG.AutoSize = true;
            this.lblRADIOCODETAG.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRADIOCODETAG.Location = new System.Drawing.Point(6, 141);
            this.lblRADIOCODETAG.Name = "lblRADIOCODETAG";
            this.lblRADIOCODETAG.Size = new System.Drawing.Size(91, 18);
            this.lblRADIOCODETAG.TabIndex = 14;
            this.lblRADIOCODETAG.Text = "Radio Code:";
            // 
            // grpCELLMODEM
            // 
            this.grpCELLMODEM.Controls.Add(this.rdoSIM5320J);
            this.grpCELLMODEM.Controls.Add(this.rdoSIM5320E);
            this.grpCELLMODEM.Controls.Add(this.rdoSIM5320A);
            this.grpCELLMODEM.Controls.Add(this.rdoNONE);
            this.grpCELLMODEM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpCELLMODEM.Location = new System.Drawing.Point(99, 19);
            this.grpCELLMODEM.Name = "grpCELLMODEM";
            this.grpCELLMODEM.Size = new System.Drawing.Size(94, 113);
            this.grpCELLMODEM.TabIndex = 13;
            this.grpCELLMODEM.TabStop = false;
            this.grpCELLMODEM.Text = "Cellular Modem";
            // 
            // rdoSIM5320J
            // 
            this.rdoSIM5320J.AutoSize = true;
            this.rdoSIM5320J.Location = new System.Drawing.Point(6, 88);
            this.rdoSIM5320J.Name = "rdoSIM5320J";
            this.rdoSIM5320J.Size = new System.Drawing.Size(73, 17);
            this.rdoSIM5320J.TabIndex = 3;
            this.rdoSIM5320J.Text = "SIM5320J";
            this.rdoSIM5320J.UseVisualStyleBackColor = true;
            this.rdoSIM5320J.CheckedChanged += new System.EventHandler(this.rdoSIM5320J_CheckedChanged);
            // 
            // rdoSIM5320E
            // 
            this.rdoSIM5320E.AutoSize = true;
            this.rdoSIM5320E.Location = new System.Drawing.Point(6, 65);
            this.rdoSIM5320E.Name = "rdoSIM5320E";
            this.rdoSIM5320E.Size = new System.Drawing.Size(75, 17);
            this.rdoSIM5320E.TabIndex = 2;
            this.rdoSIM5320E.Text = "SIM5320E";
            this.rdoSIM5320E.UseVisualStyleBackColor = true;
            this.rdoSIM5320E.CheckedChanged += new System.EventHandler(this.rdoSIM5320E_CheckedChanged);
            // 
            // rdoSIM5320A
            // 
            this.rdoSIM5320A.AutoSize = true;
            this.rdoSIM5320A.Location = new System.Drawing.Point(6, 42);
            this.rdoSIM5320A.Name = "rdoSIM5320A";
            this.rdoSIM5320A.Size = new System.Drawing.Size(75, 17);
            this.rdoSIM5320A.TabIndex = 1;
            this.rdoSIM5320A.Text = "SIM5320A";
            this.rdoSIM5320A.UseVisualStyleBackColor = true;
            this.rdoSIM5320A.CheckedChanged += new System.EventHandler(this.rdoSIM5320A_CheckedChanged);
            // 
            // rdoNONE
            // 
            this.rdoNONE.AutoSize = true;
            this.rdoNONE.Checked = true;
            this.rdoNONE.Enabled = false;
            this.rdoNONE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoNONE.Location = new System.Drawing.Point(6, 19);
            this.rdoNONE.Name = "rdoNONE";
            this.rdoNONE.Size = new System.Drawing.Size(56, 17);
            this.rdoNONE.TabIndex = 0;
            this.rdoNONE.TabStop = true;
            this.rdoNONE.Text = "NONE";
            this.rdoNONE.UseVisualStyleBackColor = true;
            this.rdoNONE.CheckedChanged += new System.EventHandler(this.rdoNONE_CheckedChanged);
            // 
            // grpLORA
            // 
            this.grpLORA.Controls.Add(this.rdo470MHZ);
            this.grpLORA.Controls.Add(this.rdo433MHZ);
            this.grpLORA.Controls.Add(this.rdo868MHZ);
            this.grpLORA.Controls.Add(this.rdo915MHZ);
            this.grpLORA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpLORA.Location = new System.Drawing.Point(6, 19);
            this.grpLORA.Name = "grpLORA";
            this.grpLORA.Size = new System.Drawing.Size(78, 113);
            this.grpLORA.TabIndex = 11;
            this.grpLORA.TabStop = false;
            this.grpLORA.Text = "LoRa";
            // 
            // rdo470MHZ
            // 
            this.rdo470MHZ.AutoSize = true;
            this.rdo470MHZ.Location = new System.Drawing.Point(6, 88);
            this.rdo470MHZ.Name = "rdo470MHZ";
            this.rdo470MHZ.Size = new System.Drawing.Size(68, 17);
            this.rdo470MHZ.TabIndex = 3;
            this.rdo470MHZ.Text = "470 MHz";
            this.rdo470MHZ.UseVisualStyleBackColor = true;
            this.rdo470MHZ.CheckedChanged += new System.EventHandler(this.rdo470MHZ_CheckedChanged);
            // 
            // rdo433MHZ
            // 
            this.rdo433MHZ.AutoSize = true;
            this.rdo433MHZ.Location = new System.Drawing.Point(6, 65);
            this.rdo433MHZ.Name = "rdo433MHZ";
            this.rdo433MHZ.Size = new System.Drawing.Size(68, 17);
            this.rdo433MHZ.TabIndex = 2;
            this.rdo433MHZ.Text = "433 MHz";
            this.rdo433MHZ.UseVisualStyleBackColor = true;
            this.rdo433MHZ.CheckedChanged += new System.EventHandler(this.rdo433MHZ_CheckedChanged);
            // 
            // rdo868MHZ
            // 
            this.rdo868MHZ.AutoSize = true;
            this.rdo868MHZ.Location = new System.Drawing.Point(6, 42);
            this.rdo868MHZ.Name = "rdo868MHZ";
            this.rdo868MHZ.Size = new System.Drawing.Size(68, 17);
            this.rdo868MHZ.TabIndex = 1;
            this.rdo868MHZ.Text = "868 MHz";
            this.rdo868MHZ.UseVisualStyleBackColor = true;
            this.rdo868MHZ.CheckedChanged += new System.EventHandler(this.rdo868MHZ_CheckedChanged);
            // 
            // rdo915MHZ
            // 
            this.rdo915MHZ.AutoSize = true;
            this.rdo915MHZ.Checked = true;
            this.rdo915MHZ.Location = new System.Drawing.Point(6, 19);
            this.rdo915MHZ.Name = "rdo915MHZ";
            this.rdo915MHZ.Size = new System.Drawing.Size(68, 17);
            this.rdo915MHZ.TabIndex = 0;
            this.rdo915MHZ.TabStop = true;
            this.rdo915MHZ.Text = "915 MHz";
            this.rdo915MHZ.UseVisualStyleBackColor = true;
            this.rdo915MHZ.CheckedChanged += new System.EventHandler(this.rdo915MHZ_CheckedChanged);
            // 
            // lblFW
            // 
            this.lblFW.AutoSize = true;
            this.lblFW.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFW.Location = new System.Drawing.Point(93, 95);
            this.lblFW.Name = "lblFW";
            this.lblFW.Size = new System.Drawing.Size(18, 18);
            this.lblFW.TabIndex = 10;
            this.lblFW.Text = "--";
            // 
            // lblFWTAG
            // 
            this.lblFWTAG.AutoSize = true;
            this.lblFWTAG.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFWTAG.Location = new System.Drawing.Point(6, 95);
            this.lblFWTAG.Name = "lblFWTAG";
            this.lblFWTAG.Size = new System.Drawing.Size(74, 18);
            this.lblFWTAG.TabIndex = 9;
            this.lblFWTAG.Text = "Firmware:";
            // 
            // lblFACTORYINFOTAG
            // 
            this.lblFACTORYINFOTAG.AutoSize = true;
            this.lblFACTORYINFOTAG.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFACTORYINFOTAG.Location = new System.Drawing.Point(6, 12);
            this.lblFACTORYINFOTAG.Name = "lblFACTORYINFOTAG";
            this.lblFACTORYINFOTAG.Size = new System.Drawing.Size(147, 20);
            this.lblFACTORYINFOTAG.TabIndex = 8;
            this.lblFACTORYINFOTAG.Text = "Factory Information";
            // 
            // lblFLAVOR
            // 
            this.lblFLAVOR.AutoSize = true;
            this.lblFLAVOR.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFLAVOR.Location = new System.Drawing.Point(93, 69);
            this.lblFLAVOR.Name = "lblFLAVOR";
            this.lblFLAVOR.Size = new System.Drawing.Size(18, 18);
            this.lblFLAVOR.TabIndex = 7;
            this.lblFLAVOR.Text = "--";
            // 
            // lblFLAVORTAG
            // 
            this.lblFLAVORTAG.AutoSize = true;
            this.lblFLAVORTAG.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFLAVORTAG.Location = new System.Drawing.Point(6, 69);
            this.lblFLAVORTAG.Name = "lblFLAVORTAG";
            this.lblFLAVORTAG.Size = new System.Drawing.Size(53, 18);
            this.lblFLAVORTAG.TabIndex = 6;
            this.lblFLAVORTAG.Text = "Flavor:";
            // 
            // btnWRITE
            // 
            this.btnWRITE.Enabled = false;
            this.btnWRITE.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWRITE.Location = new System.Drawing.Point(86, 406);
            this.btnWRITE.Name = "btnWRITE";
            this.btnWRITE.Size = new System.Drawing.Size(70, 32);
            this.btnWRITE.TabIndex = 4;
            this.btnWRITE.Text = "Write";
            this.btnWRITE.UseVisualStyleBackColor = true;
            this.btnWRITE.Click += new System.EventHandler(this.btnWRITE_Click);
            // 
            // chkMFGDATE
            // 
            this.chkMFGDATE.AutoSize = true;
            this.chkMFGDATE.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkMFGDATE.Checked = true;
            this.chkMFGDATE.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMFGDATE.Enabled = false;
            this.chkMFGDATE.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMFGDATE.Location = new System.Drawing.Point(6, 199);
            this.chkMFGDATE.Name = "chkMFGDATE";
            this.chkMFGDATE.Size = new System.Drawing.Size(134, 22);
            this.chkMFGDATE.TabIndex = 2;
            this.chkMFGDATE.Text = "Update MfgDate";
            this.chkMFGDATE.UseVisualStyleBackColor = true;
            // 
            // lblMODEL
            // 
            this.lblMODEL.AutoSize = true;
            this.lblMODEL.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMODEL.Location = new System.Drawing.Point(93, 43);
            this.lblMODEL.Name = "lblMODEL";
            this.lblMODEL.Size = new System.Drawing.Size(18, 18);
            this.lblMODEL.TabIndex = 3;
            this.lblMODEL.Text = "--";
            // 
            // lblMODELTAG
            // 
            this.lblMODELTAG.AutoSize = true;
            this.lblMODELTAG.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMODELTAG.Location = new System.Drawing.Point(6, 43);
            this.lblMODELTAG.Name = "lblMODELTAG";
            this.lblMODELTAG.Size = new System.Drawing.Size(53, 18);
            this.lblMODELTAG.TabIndex = 2;
            this.lblMODELTAG.Text = "Model:";
            // 
            // lblSERNUM
            // 
            this.lblSERNUM.AutoSize = true;
            this.lblSERNUM.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSERNUM.Location = new System.Drawing.Point(6, 147);
            this.lblSERNUM.Name = "lblSERNUM";
            this.lblSERNUM.Size = new System.Drawing.Size(106, 18);
            this.lblSERNUM.TabIndex = 1;
            this.lblSERNUM.Text = "Serial Number:";
            // 
            // txtSERNUM
            // 
            this.txtSERNUM.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSERNUM.Location = new System.Drawing.Point(118, 144);
            this.txtSERNUM.MaxLength = 10;
            this.txtSERNUM.Name = "txtSERNUM";
            this.txtSERNUM.Size = new System.Drawing.Size(91, 24);
            this.txtSERNUM.TabIndex = 1;
            // 
            // grpGW_TEST
            // 
            this.grpGW_TEST.Controls.Add(this.btnGW_SLEEP_TEST);
            this.grpGW_TEST.Controls.Add(this.chkGW_SLEEP_TEST);
            this.grpGW_TEST.Controls.Add(this.btnGW_BATTV_TEST);
            this.grpGW_TEST.Controls.Add(this.btnGW_AUTOTEST);
            this.grpGW_TEST.Controls.Add(this.chkGW_CELLMODEM_TEST);
            this.grpGW_TEST.Controls.Add(this.chkGW_LORA_TEST);
            this.grpGW_TEST.Controls.Add(this.chkGW_SOLAR_TEST);
            this.grpGW_TEST.Controls.Add(this.chkGW_BATTV_TEST);
            this.grpGW_TEST.Controls.Add(this.chkGW_SD_TEST);
            this.grpGW_TEST.Controls.Add(this.chkGW_ALARMWAKE_TEST);
            this.grpGW_TEST.Controls.Add(this.btnGW_TEMP_TEST);
            this.grpGW_TEST.Controls.Add(this.chkGW_CLOCK_TEST);
            this.grpGW_TEST.Controls.Add(this.chkGW_TEMP_TEST);
            this.grpGW_TEST.Controls.Add(this.btnGW_LED_TEST);
            this.grpGW_TEST.Controls.Add(this.chkGW_LED_TEST);
            this.grpGW_TEST.Controls.Add(this.chkGW_CHARGE_TEST);
            this.grpGW_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpGW_TEST.Location = new System.Drawing.Point(266, 9);
            this.grpGW_TEST.Name = "grpGW_TEST";
            this.grpGW_TEST.Size = new System.Drawing.Size(480, 228);
            this.grpGW_TEST.TabIndex = 21;
            this.grpGW_TEST.TabStop = false;
            this.grpGW_TEST.Text = "Gateway Preliminary Test";
            this.grpGW_TEST.Visible = false;
            // 
            // btnGW_SLEEP_TEST
            // 
            this.btnGW_SLEEP_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGW_SLEEP_TEST.Location = new System.Drawing.Point(195, 105);
            this.btnGW_SLEEP_TEST.Name = "btnGW_SLEEP_TEST";
            this.btnGW_SLEEP_TEST.Size = new System.Drawing.Size(36, 23);
            this.btnGW_SLEEP_TEST.TabIndex = 17;
            this.btnGW_SLEEP_TEST.Text = "Test";
            this.btnGW_SLEEP_TEST.UseVisualStyleBackColor = true;
            this.btnGW_SLEEP_TEST.Click += new System.EventHandler(this.btnGW_SLEEP_TEST_Click);
            // 
            // chkGW_SLEEP_TEST
            // 
            this.chkGW_SLEEP_TEST.AutoSize = true;
            this.chkGW_SLEEP_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGW_SLEEP_TEST.Location = new System.Drawing.Point(6, 111);
            this.chkGW_SLEEP_TEST.Name = "chkGW_SLEEP_TEST";
            this.chkGW_SLEEP_TEST.Size = new System.Drawing.Size(90, 17);
            this.chkGW_SLEEP_TEST.TabIndex = 16;
            this.chkGW_SLEEP_TEST.Text = "Sleep Current";
            this.chkGW_SLEEP_TEST.UseVisualStyleBackColor = true;
            // 
            // btnGW_BATTV_TEST
            // 
            this.btnGW_BATTV_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGW_BATTV_TEST.Location = new System.Drawing.Point(195, 82);
            this.btnGW_BATTV_TEST.Name = "btnGW_BATTV_TEST";
            this.btnGW_BATTV_TEST.Size = new System.Drawing.Size(36, 23);
            this.btnGW_BATTV_TEST.TabIndex = 15;
            this.btnGW_BATTV_TEST.Text = "Test";
            this.btnGW_BATTV_TEST.UseVisualStyleBackColor = true;
            this.btnGW_BATTV_TEST.Click += new System.EventHandler(this.btnGW_BATTV_TEST_Click);
            // 
            // btnGW_AUTOTEST
            // 
            this.btnGW_AUTOTEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGW_AUTOTEST.Location = new System.Drawing.Point(325, 157);
            this.btnGW_AUTOTEST.Name = "btnGW_AUTOTEST";
            this.btnGW_AUTOTEST.Size = new System.Drawing.Size(36, 23);
            this.btnGW_AUTOTEST.TabIndex = 14;
            this.btnGW_AUTOTEST.Text = "Test";
            this.btnGW_AUTOTEST.UseVisualStyleBackColor = true;
            this.btnGW_AUTOTEST.Click += new System.EventHandler(this.btnGW_AUTOTEST_Click);
            // 
            // chkGW_CELLMODEM_TEST
            // 
            this.chkGW_CELLMODEM_TEST.AutoSize = true;
            this.chkGW_CELLMODEM_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGW_CELLMODEM_TEST.Location = new System.Drawing.Point(308, 88);
            this.chkGW_CELLMODEM_TEST.Name = "chkGW_CELLMODEM_TEST";
            this.chkGW_CELLMODEM_TEST.Size = new System.Drawing.Size(96, 17);
            this.chkGW_CELLMODEM_TEST.TabIndex = 11;
            this.chkGW_CELLMODEM_TEST.Text = "cellular modem";
            this.chkGW_CELLMODEM_TEST.UseVisualStyleBackColor = true;
            // 
            // chkGW_LORA_TEST
            // 
            this.chkGW_LORA_TEST.AutoSize = true;
            this.chkGW_LORA_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGW_LORA_TEST.Location = new System.Drawing.Point(308, 111);
            this.chkGW_LORA_TEST.Name = "chkGW_LORA_TEST";
            this.chkGW_LORA_TEST.Size = new System.Drawing.Size(78, 17);
            this.chkGW_LORA_TEST.TabIndex = 10;
            this.chkGW_LORA_TEST.Text = "LoRa radio";
            this.chkGW_LORA_TEST.UseVisualStyleBackColor = true;
            // 
            // chkGW_SOLAR_TEST
            // 
            this.chkGW_SOLAR_TEST.AutoSize = true;
            this.chkGW_SOLAR_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGW_SOLAR_TEST.Location = new System.Drawing.Point(308, 65);
            this.chkGW_SOLAR_TEST.Name = "chkGW_SOLAR_TEST";
            this.chkGW_SOLAR_TEST.Size = new System.Drawing.Size(84, 17);
            this.chkGW_SOLAR_TEST.TabIndex = 9;
            this.chkGW_SOLAR_TEST.Text = "solar current";
            this.chkGW_SOLAR_TEST.UseVisualStyleBackColor = true;
            // 
            // chkGW_BATTV_TEST
            // 
            this.chkGW_BATTV_TEST.AutoSize = true;
            this.chkGW_BATTV_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGW_BATTV_TEST.Location = new System.Drawing.Point(6, 88);
            this.chkGW_BATTV_TEST.Name = "chkGW_BATTV_TEST";
            this.chkGW_BATTV_TEST.Size = new System.Drawing.Size(101, 17);
            this.chkGW_BATTV_TEST.TabIndex = 8;
            this.chkGW_BATTV_TEST.Text = "Battery Voltage:";
            this.chkGW_BATTV_TEST.UseVisualStyleBackColor = true;
            // 
            // chkGW_SD_TEST
            // 
            this.chkGW_SD_TEST.AutoSize = true;
            this.chkGW_SD_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGW_SD_TEST.Location = new System.Drawing.Point(308, 42);
            this.chkGW_SD_TEST.Name = "chkGW_SD_TEST";
            this.chkGW_SD_TEST.Size = new System.Drawing.Size(65, 17);
            this.chkGW_SD_TEST.TabIndex = 7;
            this.chkGW_SD_TEST.Text = "SD card";
            this.chkGW_SD_TEST.UseVisualStyleBackColor = true;
            // 
            // chkGW_ALARMWAKE_TEST
            // 
            this.chkGW_ALARMWAKE_TEST.AutoSize = true;
            this.chkGW_ALARMWAKE_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGW_ALARMWAKE_TEST.Location = new System.Drawing.Point(308, 134);
            this.chkGW_ALARMWAKE_TEST.Name = "chkGW_ALARMWAKE_TEST";
            this.chkGW_ALARMWAKE_TEST.Size = new System.Drawing.Size(131, 17);
            this.chkGW_ALARMWAKE_TEST.TabIndex = 6;
            this.chkGW_ALARMWAKE_TEST.Text = "alarm wake from sleep";
            this.chkGW_ALARMWAKE_TEST.UseVisualStyleBackColor = true;
            // 
            // btnGW_TEMP_TEST
            // 
            this.btnGW_TEMP_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGW_TEMP_TEST.Location = new System.Drawing.Point(195, 59);
            this.btnGW_TEMP_TEST.Name = "btnGW_TEMP_TEST";
            this.btnGW_TEMP_TEST.Size = new System.Drawing.Size(36, 23);
            this.btnGW_TEMP_TEST.TabIndex = 5;
            this.btnGW_TEMP_TEST.Text = "Test";
            this.btnGW_TEMP_TEST.UseVisualStyleBackColor = true;
            this.btnGW_TEMP_TEST.Click += new System.EventHandler(this.btnGW_TEMP_TEST_Click);
            // 
            // chkGW_CLOCK_TEST
            // 
            this.chkGW_CLOCK_TEST.AutoSize = true;
            this.chkGW_CLOCK_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGW_CLOCK_TEST.Location = new System.Drawing.Point(308, 19);
            this.chkGW_CLOCK_TEST.Name = "chkGW_CLOCK_TEST";
            this.chkGW_CLOCK_TEST.Size = new System.Drawing.Size(52, 17);
            this.chkGW_CLOCK_TEST.TabIndex = 4;
            this.chkGW_CLOCK_TEST.Text = "clock";
            this.chkGW_CLOCK_TEST.UseVisualStyleBackColor = true;
            // 
            // chkGW_TEMP_TEST
            // 
            this.chkGW_TEMP_TEST.AutoSize = true;
            this.chkGW_TEMP_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGW_TEMP_TEST.Location = new System.Drawing.Point(6, 65);
            this.chkGW_TEMP_TEST.Name = "chkGW_TEMP_TEST";
            this.chkGW_TEMP_TEST.Size = new System.Drawing.Size(152, 17);
            this.chkGW_TEMP_TEST.TabIndex = 3;
            this.chkGW_TEMP_TEST.Text = "Reasonable Temperature: ";
            this.chkGW_TEMP_TEST.UseVisualStyleBackColor = true;
            // 
            // btnGW_LED_TEST
            // 
            this.btnGW_LED_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGW_LED_TEST.Location = new System.Drawing.Point(195, 36);
            this.btnGW_LED_TEST.Name = "btnGW_LED_TEST";
            this.btnGW_LED_TEST.Size = new System.Drawing.Size(36, 23);
            this.btnGW_LED_TEST.TabIndex = 2;
            this.btnGW_LED_TEST.Text = "Test";
            this.btnGW_LED_TEST.UseVisualStyleBackColor = true;
            this.btnGW_LED_TEST.Click += new System.EventHandler(this.btnGW_LED_TEST_Click);
            // 
            // chkGW_LED_TEST
            // 
            this.chkGW_LED_TEST.AutoSize = true;
            this.chkGW_LED_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGW_LED_TEST.Location = new System.Drawing.Point(6, 42);
            this.chkGW_LED_TEST.Name = "chkGW_LED_TEST";
            this.chkGW_LED_TEST.Size = new System.Drawing.Size(135, 17);
            this.chkGW_LED_TEST.TabIndex = 1;
            this.chkGW_LED_TEST.Text = "RX, TX, && Status LEDs";
            this.chkGW_LED_TEST.UseVisualStyleBackColor = true;
            // 
            // chkGW_CHARGE_TEST
            // 
            this.chkGW_CHARGE_TEST.AutoSize = true;
            this.chkGW_CHARGE_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGW_CHARGE_TEST.Location = new System.Drawing.Point(6, 19);
            this.chkGW_CHARGE_TEST.Name = "chkGW_CHARGE_TEST";
            this.chkGW_CHARGE_TEST.Size = new System.Drawing.Size(252, 17);
            this.chkGW_CHARGE_TEST.TabIndex = 0;
            this.chkGW_CHARGE_TEST.Text = "Device Charges Using External Power (8+ VDC)";
            this.chkGW_CHARGE_TEST.UseVisualStyleBackColor = true;
            // 
            // grpNODE_TEST
            // 
            this.grpNODE_TEST.Controls.Add(this.btnNODE_SLEEP_TEST);
            this.grpNODE_TEST.Controls.Add(this.chkNODE_SLEEP_TEST);
            this.grpNODE_TEST.Controls.Add(this.btnNODE_BATTV_TEST);
            this.grpNODE_TEST.Controls.Add(this.btnNODE_AUTOTEST);
            this.grpNODE_TEST.Controls.Add(this.chkNODE_LORA_TEST);
            this.grpNODE_TEST.Controls.Add(this.chkNODE_SOLAR_TEST);
            this.grpNODE_TEST.Controls.Add(this.chkNODE_SDI_TEST);
            this.grpNODE_TEST.Controls.Add(this.chkNODE_BATTV_TEST);
            this.grpNODE_TEST.Controls.Add(this.chkNODE_FLASH_TEST);
            this.grpNODE_TEST.Controls.Add(this.chkNODE_ALARMWAKE_TEST);
            this.grpNODE_TEST.Controls.Add(this.btnNODE_TEMP_TEST);
            this.grpNODE_TEST.Controls.Add(this.chkNODE_TEMP_TEST);
            this.grpNODE_TEST.Controls.Add(this.chkNODE_CLOCK_TEST);
            this.grpNODE_TEST.Controls.Add(this.btnNODE_LED_TEST);
            this.grpNODE_TEST.Controls.Add(this.chkNODE_LED_TEST);
            this.grpNODE_TEST.Controls.Add(this.chkNODE_CHARGE_TEST);
            this.grpNODE_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpNODE_TEST.Location = new System.Drawing.Point(266, 9);
            this.grpNODE_TEST.Name = "grpNODE_TEST";
            this.grpNODE_TEST.Size = new System.Drawing.Size(480, 228);
            this.grpNODE_TEST.TabIndex = 20;
            this.grpNODE_TEST.TabStop = false;
            this.grpNODE_TEST.Text = "Node Preliminary Test";
            this.grpNODE_TEST.Visible = false;
            // 
            // btnNODE_SLEEP_TEST
            // 
            this.btnNODE_SLEEP_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNODE_SLEEP_TEST.Location = new System.Drawing.Point(195, 105);
            this.btnNODE_SLEEP_TEST.Name = "btnNODE_SLEEP_TEST";
            this.btnNODE_SLEEP_TEST.Size = new System.Drawing.Size(36, 23);
            this.btnNODE_SLEEP_TEST.TabIndex = 16;
            this.btnNODE_SLEEP_TEST.Text = "Test";
            this.btnNODE_SLEEP_TEST.UseVisualStyleBackColor = true;
            this.btnNODE_SLEEP_TEST.Click += new System.EventHandler(this.btnNODE_SLEEP_TEST_Click);
            // 
            // chkNODE_SLEEP_TEST
            // 
            this.chkNODE_SLEEP_TEST.AutoSize = true;
            this.chkNODE_SLEEP_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNODE_SLEEP_TEST.Location = new System.Drawing.Point(6, 111);
            this.chkNODE_SLEEP_TEST.Name = "chkNODE_SLEEP_TEST";
            this.chkNODE_SLEEP_TEST.Size = new System.Drawing.Size(90, 17);
            this.chkNODE_SLEEP_TEST.TabIndex = 15;
            this.chkNODE_SLEEP_TEST.Text = "Sleep Current";
            this.chkNODE_SLEEP_TEST.UseVisualStyleBackColor = true;
            // 
            // btnNODE_BATTV_TEST
            // 
            this.btnNODE_BATTV_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNODE_BATTV_TEST.Location = new System.Drawing.Point(195, 82);
            this.btnNODE_BATTV_TEST.Name = "btnNODE_BATTV_TEST";
            this.btnNODE_BATTV_TEST.Size = new System.Drawing.Size(36, 23);
            this.btnNODE_BATTV_TEST.TabIndex = 14;
            this.btnNODE_BATTV_TEST.Text = "Test";
            this.btnNODE_BATTV_TEST.UseVisualStyleBackColor = true;
            this.btnNODE_BATTV_TEST.Click += new System.EventHandler(this.btnNODE_BATTV_TEST_Click);
            // 
            // btnNODE_AUTOTEST
            // 
            this.btnNODE_AUTOTEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNODE_AUTOTEST.Location = new System.Drawing.Point(325, 157);
            this.btnNODE_AUTOTEST.Name = "btnNODE_AUTOTEST";
            this.btnNODE_AUTOTEST.Size = new System.Drawing.Size(36, 23);
            this.btnNODE_AUTOTEST.TabIndex = 13;
            this.btnNODE_AUTOTEST.Text = "Test";
            this.btnNODE_AUTOTEST.UseVisualStyleBackColor = true;
            this.btnNODE_AUTOTEST.Click += new System.EventHandler(this.btnNODE_AUTOTEST_Click);
            // 
            // chkNODE_LORA_TEST
            // 
            this.chkNODE_LORA_TEST.AutoSize = true;
            this.chkNODE_LORA_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNODE_LORA_TEST.Location = new System.Drawing.Point(308, 111);
            this.chkNODE_LORA_TEST.Name = "chkNODE_LORA_TEST";
            this.chkNODE_LORA_TEST.Size = new System.Drawing.Size(78, 17);
            this.chkNODE_LORA_TEST.TabIndex = 12;
            this.chkNODE_LORA_TEST.Text = "LoRa radio";
            this.chkNODE_LORA_TEST.UseVisualStyleBackColor = true;
            // 
            // chkNODE_SOLAR_TEST
            // 
            this.chkNODE_SOLAR_TEST.AutoSize = true;
            this.chkNODE_SOLAR_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNODE_SOLAR_TEST.Location = new System.Drawing.Point(308, 65);
            this.chkNODE_SOLAR_TEST.Name = "chkNODE_SOLAR_TEST";
            this.chkNODE_SOLAR_TEST.Size = new System.Drawing.Size(84, 17);
            this.chkNODE_SOLAR_TEST.TabIndex = 11;
            this.chkNODE_SOLAR_TEST.Text = "solar current";
            this.chkNODE_SOLAR_TEST.UseVisualStyleBackColor = true;
            // 
            // chkNODE_SDI_TEST
            // 
            this.chkNODE_SDI_TEST.AutoSize = true;
            this.chkNODE_SDI_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNODE_SDI_TEST.Location = new System.Drawing.Point(308, 88);
            this.chkNODE_SDI_TEST.Name = "chkNODE_SDI_TEST";
            this.chkNODE_SDI_TEST.Size = new System.Drawing.Size(80, 17);
            this.chkNODE_SDI_TEST.TabIndex = 9;
            this.chkNODE_SDI_TEST.Text = "SDI-12 port";
            this.chkNODE_SDI_TEST.UseVisualStyleBackColor = true;
            // 
            // chkNODE_BATTV_TEST
            // 
            this.chkNODE_BATTV_TEST.AutoSize = true;
            this.chkNODE_BATTV_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNODE_BATTV_TEST.Location = new System.Drawing.Point(6, 88);
            this.chkNODE_BATTV_TEST.Name = "chkNODE_BATTV_TEST";
            this.chkNODE_BATTV_TEST.Size = new System.Drawing.Size(101, 17);
            this.chkNODE_BATTV_TEST.TabIndex = 8;
            this.chkNODE_BATTV_TEST.Text = "Battery Voltage:";
            this.chkNODE_BATTV_TEST.UseVisualStyleBackColor = true;
            // 
            // chkNODE_FLASH_TEST
            // 
            this.chkNODE_FLASH_TEST.AutoSize = true;
            this.chkNODE_FLASH_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNODE_FLASH_TEST.Location = new System.Drawing.Point(308, 42);
            this.chkNODE_FLASH_TEST.Name = "chkNODE_FLASH_TEST";
            this.chkNODE_FLASH_TEST.Size = new System.Drawing.Size(48, 17);
            this.chkNODE_FLASH_TEST.TabIndex = 7;
            this.chkNODE_FLASH_TEST.Text = "flash";
            this.chkNODE_FLASH_TEST.UseVisualStyleBackColor = true;
            // 
            // chkNODE_ALARMWAKE_TEST
            // 
            this.chkNODE_ALARMWAKE_TEST.AutoSize = true;
            this.chkNODE_ALARMWAKE_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNODE_ALARMWAKE_TEST.Location = new System.Drawing.Point(308, 134);
            this.chkNODE_ALARMWAKE_TEST.Name = "chkNODE_ALARMWAKE_TEST";
            this.chkNODE_ALARMWAKE_TEST.Size = new System.Drawing.Size(131, 17);
            this.chkNODE_ALARMWAKE_TEST.TabIndex = 6;
            this.chkNODE_ALARMWAKE_TEST.Text = "alarm wake from sleep";
            this.chkNODE_ALARMWAKE_TEST.UseVisualStyleBackColor = true;
            // 
            // btnNODE_TEMP_TEST
            // 
            this.btnNODE_TEMP_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNODE_TEMP_TEST.Location = new System.Drawing.Point(195, 59);
            this.btnNODE_TEMP_TEST.Name = "btnNODE_TEMP_TEST";
            this.btnNODE_TEMP_TEST.Size = new System.Drawing.Size(36, 23);
            this.btnNODE_TEMP_TEST.TabIndex = 5;
            this.btnNODE_TEMP_TEST.Text = "Test";
            this.btnNODE_TEMP_TEST.UseVisualStyleBackColor = true;
            this.btnNODE_TEMP_TEST.Click += new System.EventHandler(this.btnNODE_TEMP_TEST_Click);
            // 
            // chkNODE_TEMP_TEST
            // 
            this.chkNODE_TEMP_TEST.AutoSize = true;
            this.chkNODE_TEMP_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNODE_TEMP_TEST.Location = new System.Drawing.Point(6, 65);
            this.chkNODE_TEMP_TEST.Name = "chkNODE_TEMP_TEST";
            this.chkNODE_TEMP_TEST.Size = new System.Drawing.Size(152, 17);
            this.chkNODE_TEMP_TEST.TabIndex = 4;
            this.chkNODE_TEMP_TEST.Text = "Reasonable Temperature: ";
            this.chkNODE_TEMP_TEST.UseVisualStyleBackColor = true;
            // 
            // chkNODE_CLOCK_TEST
            // 
            this.chkNODE_CLOCK_TEST.AutoSize = true;
            this.chkNODE_CLOCK_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNODE_CLOCK_TEST.Location = new System.Drawing.Point(308, 19);
            this.chkNODE_CLOCK_TEST.Name = "chkNODE_CLOCK_TEST";
            this.chkNODE_CLOCK_TEST.Size = new System.Drawing.Size(52, 17);
            this.chkNODE_CLOCK_TEST.TabIndex = 3;
            this.chkNODE_CLOCK_TEST.Text = "clock";
            this.chkNODE_CLOCK_TEST.UseVisualStyleBackColor = true;
            // 
            // btnNODE_LED_TEST
            // 
            this.btnNODE_LED_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNODE_LED_TEST.Location = new System.Drawing.Point(195, 36);
            this.btnNODE_LED_TEST.Name = "btnNODE_LED_TEST";
            this.btnNODE_LED_TEST.Size = new System.Drawing.Size(36, 23);
            this.btnNODE_LED_TEST.TabIndex = 2;
            this.btnNODE_LED_TEST.Text = "Test";
            this.btnNODE_LED_TEST.UseVisualStyleBackColor = true;
            this.btnNODE_LED_TEST.Click += new System.EventHandler(this.btnNODE_LED_TEST_Click);
            // 
            // chkNODE_LED_TEST
            // 
            this.chkNODE_LED_TEST.AutoSize = true;
            this.chkNODE_LED_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNODE_LED_TEST.Location = new System.Drawing.Point(6, 42);
            this.chkNODE_LED_TEST.Name = "chkNODE_LED_TEST";
            this.chkNODE_LED_TEST.Size = new System.Drawing.Size(135, 17);
            this.chkNODE_LED_TEST.TabIndex = 1;
            this.chkNODE_LED_TEST.Text = "RX, TX, && Status LEDs";
            this.chkNODE_LED_TEST.UseVisualStyleBackColor = true;
            // 
            // chkNODE_CHARGE_TEST
            // 
            this.chkNODE_CHARGE_TEST.AutoSize = true;
            this.chkNODE_CHARGE_TEST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNODE_CHARGE_TEST.Location = new System.Drawing.Point(6, 19);
            this.chkNODE_CHARGE_TEST.Name = "chkNODE_CHARGE_TEST";
            this.chkNODE_CHARGE_TEST.Size = new System.Drawing.Size(252, 17);
            this.chkNODE_CHARGE_TEST.TabIndex = 0;
            this.chkNODE_CHARGE_TEST.Text = "Device Charges Using External Power (8+ VDC)";
            this.chkNODE_CHARGE_TEST.UseVisualStyleBackColor = true;
            // 
            // tabTERMINAL
            // 
            this.tabTERMINAL.Controls.Add(this.chkTIME);
            this.tabTERMINAL.Controls.Add(this.chkADDINPUT);
            this.tabTERMINAL.Controls.Add(this.lblDATAFORMAT_TAG);
            this.tabTERMINAL.Controls.Add(this.cmbDATA_FORMAT);
            this.tabTERMINAL.Controls.Add(this.lblLINE_TERM_TAG);
            this.tabTERMINAL.Controls.Add(this.txtLINE_TERM);
            this.tabTERMINAL.Controls.Add(this.rtxtTerminal);
            this.tabTERMINAL.Location = new System.Drawing.Point(4, 22);
            this.tabTERMINAL.Name = "tabTERMINAL";
            this.tabTERMINAL.Padding = new System.Windows.Forms.Padding(3);
            this.tabTERMINAL.Size = new System.Drawing.Size(752, 484);
            this.tabTERMINAL.TabIndex = 1;
            this.tabTERMINAL.Text = "Terminal";
            this.tabTERMINAL.UseVisualStyleBackColor = true;
            // 
            // chkTIME
            // 
            this.chkTIME.AutoSize = true;
            this.chkTIME.Checked = true;
            this.chkTIME.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTIME.Location = new System.Drawing.Point(502, 463);
            this.chkTIME.Name = "chkTIME";
            this.chkTIME.Size = new System.Drawing.Size(71, 17);
            this.chkTIME.TabIndex = 9;
            this.chkTIME.Text = "Add Time";
            this.chkTIME.UseVisualStyleBackColor = true;
            this.chkTIME.CheckedChanged += new System.EventHandler(this.chkTIME_CheckedChanged);
            // 
            // chkADDINPUT
            // 
            this.chkADDINPUT.AutoSize = true;
            this.chkADDINPUT.Location = new System.Drawing.Point(424, 463);
            this.chkADDINPUT.Name = "chkADDINPUT";
            this.chkADDINPUT.Size = new System.Drawing.Size(72, 17);
            this.chkADDINPUT.TabIndex = 8;
            this.chkADDINPUT.Text = "Add Input";
            this.chkADDINPUT.UseVisualStyleBackColor = true;
            // 
            // lblDATAFORMAT_TAG
            // 
            this.lblDATAFORMAT_TAG.AutoSize = true;
            this.lblDATAFORMAT_TAG.Location = new System.Drawing.Point(209, 464);
            this.lblDATAFORMAT_TAG.Name = "lblDATAFORMAT_TAG";
            this.lblDATAFORMAT_TAG.Size = new System.Drawing.Size(79, 13);
            this.lblDATAFORMAT_TAG.TabIndex = 7;
            this.lblDATAFORMAT_TAG.Text = "Display Format:";
            // 
            // cmbDATA_FORMAT
            // 
            this.cmbDATA_FORMAT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDATA_FORMAT.FormattingEnabled = true;
            this.cmbDATA_FORMAT.Items.AddRange(new object[] {
            "ASCII",
            "hexadecimal",
            "decimal",
            "octal",
            "binary"});
            this.cmbDATA_FORMAT.Location = new System.Drawing.Point(294, 460);
            this.cmbDATA_FORMAT.Name = "cmbDATA_FORMAT";
            this.cmbDATA_FORMAT.Size = new System.Drawing.Size(121, 21);
            this.cmbDATA_FORMAT.TabIndex = 6;
            // 
            // lblLINE_TERM_TAG
            // 
            this.lblLINE_TERM_TAG.AutoSize = true;
            this.lblLINE_TERM_TAG.Location = new System.Drawing.Point(6, 464);
            this.lblLINE_TERM_TAG.Name = "lblLINE_TERM_TAG";
            this.lblLINE_TERM_TAG.Size = new System.Drawing.Size(88, 13);
            this.lblLINE_TERM_TAG.TabIndex = 4;
            this.lblLINE_TERM_TAG.Text = "Line Termination:";
            // 
            // txtLINE_TERM
            // 
            this.txtLINE_TERM.Location = new System.Drawing.Point(100, 461);
            this.txtLINE_TERM.Name = "txtLINE_TERM";
            this.txtLINE_TERM.Size = new System.Drawing.Size(100, 20);
            this.txtLINE_TERM.TabIndex = 3;
            this.txtLINE_TERM.TextChanged += new System.EventHandler(this.txtLINE_TERM_TextChanged);
            this.txtLINE_TERM.Leave += new System.EventHandler(this.txtLINE_TERM_Leave);
            // 
            // rtxtTerminal
            // 
            this.rtxtTerminal.AcceptsTab = true;
            this.rtxtTerminal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(40)))), ((int)(((byte)(9)))));
            this.rtxtTerminal.Font = new System.Drawing.Font("Lucida Console", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtxtTerminal.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.rtxtTerminal.Location = new System.Drawing.Point(6, 6);
            this.rtxtTerminal.Name = "rtxtTerminal";
            this.rtxtTerminal.ReadOnly = true;
            this.rtxtTerminal.Size = new System.Drawing.Size(740, 448);
            this.rtxtTerminal.TabIndex = 2;
            this.rtxtTerminal.Text = "\n";
            this.rtxtTerminal.SelectionChanged += new System.EventHandler(this.rtxtTerminal_SelectionChanged);
            this.rtxtTerminal.VScroll += new System.EventHandler(this.rtxtTerminal_VScroll);
            this.rtxtTerminal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtxtTerminal_KeyDown);
            this.rtxtTerminal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rtxtTerminal_KeyPress);
            this.rtxtTerminal.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rtxtTerminal_KeyUp);
            this.rtxtTerminal.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtxtTerminal_MouseDown);
            this.rtxtTerminal.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rtxtTerminal_MouseMove);
            this.rtxtTerminal.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rtxtTerminal_MouseUp);
            // 
            // tabFIRMWARE
            // 
            this.tabFIRMWARE.Controls.Add(this.grpREADFW);
            this.tabFIRMWARE.Controls.Add(this.grpUPDATEFW);
            this.tabFIRMWARE.Location = new System.Drawing.Point(4, 22);
            this.tabFIRMWARE.Name = "tabFIRMWARE";
            this.tabFIRMWARE.Padding = new System.Windows.Forms.Padding(3);
            this.tabFIRMWARE.Size = new System.Drawing.Size(752, 484);
            this.tabFIRMWARE.TabIndex = 2;
            this.tabFIRMWARE.Text = "Firmware";
            this.tabFIRMWARE.UseVisualStyleBackColor = true;
            // 
            // grpREADFW
            // 
            this.grpREADFW.Controls.Add(this.label2);
            this.grpREADFW.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpREADFW.Location = new System.Drawing.Point(6, 257);
            this.grpREADFW.Name = "grpREADFW";
            this.grpREADFW.Size = new System.Drawing.Size(740, 211);
            this.grpREADFW.TabIndex = 5;
            this.grpREADFW.TabStop = false;
            this.grpREADFW.Text = "Get Device Firmware && Details";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(155, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "Not yet implemented...";
            // 
            // grpUPDATEFW
            // 
            this.grpUPDATEFW.Controls.Add(this.btnUPDATE_FW);
            this.grpUPDATEFW.Controls.Add(this.grpCONNECTION);
            this.grpUPDATEFW.Controls.Add(this.grpFW_FILE);
            this.grpUPDATEFW.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpUPDATEFW.Location = new System.Drawing.Point(6, 16);
            this.grpUPDATEFW.Name = "grpUPDATEFW";
            this.grpUPDATEFW.Size = new System.Drawing.Size(740, 200);
            this.grpUPDATEFW.TabIndex = 4;
            this.grpUPDATEFW.TabStop = false;
            this.grpUPDATEFW.Text = "Update Device Firmware";
            // 
            // btnUPDATE_FW
            // 
            this.btnUPDATE_FW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUPDATE_FW.Location = new System.Drawing.Point(189, 122);
            this.btnUPDATE_FW.Name = "btnUPDATE_FW";
            this.btnUPDATE_FW.Size = new System.Drawing.Size(75, 49);
            this.btnUPDATE_FW.TabIndex = 6;
            this.btnUPDATE_FW.Text = "Update Firmware";
            this.btnUPDATE_FW.UseVisualStyleBackColor = true;
            this.btnUPDATE_FW.Click += new System.EventHandler(this.btnUPDATE_FW_Click);
            // 
            // grpCONNECTION
            // 
            this.grpCONNECTION.Controls.Add(this.lblCONN_NOTE);
            this.grpCONNECTION.Controls.Add(this.lblCONNECTION);
            this.grpCONNECTION.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpCONNECTION.Location = new System.Drawing.Point(6, 102);
            this.grpCONNECTION.Name = "grpCONNECTION";
            this.grpCONNECTION.Size = new System.Drawing.Size(167, 82);
            this.grpCONNECTION.TabIndex = 5;
            this.grpCONNECTION.TabStop = false;
            this.grpCONNECTION.Text = "Connection";
            // 
            // lblCONN_NOTE
            // 
            this.lblCONN_NOTE.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCONN_NOTE.Location = new System.Drawing.Point(6, 42);
            this.lblCONN_NOTE.Name = "lblCONN_NOTE";
            this.lblCONN_NOTE.Size = new System.Drawing.Size(155, 37);
            this.lblCONN_NOTE.TabIndex = 1;
            this.lblCONN_NOTE.Text = "Select connection using \'Connections\' menu above.";
            // 
            // lblCONNECTION
            // 
            this.lblCONNECTION.AutoSize = true;
            this.lblCONNECTION.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCONNECTION.ForeColor = System.Drawing.Color.Red;
            this.lblCONNECTION.Location = new System.Drawing.Point(6, 20);
            this.lblCONNECTION.Name = "lblCONNECTION";
            this.lblCONNECTION.Size = new System.Drawing.Size(56, 15);
            this.lblCONNECTION.TabIndex = 0;
            this.lblCONNECTION.Text = "<NONE>";
            // 
            // grpFW_FILE
            // 
            this.grpFW_FILE.Controls.Add(this.lblFW_FILE);
            this.grpFW_FILE.Controls.Add(this.btnFW_FILE);
            this.grpFW_FILE.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpFW_FILE.Location = new System.Drawing.Point(6, 23);
            this.grpFW_FILE.Name = "grpFW_FILE";
            this.grpFW_FILE.Size = new System.Drawing.Size(728, 71);
            this.grpFW_FILE.TabIndex = 4;
            this.grpFW_FILE.TabStop = false;
            this.grpFW_FILE.Text = "Firmware File";
            // 
            // lblFW_FILE
            // 
            this.lblFW_FILE.AutoSize = true;
            this.lblFW_FILE.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFW_FILE.ForeColor = System.Drawing.Color.Red;
            this.lblFW_FILE.Location = new System.Drawing.Point(6, 20);
            this.lblFW_FILE.Name = "lblFW_FILE";
            this.lblFW_FILE.Size = new System.Drawing.Size(56, 15);
            this.lblFW_FILE.TabIndex = 3;
            this.lblFW_FILE.Text = "<NONE>";
            // 
            // btnFW_FILE
            // 
            this.btnFW_FILE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFW_FILE.Location = new System.Drawing.Point(9, 42);
            this.btnFW_FILE.Name = "btnFW_FILE";
            this.btnFW_FILE.Size = new System.Drawing.Size(54, 23);
            this.btnFW_FILE.TabIndex = 1;
            this.btnFW_FILE.Text = "Select";
            this.btnFW_FILE.UseVisualStyleBackColor = true;
            this.btnFW_FILE.Click += new System.EventHandler(this.btnFW_FILE_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stsLblDEVICE_PROGRESS,
            this.prgBarDEVICE_PROGRESS});
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // stsLblDEVICE_PROGRESS
            // 
            this.stsLblDEVICE_PROGRESS.Name = "stsLblDEVICE_PROGRESS";
            this.stsLblDEVICE_PROGRESS.Size = new System.Drawing.Size(96, 17);
            this.stsLblDEVICE_PROGRESS.Text = "Device Progress: ";
            this.stsLblDEVICE_PROGRESS.Visible = false;
            // 
            // prgBarDEVICE_PROGRESS
            // 
            this.prgBarDEVICE_PROGRESS.Name = "prgBarDEVICE_PROGRESS";
            this.prgBarDEVICE_PROGRESS.Size = new System.Drawing.Size(100, 16);
            this.prgBarDEVICE_PROGRESS.Visible = false;
            // 
            // tmrTERMINAL
            // 
            this.tmrTERMINAL.Interval = 123;
            this.tmrTERMINAL.Tick += new System.EventHandler(this.tmrTERMINAL_Tick);
            // 
            // btnRESUME
            // 
            this.btnRESUME.Location = new System.Drawing.Point(697, 1);
            this.btnRESUME.Name = "btnRESUME";
            this.btnRESUME.Size = new System.Drawing.Size(75, 23);
            this.btnRESUME.TabIndex = 6;
            this.btnRESUME.Text = "Resume";
            this.btnRESUME.UseVisualStyleBackColor = true;
            this.btnRESUME.Visible = false;
            this.btnRESUME.Click += new System.EventHandler(this.btnRESUME_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.btnRESUME);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabsControl);
            this.Controls.Add(this.mnuMAIN);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MainMenuStrip = this.mnuMAIN;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Node & Gateway Utility";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
            this.mnuMAIN.ResumeLayout(false);
            this.mnuMAIN.PerformLayout();
            this.tabsControl.ResumeLayout(false);
            this.tabMAIN.ResumeLayout(false);
            this.tabMAIN.PerformLayout();
            this.tabFACTORY.ResumeLayout(false);
            this.tabFACTORY.PerformLayout();
            this.grpRADIOOPTS.ResumeLayout(false);
            this.grpRADIOOPTS.PerformLayout();
            this.grpCELLMODEM.ResumeLayout(false);
            this.grpCELLMODEM.PerformLayout();
            this.grpLORA.ResumeLayout(false);
            this.grpLORA.PerformLayout();
            this.grpGW_TEST.ResumeLayout(false);
            this.grpGW_TEST.PerformLayout();
            this.grpNODE_TEST.ResumeLayout(false);
            this.grpNODE_TEST.PerformLayout();
            this.tabTERMINAL.ResumeLayout(false);
            this.tabTERMINAL.PerformLayout();
            this.tabFIRMWARE.ResumeLayout(false);
            this.grpREADFW.ResumeLayout(false);
            this.grpREADFW.PerformLayout();
            this.grpUPDATEFW.ResumeLayout(false);
            this.grpCONNECTION.ResumeLayout(false);
            this.grpCONNECTION.PerformLayout();
            this.grpFW_FILE.ResumeLayout(false);
            this.grpFW_FILE.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.MenuStrip mnuMAIN;
        private System.Windows.Forms.ToolStripMenuItem mnuItmOPTIONS;
        private System.Windows.Forms.TabControl tabsControl;
        private System.Windows.Forms.TabPage tabFACTORY;
        private System.Windows.Forms.TabPage tabTERMINAL;
        private System.Windows.Forms.RichTextBox rtxtTerminal;
        private System.Windows.Forms.ToolStripMenuItem mnuItmEXIT;
        private System.Windows.Forms.ToolStripMenuItem mnuItmCONNECTIONS;
        private System.Windows.Forms.ToolStripMenuItem mnuItmSCAN_NOW;
        private System.Windows.Forms.ToolStripMenuItem mnuItmNO_CONNECTIONS;
        private System.Windows.Forms.ToolStripSeparator mnuItmDEVICES_SEPARATOR;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel stsLblDEVICE_PROGRESS;
        private System.Windows.Forms.ToolStripProgressBar prgBarDEVICE_PROGRESS;
        private System.Windows.Forms.Label lblMODEL;
        private System.Windows.Forms.Label lblMODELTAG;
        private System.Windows.Forms.Label lblSERNUM;
        private System.Windows.Forms.TextBox txtSERNUM;
        private System.Windows.Forms.Button btnWRITE;
        private System.Windows.Forms.CheckBox chkMFGDATE;
        private System.Windows.Forms.Label lblFACTORYINFOTAG;
        private System.Windows.Forms.Label lblFLAVOR;
        private System.Windows.Forms.Label lblFLAVORTAG;
        private System.Windows.Forms.Label lblFW;
        private System.Windows.Forms.Label lblFWTAG;
        private System.Windows.Forms.GroupBox grpRADIOOPTS;
        private System.Windows.Forms.GroupBox grpCELLMODEM;
        private System.Windows.Forms.RadioButton rdoSIM5320J;
        private System.Windows.Forms.RadioButton rdoSIM5320E;
        private System.Windows.Forms.RadioButton rdoSIM5320A;
        private System.Windows.Forms.RadioButton rdoNONE;
        private System.Windows.Forms.GroupBox grpLORA;
        private System.Windows.Forms.RadioButton rdo470MHZ;
        private System.Windows.Forms.RadioButton rdo433MHZ;
        private System.Windows.Forms.RadioButton rdo868MHZ;
        private System.Windows.Forms.RadioButton rdo915MHZ;
        private System.Windows.Forms.Label lblRADIOCODE;
        private System.Windows.Forms.Label lblRADIOCODETAG;
        private System.Windows.Forms.TextBox txtHW;
        private System.Windows.Forms.Label lblHWTAG;
        private System.Windows.Forms.Label lblMFGDATE;
        private System.Windows.Forms.Label lblMFGDATETAG;
        private System.Windows.Forms.Button btnREAD;
        private System.Windows.Forms.Button btnDISCONNECT;
        private System.Windows.Forms.GroupBox grpGW_TEST;
        private System.Windows.Forms.CheckBox chkGW_CHARGE_TEST;
        private System.Windows.Forms.GroupBox grpNODE_TEST;
        private System.Windows.Forms.CheckBox chkNODE_CHARGE_TEST;
        private System.Windows.Forms.Button btnGW_LED_TEST;
        private System.Windows.Forms.CheckBox chkGW_LED_TEST;
        private System.Windows.Forms.Button btnNODE_LED_TEST;
        private System.Windows.Forms.CheckBox chkNODE_LED_TEST;
        private System.Windows.Forms.CheckBox chkGW_SD_TEST;
        private System.Windows.Forms.CheckBox chkGW_ALARMWAKE_TEST;
        private System.Windows.Forms.Button btnGW_TEMP_TEST;
        private System.Windows.Forms.CheckBox chkGW_CLOCK_TEST;
        private System.Windows.Forms.CheckBox chkGW_TEMP_TEST;
        private System.Windows.Forms.CheckBox chkNODE_FLASH_TEST;
        private System.Windows.Forms.CheckBox chkNODE_ALARMWAKE_TEST;
        private System.Windows.Forms.Button btnNODE_TEMP_TEST;
        private System.Windows.Forms.CheckBox chkNODE_TEMP_TEST;
        private System.Windows.Forms.CheckBox chkNODE_CLOCK_TEST;
        private System.Windows.Forms.CheckBox chkGW_BATTV_TEST;
        private System.Windows.Forms.CheckBox chkNODE_SDI_TEST;
        private System.Windows.Forms.CheckBox chkNODE_BATTV_TEST;
        private System.Windows.Forms.CheckBox chkGW_SOLAR_TEST;
        private System.Windows.Forms.CheckBox chkNODE_SOLAR_TEST;
        private System.Windows.Forms.CheckBox chkGW_LORA_TEST;
        private System.Windows.Forms.CheckBox chkNODE_LORA_TEST;
        private System.Windows.Forms.CheckBox chkGW_CELLMODEM_TEST;
        private System.Windows.Forms.Button btnGW_AUTOTEST;
        private System.Windows.Forms.Button btnNODE_AUTOTEST;
        private System.Windows.Forms.Button btnGW_BATTV_TEST;
        private System.Windows.Forms.Button btnNODE_BATTV_TEST;
        private System.Windows.Forms.Button btnGW_SLEEP_TEST;
        private System.Windows.Forms.CheckBox chkGW_SLEEP_TEST;
        private System.Windows.Forms.Button btnNODE_SLEEP_TEST;
        private System.Windows.Forms.CheckBox chkNODE_SLEEP_TEST;
        private System.Windows.Forms.ToolStripMenuItem mnuItmCONNECTED;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuItmSYS_PORTS;
        private System.Windows.Forms.ToolStripMenuItem mnuItmNO_PORTS;
        private System.Windows.Forms.ToolStripMenuItem mnuItmSCANADDEDPORTS;
        private System.Windows.Forms.TabPage tabFIRMWARE;
        private System.Windows.Forms.GroupBox grpEEPROM;
        private System.Windows.Forms.TabPage tabMAIN;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grpUPDATEFW;
        private System.Windows.Forms.GroupBox grpFW_FILE;
        private System.Windows.Forms.Label lblFW_FILE;
        private System.Windows.Forms.Button btnFW_FILE;
        private System.Windows.Forms.GroupBox grpREADFW;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grpCONNECTION;
        private System.Windows.Forms.Label lblCONN_NOTE;
        private System.Windows.Forms.Label lblCONNECTION;
        private System.Windows.Forms.Button btnUPDATE_FW;
        private System.Windows.Forms.ToolStripMenuItem mnuItmSHOW_FIRMWARE;
        private System.Windows.Forms.ToolStripMenuItem mnuItmSHOW_TERMINAL;
        private System.Windows.Forms.Label lblLINE_TERM_TAG;
        private System.Windows.Forms.TextBox txtLINE_TERM;
        private System.Windows.Forms.Label lblDATAFORMAT_TAG;
        private System.Windows.Forms.ComboBox cmbDATA_FORMAT;
        private System.Windows.Forms.CheckBox chkADDINPUT;
        private System.Windows.Forms.Timer tmrTERMINAL;
        private System.Windows.Forms.CheckBox chkTIME;
        private System.Windows.Forms.Button btnRESUME;
        private System.Windows.Forms.ToolStripMenuItem mnuItmDATETIMEFORMAT;
        private System.Windows.Forms.ToolStripMenuItem hHmmss24hourToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hHmmssfff24hourTimeWithMillisecondsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hhmmssTt12HourWithAMPMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hhmmssfff12hourTimeWithMillisecondsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inputNewFormatToolStripMenuItem;
    }
}
