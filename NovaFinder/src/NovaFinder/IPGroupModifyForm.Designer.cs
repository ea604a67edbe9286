namespace NovaFinder
{
    partial class IPGroupModifyForm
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
            this.progress = new System.Windows.Forms.ColumnHeader();
            this.nSolidGroupBox1 = new CyteRa.NSolidGroupBox();
            this.radioButtonStaticIP = new System.Windows.Forms.RadioButton();
            this.radioButtonDHCP = new System.Windows.Forms.RadioButton();
            this.labelIPAddress = new System.Windows.Forms.Label();
            this.labelSubnetMask = new System.Windows.Forms.Label();
            this.labelGateway = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.nTextBoxIPAddress = new CyteRa.NTextBox();
            this.nTextBoxSubnetMask = new CyteRa.NTextBox();
            this.nTextBoxGateway = new CyteRa.NTextBox();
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
            this.btnOK.Text = "OK";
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
            this.progress});
            this.deviceListView.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceListView.FullRowSelect = true;
            this.deviceListView.GridLines = true;
            this.deviceListView.HideSelection = false;
            this.deviceListView.Location = new System.Drawing.Point(10, 51);
            this.deviceListView.MinimumSize = new System.Drawing.Size(15, 0);
            this.deviceListView.Name = "deviceListView";
            this.deviceListView.Size = new System.Drawing.Size(550, 180);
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
            this.modelName.Width = 105;
            // 
            // serialNumber
            // 
            this.serialNumber.Text = "Serial Number";
            this.serialNumber.Width = 105;
            // 
            // ipAddress
            // 
            this.ipAddress.Text = "IP Address";
            this.ipAddress.Width = 110;
            // 
            // progress
            // 
            this.progress.Text = "Progress";
            this.progress.Width = 180;
            // 
            // nSolidGroupBox1
            // 
            this.nSolidGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nSolidGroupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.nSolidGroupBox1.BorderColor = System.Drawing.SystemColors.Control;
            this.nSolidGroupBox1.Controls.Add(this.radioButtonStaticIP);
            this.nSolidGroupBox1.Controls.Add(this.radioButtonDHCP);
            this.nSolidGroupBox1.Controls.Add(this.labelIPAddress);
            this.nSolidGroupBox1.Controls.Add(this.nTextBoxIPAddress);
            this.nSolidGroupBox1.Controls.Add(this.labelSubnetMask);
            this.nSolidGroupBox1.Controls.Add(this.nTextBoxSubnetMask);
            this.nSolidGroupBox1.Controls.Add(this.labelGateway);
            this.nSolidGroupBox1.Controls.Add(this.nTextBoxGateway);
            this.nSolidGroupBox1.Controls.Add(this.labelStatus);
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
            this.nSolidGroupBox1.Text = "Modify IP";
            // 
            // radioButtonStaticIP
            // 
            this.radioButtonStaticIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonStaticIP.AutoSize = true;
            this.radioButtonStaticIP.BackColor = System.Drawing.SystemColors.Window;
            this.radioButtonStaticIP.Checked = true;
            this.radioButtonStaticIP.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonStaticIP.Location = new System.Drawing.Point(8, 240);
            this.radioButtonStaticIP.Name = "radioButtonStaticIP";
            this.radioButtonStaticIP.Size = new System.Drawing.Size(80, 19);
            this.radioButtonStaticIP.TabIndex = 20;
            this.radioButtonStaticIP.Text = "Static IP";
            this.radioButtonStaticIP.CheckedChanged += new System.EventHandler(this.IPSetting_Changed);
            // 
            // radioButtonDHCP
            // 
            this.radioButtonDHCP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonDHCP.AutoSize = true;
            this.radioButtonDHCP.BackColor = System.Drawing.SystemColors.Window;
            this.radioButtonDHCP.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonDHCP.Location = new System.Drawing.Point(120, 240);
            this.radioButtonDHCP.Name = "radioButtonDHCP";
            this.radioButtonDHCP.Size = new System.Drawing.Size(80, 19);
            this.radioButtonDHCP.TabIndex = 21;
            this.radioButtonDHCP.Text = "DHCP";
            this.radioButtonDHCP.CheckedChanged += new System.EventHandler(this.IPSetting_Changed);
            // 
            // labelIPAddress
            // 
            this.labelIPAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelIPAddress.AutoSize = true;
            this.labelIPAddress.BackColor = System.Drawing.SystemColors.Window;
            this.labelIPAddress.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIPAddress.ForeColor = System.Drawing.Color.Black;
            this.labelIPAddress.Location = new System.Drawing.Point(5, 270);
            this.labelIPAddress.Name = "labelIPAddress";
            this.labelIPAddress.Size = new System.Drawing.Size(70, 15);
            this.labelIPAddress.TabIndex = 22;
            this.labelIPAddress.Text = "IP Address";
            // 
            // nTextBoxIPAddress
            // 
            this.nTextBoxIPAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nTextBoxIPAddress.BackColor = System.Drawing.Color.Transparent;
            this.nTextBoxIPAddress.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.nTextBoxIPAddress.CustomBGColor = System.Drawing.Color.White;
            this.nTextBoxIPAddress.DisabledBackgroundColor = System.Drawing.Color.LightGray;
            this.nTextBoxIPAddress.DisabledBorderColor = System.Drawing.Color.Gray;
            this.nTextBoxIPAddress.DisabledTextColor = System.Drawing.Color.DarkGray;
            this.nTextBoxIPAddress.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nTextBoxIPAddress.ForeColor = System.Drawing.Color.Black;
            this.nTextBoxIPAddress.Location = new System.Drawing.Point(120, 265);
            this.nTextBoxIPAddress.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.nTextBoxIPAddress.MaxLength = 15;
            this.nTextBoxIPAddress.MultiLine = false;
            this.nTextBoxIPAddress.Name = "nTextBoxIPAddress";
            this.nTextBoxIPAddress.PasswordChar = false;
            this.nTextBoxIPAddress.ReadOnly = false;
            this.nTextBoxIPAddress.ReadOnlyBackgroundColor = System.Drawing.Color.Transparent;
            this.nTextBoxIPAddress.ReadOnlyBorderColor = System.Drawing.Color.Transparent;
            this.nTextBoxIPAddress.Size = new System.Drawing.Size(160, 26);
            this.nTextBoxIPAddress.SmoothingType = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            this.nTextBoxIPAddress.TabIndex = 23;
            this.nTextBoxIPAddress.TextAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.nTextBoxIPAddress.TextChanged += new System.EventHandler(this.IPSetting_Changed);
            // 
            // labelSubnetMask
            // 
            this.labelSubnetMask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSubnetMask.AutoSize = true;
            this.labelSubnetMask.BackColor = System.Drawing.SystemColors.Window;
            this.labelSubnetMask.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSubnetMask.ForeColor = System.Drawing.Color.Black;
            this.labelSubnetMask.Location = new System.Drawing.Point(5, 302);
            this.labelSubnetMask.Name = "labelSubnetMask";
            this.labelSubnetMask.Size = new System.Drawing.Size(80, 15);
            this.labelSubnetMask.TabIndex = 24;
            this.labelSubnetMask.Text = "Subnet Mask";
            // 
            // nTextBoxSubnetMask
            // 
            this.nTextBoxSubnetMask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nTextBoxSubnetMask.BackColor = System.Drawing.Color.Transparent;
            this.nTextBoxSubnetMask.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.nTextBoxSubnetMask.CustomBGColor = System.Drawing.Color.White;
            this.nTextBoxSubnetMask.DisabledBackgroundColor = System.Drawing.Color.LightGray;
            this.nTextBoxSubnetMask.DisabledBorderColor = System.Drawing.Color.Gray;
            this.nTextBoxSubnetMask.DisabledTextColor = System.Drawing.Color.DarkGray;
            this.nTextBoxSubnetMask.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nTextBoxSubnetMask.ForeColor = System.Drawing.Color.Black;
            this.nTextBoxSubnetMask.Location = new System.Drawing.Point(120, 297);
            this.nTextBoxSubnetMask.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.nTextBoxSubnetMask.MaxLength = 15;
            this.nTextBoxSubnetMask.MultiLine = false;
            this.nTextBoxSubnetMask.Name = "nTextBoxSubnetMask";
            this.nTextBoxSubnetMask.PasswordChar = false;
            this.nTextBoxSubnetMask.ReadOnly = false;
            this.nTextBoxSubnetMask.ReadOnlyBackgroundColor = System.Drawing.Color.Transparent;
            this.nTextBoxSubnetMask.ReadOnlyBorderColor = System.Drawing.Color.Transparent;
            this.nTextBoxSubnetMask.Size = new System.Drawing.Size(160, 26);
            this.nTextBoxSubnetMask.SmoothingType = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            this.nTextBoxSubnetMask.TabIndex = 25;
            this.nTextBoxSubnetMask.TextAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.nTextBoxSubnetMask.TextChanged += new System.EventHandler(this.IPSetting_Changed);
            // 
            // labelGateway
            // 
            this.labelGateway.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelGateway.AutoSize = true;
            this.labelGateway.BackColor = System.Drawing.SystemColors.Window;
            this.labelGateway.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGateway.ForeColor = System.Drawing.Color.Black;
            this.labelGateway.Location = new System.Drawing.Point(5, 334);
            this.labelGateway.Name = "labelGateway";
            this.labelGateway.Size = new System.Drawing.Size(56, 15);
            this.labelGateway.TabIndex = 26;
            this.labelGateway.Text = "Gateway";
            // 
            // nTextBoxGateway
            // 
            this.nTextBoxGateway.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nTextBoxGateway.BackColor = System.Drawing.Color.Transparent;
            this.nTextBoxGateway.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.nTextBoxGateway.CustomBGColor = System.Drawing.Color.White;
            this.nTextBoxGateway.DisabledBackgroundColor = System.Drawing.Color.LightGray;
            this.nTextBoxGateway.DisabledBorderColor = System.Drawing.Color.Gray;
            this.nTextBoxGateway.DisabledTextColor = System.Drawing.Color.DarkGray;
            this.nTextBoxGateway.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nTextBoxGateway.ForeColor = System.Drawing.Color.Black;
            this.nTextBoxGateway.Location = new System.Drawing.Point(120, 329);
            this.nTextBoxGateway.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.nTextBoxGateway.MaxLength = 15;
            this.nTextBoxGateway.MultiLine = false;
            this.nTextBoxGateway.Name = "nTextBoxGateway";
            this.nTextBoxGateway.PasswordChar = false;
            this.nTextBoxGateway.ReadOnly = false;
            this.nTextBoxGateway.ReadOnlyBackgroundColor = System.Drawing.Color.Transparent;
            this.nTextBoxGateway.ReadOnlyBorderColor = System.Drawing.Color.Transparent;
            this.nTextBoxGateway.Size = new System.Drawing.Size(160, 26);
            this.nTextBoxGateway.SmoothingType = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            this.nTextBoxGateway.TabIndex = 27;
            this.nTextBoxGateway.TextAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.nTextBoxGateway.TextChanged += new System.EventHandler(this.IPSetting_Changed);
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelStatus.BackColor = System.Drawing.SystemColors.Window;
            this.labelStatus.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatus.ForeColor = System.Drawing.Color.Red;
            this.labelStatus.Location = new System.Drawing.Point(290, 270);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(265, 60);
            this.labelStatus.TabIndex = 28;
            // 
            // IPGroupModifyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 415);
            this.ControlBox = false;
            this.Controls.Add(this.nSolidGroupBox1);
            this.MaximumSize = new System.Drawing.Size(600, 960);
            this.MinimumSize = new System.Drawing.Size(600, 454);
            this.Name = "IPGroupModifyForm";
            this.Text = "Nova Finder";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IPGroupModifyForm_FormClosing);
            this.Load += new System.EventHandler(this.IPGroupModifyForm_Load);
            this.nSolidGroupBox1.ResumeLayout(false);
            this.nSolidGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private CyteRa.NSolidButton btnOK;
        private CyteRa.NSolidButton btnCancel;
        private System.Windows.Forms.ListView deviceListView;
        private System.Windows.Forms.ColumnHeader index;
        private System.Windows.Forms.ColumnHeader modelName;
        private System.Windows.Forms.ColumnHeader serialNumber;
        private System.Windows.Forms.ColumnHeader ipAddress;
        private System.Windows.Forms.ColumnHeader progress;
        private CyteRa.NSolidGroupBox nSolidGroupBox1;
        private System.Windows.Forms.RadioButton radioButtonStaticIP;
        private System.Windows.Forms.RadioButton radioButtonDHCP;
        private System.Windows.Forms.Label labelIPAddress;
        private System.Windows.Forms.Label labelSubnetMask;
        private System.Windows.Forms.Label labelGateway;
        private System.Windows.Forms.Label labelStatus;
        private CyteRa.NTextBox nTextBoxIPAddress;
        private CyteRa.NTextBox nTextBoxSubnetMask;
        private CyteRa.NTextBox nTextBoxGateway;
    }
}
