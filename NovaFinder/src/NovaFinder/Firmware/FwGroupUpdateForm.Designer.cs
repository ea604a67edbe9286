namespace NovaFinder.Firmware
{
    partial class FwGroupUpdateForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOK = new CyteRa.NSolidButton();
            this.btnCancel = new CyteRa.NSolidButton();
            this.deviceListView = new System.Windows.Forms.ListView();
            this.index = new System.Windows.Forms.ColumnHeader();
            this.modelName = new System.Windows.Forms.ColumnHeader();
            this.serialNumber = new System.Windows.Forms.ColumnHeader();
            this.ipAddress = new System.Windows.Forms.ColumnHeader();
            this.firmwareVersion = new System.Windows.Forms.ColumnHeader();
            this.progress = new System.Windows.Forms.ColumnHeader();
            this.nSolidGroupBox1 = new CyteRa.NSolidGroupBox();
            this.nTextBoxSelectFirmwarePath = new CyteRa.NTextBox();
            this.labelFileSelect = new System.Windows.Forms.Label();
            this.btnSelectFirmware = new CyteRa.NSolidButton();
            this.nSolidGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.Enabled = false;
            this.btnOK.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(382, 352);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 35);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Update";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(474, 352);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 35);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // deviceListView
            // 
            this.deviceListView.AllowDrop = true;
            this.deviceListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceListView.BackColor = System.Drawing.Color.White;
            this.deviceListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.deviceListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.index,
            this.modelName,
            this.serialNumber,
            this.ipAddress,
            this.firmwareVersion,
            this.progress});
            this.deviceListView.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceListView.FullRowSelect = true;
            this.deviceListView.GridLines = true;
            this.deviceListView.HideSelection = false;
            this.deviceListView.Location = new System.Drawing.Point(10, 51);
            this.deviceListView.MinimumSize = new System.Drawing.Size(15, 0);
            this.deviceListView.Name = "deviceListView";
            this.deviceListView.Size = new System.Drawing.Size(550, 235);
            this.deviceListView.TabIndex = 19;
            this.deviceListView.UseCompatibleStateImageBehavior = false;
            this.deviceListView.View = System.Windows.Forms.View.Details;
            // 
            // index
            // 
            this.index.Text = "Index";
            this.index.Width = 45;
            // 
            // modelName
            // 
            this.modelName.Text = "Model Name";
            this.modelName.Width = 0;
            // 
            // serialNumber
            // 
            this.serialNumber.Text = "Serial Number";
            this.serialNumber.Width = 105;
            // 
            // ipAddress
            // 
            this.ipAddress.Text = "IP Address";
            this.ipAddress.Width = 0;
            // 
            // firmwareVersion
            // 
            this.firmwareVersion.Text = "Firmware Version";
            this.firmwareVersion.Width = 130;
            // 
            // progress
            // 
            this.progress.Text = "Progress";
            this.progress.Width = 130;
            // 
            // nSolidGroupBox1
            // 
            this.nSolidGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nSolidGroupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.nSolidGroupBox1.BorderColor = System.Drawing.SystemColors.Control;
            this.nSolidGroupBox1.Controls.Add(this.nTextBoxSelectFirmwarePath);
            this.nSolidGroupBox1.Controls.Add(this.labelFileSelect);
            this.nSolidGroupBox1.Controls.Add(this.btnSelectFirmware);
            this.nSolidGroupBox1.Controls.Add(this.deviceListView);
            this.nSolidGroupBox1.Controls.Add(this.btnCancel);
            this.nSolidGroupBox1.Controls.Add(this.btnOK);
            this.nSolidGroupBox1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.nSolidGroupBox1.ForeColor = System.Drawing.Color.Black;
            this.nSolidGroupBox1.GroupBoxColor = System.Drawing.Color.White;
            this.nSolidGroupBox1.Location = new System.Drawing.Point(10, 10);
            this.nSolidGroupBox1.Margin = new System.Windows.Forms.Padding(1);
            this.nSolidGroupBox1.MinimumSize = new System.Drawing.Size(564, 395);
            this.nSolidGroupBox1.Name = "nSolidGroupBox1";
            this.nSolidGroupBox1.Padding = new System.Windows.Forms.Padding(1);
            this.nSolidGroupBox1.Size = new System.Drawing.Size(564, 395);
            this.nSolidGroupBox1.TabIndex = 2;
            this.nSolidGroupBox1.TabStop = false;
            this.nSolidGroupBox1.Text = "Firmware Update";
            // 
            // nTextBoxSelectFirmwarePath
            // 
            this.nTextBoxSelectFirmwarePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nTextBoxSelectFirmwarePath.BackColor = System.Drawing.Color.Transparent;
            this.nTextBoxSelectFirmwarePath.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.nTextBoxSelectFirmwarePath.CustomBGColor = System.Drawing.Color.White;
            this.nTextBoxSelectFirmwarePath.DisabledBackgroundColor = System.Drawing.Color.LightGray;
            this.nTextBoxSelectFirmwarePath.DisabledBorderColor = System.Drawing.Color.Gray;
            this.nTextBoxSelectFirmwarePath.DisabledTextColor = System.Drawing.Color.DarkGray;
            this.nTextBoxSelectFirmwarePath.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nTextBoxSelectFirmwarePath.ForeColor = System.Drawing.Color.Black;
            this.nTextBoxSelectFirmwarePath.Location = new System.Drawing.Point(8, 308);
            this.nTextBoxSelectFirmwarePath.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.nTextBoxSelectFirmwarePath.MaxLength = 32767;
            this.nTextBoxSelectFirmwarePath.MultiLine = false;
            this.nTextBoxSelectFirmwarePath.Name = "nTextBoxSelectFirmwarePath";
            this.nTextBoxSelectFirmwarePath.PasswordChar = false;
            this.nTextBoxSelectFirmwarePath.ReadOnly = true;
            this.nTextBoxSelectFirmwarePath.ReadOnlyBackgroundColor = System.Drawing.Color.Transparent;
            this.nTextBoxSelectFirmwarePath.ReadOnlyBorderColor = System.Drawing.Color.Transparent;
            this.nTextBoxSelectFirmwarePath.Size = new System.Drawing.Size(515, 26);
            this.nTextBoxSelectFirmwarePath.SmoothingType = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            this.nTextBoxSelectFirmwarePath.TabIndex = 33;
            this.nTextBoxSelectFirmwarePath.TextAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelFileSelect
            // 
            this.labelFileSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelFileSelect.AutoSize = true;
            this.labelFileSelect.BackColor = System.Drawing.SystemColors.Window;
            this.labelFileSelect.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFileSelect.ForeColor = System.Drawing.Color.Black;
            this.labelFileSelect.Location = new System.Drawing.Point(5, 289);
            this.labelFileSelect.Name = "labelFileSelect";
            this.labelFileSelect.Size = new System.Drawing.Size(119, 15);
            this.labelFileSelect.TabIndex = 36;
            this.labelFileSelect.Text = "Select Firmware File";
            // 
            // btnSelectFirmware
            // 
            this.btnSelectFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectFirmware.BackColor = System.Drawing.Color.Black;
            this.btnSelectFirmware.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectFirmware.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnSelectFirmware.ForeColor = System.Drawing.Color.White;
            this.btnSelectFirmware.Location = new System.Drawing.Point(526, 308);
            this.btnSelectFirmware.Name = "btnSelectFirmware";
            this.btnSelectFirmware.Size = new System.Drawing.Size(32, 26);
            this.btnSelectFirmware.TabIndex = 35;
            this.btnSelectFirmware.Text = "...";
            this.btnSelectFirmware.Click += new System.EventHandler(this.btnSelectFirmware_Click);
            // 
            // FwGroupUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 415);
            this.ControlBox = false;
            this.Controls.Add(this.nSolidGroupBox1);
            this.MaximumSize = new System.Drawing.Size(600, 960);
            this.MinimumSize = new System.Drawing.Size(600, 454);
            this.Name = "FwGroupUpdateForm";
            this.Text = "Nova Finder";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FwGroupUpdateForm_FormClosing);
            this.Load += new System.EventHandler(this.FwGroupUpdateForm_Load);
            this.nSolidGroupBox1.ResumeLayout(false);
            this.nSolidGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private CyteRa.NSolidButton btnOK;
        private CyteRa.NSolidButton btnCancel;
        private System.Windows.Forms.ListView deviceListView;
        private System.Windows.Forms.ColumnHeader index;
        private System.Windows.Forms.ColumnHeader serialNumber;
        private System.Windows.Forms.ColumnHeader modelName;
        private System.Windows.Forms.ColumnHeader progress;
        private CyteRa.NSolidGroupBox nSolidGroupBox1;
        private System.Windows.Forms.Label labelFileSelect;
        private CyteRa.NSolidButton btnSelectFirmware;
        private System.Windows.Forms.ColumnHeader firmwareVersion;
        private System.Windows.Forms.ColumnHeader ipAddress;
        private CyteRa.NTextBox nTextBoxSelectFirmwarePath;
    }
}
