namespace NodeGatewayUtil
{
    partial class PortManager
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
            this.lblPORTNAME_TAG = new System.Windows.Forms.Label();
            this.lblPORTNAME = new System.Windows.Forms.Label();
            this.lblBAUD_TAG = new System.Windows.Forms.Label();
            this.cmbBAUD = new System.Windows.Forms.ComboBox();
            this.lblPARITY_TAG = new System.Windows.Forms.Label();
            this.cmbPARITY = new System.Windows.Forms.ComboBox();
            this.lblDATABITS_TAG = new System.Windows.Forms.Label();
            this.cmbDATABITS = new System.Windows.Forms.ComboBox();
            this.lblSTOPBITS_TAG = new System.Windows.Forms.Label();
            this.cmbSTOPBITS = new System.Windows.Forms.ComboBox();
            this.btnOPEN = new System.Windows.Forms.Button();
            this.btnCLOSE = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPORTNAME_TAG
            // 
            this.lblPORTNAME_TAG.AutoSize = true;
            this.lblPORTNAME_TAG.Location = new System.Drawing.Point(12, 15);
            this.lblPORTNAME_TAG.Name = "lblPORTNAME_TAG";
            this.lblPORTNAME_TAG.Size = new System.Drawing.Size(29, 13);
            this.lblPORTNAME_TAG.TabIndex = 0;
            this.lblPORTNAME_TAG.Text = "Port:";
            // 
            // lblPORTNAME
            // 
            this.lblPORTNAME.AutoSize = true;
            this.lblPORTNAME.Location = new System.Drawing.Point(90, 15);
            this.lblPORTNAME.Name = "lblPORTNAME";
            this.lblPORTNAME.Size = new System.Drawing.Size(40, 13);
            this.lblPORTNAME.TabIndex = 1;
            this.lblPORTNAME.Text = "<NONE>";
            // 
            // lblBAUD_TAG
            // 
            this.lblBAUD_TAG.AutoSize = true;
            this.lblBAUD_TAG.Location = new System.Drawing.Point(12, 43);
            this.lblBAUD_TAG.Name = "lblBAUD_TAG";
            this.lblBAUD_TAG.Size = new System.Drawing.Size(61, 13);
            this.lblBAUD_TAG.TabIndex = 2;
            this.lblBAUD_TAG.Text = "Baud Rate:";
            // 
            // cmbBAUD
            // 
            this.cmbBAUD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBAUD.FormattingEnabled = true;
            this.cmbBAUD.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbBAUD.Location = new System.Drawing.Point(93, 40);
            this.cmbBAUD.Name = "cmbBAUD";
            this.cmbBAUD.Size = new System.Drawing.Size(121, 21);
            this.cmbBAUD.TabIndex = 3;
            // 
            // lblPARITY_TAG
            // 
            this.lblPARITY_TAG.AutoSize = true;
            this.lblPARITY_TAG.Location = new System.Drawing.Point(12, 70);
            this.lblPARITY_TAG.Name = "lblPARITY_TAG";
            this.lblPARITY_TAG.Size = new System.Drawing.Size(36, 13);
            this.lblPARITY_TAG.TabIndex = 4;
            this.lblPARITY_TAG.Text = "Parity:";
            // 
            // cmbPARITY
            // 
            this.cmbPARITY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPARITY.FormattingEnabled = true;
            this.cmbPARITY.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even",
            "Mark",
            "Space"});
            this.cmbPARITY.Location = new System.Drawing.Point(93, 67);
            this.cmbPARITY.Name = "cmbPARITY";
            this.cmbPARITY.Size = new System.Drawing.Size(121, 21);
            this.cmbPARITY.TabIndex = 5;
            // 
            // lblDATABITS_TAG
            // 
            this.lblDATABITS_TAG.AutoSize = true;
            this.lblDATABITS_TAG.Location = new System.Drawing.Point(12, 97);
            this.lblDATABITS_TAG.Name = "lblDATABITS_TAG";
            this.lblDATABITS_TAG.Size = new System.Drawing.Size(53, 13);
            this.lblDATABITS_TAG.TabIndex = 6;
            this.lblDATABITS_TAG.Text = "Data Bits:";
            // 
            // cmbDATABITS
            // 
            this.cmbDATABITS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDATABITS.FormattingEnabled = true;
            this.cmbDATABITS.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8"});
            this.cmbDATABITS.Location = new System.Drawing.Point(93, 94);
            this.cmbDATABITS.Name = "cmbDATABITS";
            this.cmbDATABITS.Size = new System.Drawing.Size(121, 21);
            this.cmbDATABITS.TabIndex = 7;
            // 
            // lblSTOPBITS_TAG
            // 
            this.lblSTOPBITS_TAG.AutoSize = true;
            this.lblSTOPBITS_TAG.Location = new System.Drawing.Point(12, 124);
            this.lblSTOPBITS_TAG.Name = "lblSTOPBITS_TAG";
            this.lblSTOPBITS_TAG.Size = new System.Drawing.Size(52, 13);
            this.lblSTOPBITS_TAG.TabIndex = 8;
            this.lblSTOPBITS_TAG.Text = "Stop Bits:";
            // 
            // cmbSTOPBITS
            // 
            this.cmbSTOPBITS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSTOPBITS.FormattingEnabled = true;
            this.cmbSTOPBITS.Items.AddRange(new object[] {
            "One",
            "OnePointFive",
            "Two"});
            this.cmbSTOPBITS.Location = new System.Drawing.Point(93, 121);
            this.cmbSTOPBITS.Name = "cmbSTOPBITS";
            this.cmbSTOPBITS.Size = new System.Drawing.Size(121, 21);
            this.cmbSTOPBITS.TabIndex = 9;
            // 
            // btnOPEN
            // 
            this.btnOPEN.Location = new System.Drawing.Point(15, 155);
            this.btnOPEN.Name = "btnOPEN";
            this.btnOPEN.Size = new System.Drawing.Size(95, 23);
            this.btnOPEN.TabIndex = 10;
            this.btnOPEN.Text = "Open";
            this.btnOPEN.UseVisualStyleBackColor = true;
            this.btnOPEN.Click += new System.EventHandler(this.btnOPEN_Click);
            // 
            // btnCLOSE
            // 
            this.btnCLOSE.Location = new System.Drawing.Point(119, 155);
            this.btnCLOSE.Name = "btnCLOSE";
            this.btnCLOSE.Size = new System.Drawing.Size(95, 23);
            this.btnCLOSE.TabIndex = 11;
            this.btnCLOSE.Text = "Close";
            this.btnCLOSE.UseVisualStyleBackColor = true;
            this.btnCLOSE.Click += new System.EventHandler(this.btnCLOSE_Click);
            // 
            // PortManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(228, 190);
            this.Controls.Add(this.lblPORTNAME_TAG);
            this.Controls.Add(this.lblPORTNAME);
            this.Controls.Add(this.lblBAUD_TAG);
            this.Controls.Add(this.cmbBAUD);
            this.Controls.Add(this.lblPARITY_TAG);
            this.Controls.Add(this.cmbPARITY);
            this.Controls.Add(this.lblDATABITS_TAG);
            this.Controls.Add(this.cmbDATABITS);
            this.Controls.Add(this.lblSTOPBITS_TAG);
            this.Controls.Add(this.cmbSTOPBITS);
            this.Controls.Add(this.btnOPEN);
            this.Controls.Add(this.btnCLOSE);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PortManager";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Port Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PortManager_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Label lblPORTNAME_TAG;
        private System.Windows.Forms.Label lblPORTNAME;
        private System.Windows.Forms.Label lblBAUD_TAG;
        private System.Windows.Forms.ComboBox cmbBAUD;
        private System.Windows.Forms.Label lblPARITY_TAG;
        private System.Windows.Forms.ComboBox cmbPARITY;
        private System.Windows.Forms.Label lblDATABITS_TAG;
        private System.Windows.Forms.ComboBox cmbDATABITS;
        private System.Windows.Forms.Label lblSTOPBITS_TAG;
        private System.Windows.Forms.ComboBox cmbSTOPBITS;
        private System.Windows.Forms.Button btnOPEN;
        private System.Windows.Forms.Button btnCLOSE;
    }
}
