namespace IP_Configure
{
    partial class Form1
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.groupDeviceList = new CyteRa.NSolidGroupBox();
            this.btnSearch = new CyteRa.NSolidButton();
            this.comboBoxColumn = new System.Windows.Forms.ComboBox();
            this.deviceListView = new System.Windows.Forms.ListView();
            this.index = new System.Windows.Forms.ColumnHeader();
            this.modelName = new System.Windows.Forms.ColumnHeader();
            this.serialNumber = new System.Windows.Forms.ColumnHeader();
            this.ipConfiguration = new System.Windows.Forms.ColumnHeader();
            this.macAddress = new System.Windows.Forms.ColumnHeader();
            this.interfaceType = new System.Windows.Forms.ColumnHeader();
            this.ipAddress = new System.Windows.Forms.ColumnHeader();
            this.subnetMask = new System.Windows.Forms.ColumnHeader();
            this.gateway = new System.Windows.Forms.ColumnHeader();
            this.firmwareVersion = new System.Windows.Forms.ColumnHeader();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.btnSendForceIP = new CyteRa.NSolidButton();
            this.btnFwUpdate = new CyteRa.NSolidButton();
            this.btnModifyIP = new CyteRa.NSolidButton();
            this.nSolidGroupBox1 = new CyteRa.NSolidGroupBox();
            this.btnUpdateDeviceList = new CyteRa.NSolidButton();
            this.groupDeviceList.SuspendLayout();
            this.nSolidGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupDeviceList
            // 
            this.groupDeviceList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDeviceList.BorderColor = System.Drawing.SystemColors.Control;
            this.groupDeviceList.Controls.Add(this.btnSearch);
            this.groupDeviceList.Controls.Add(this.comboBoxColumn);
            this.groupDeviceList.Controls.Add(this.deviceListView);
            this.groupDeviceList.Controls.Add(this.textBoxSearch);
            this.groupDeviceList.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupDeviceList.ForeColor = System.Drawing.Color.Black;
            this.groupDeviceList.GroupBoxColor = System.Drawing.Color.White;
            this.groupDeviceList.Location = new System.Drawing.Point(12, 12);
            this.groupDeviceList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.groupDeviceList.Name = "groupDeviceList";
            this.groupDeviceList.Size = new System.Drawing.Size(1060, 337);
            this.groupDeviceList.TabIndex = 7;
            this.groupDeviceList.TabStop = false;
            this.groupDeviceList.Text = "Device List";
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.BackColor = System.Drawing.Color.Black;
            this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearch.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnSearch.ForeColor = System.Drawing.Color.White;
            this.btnSearch.Location = new System.Drawing.Point(998, 11);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(2, 3, 3, 3);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(56, 26);
            this.btnSearch.TabIndex = 15;
            this.btnSearch.Text = "Serch";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // comboBoxColumn
            // 
            this.comboBoxColumn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxColumn.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.comboBoxColumn.FormattingEnabled = true;
            this.comboBoxColumn.Items.AddRange(new object[] {
            "ALL",
            "Model Name",
            "Serial Number",
            "MAC Address",
            "Interface Type",
            "IP Address"});
            this.comboBoxColumn.Location = new System.Drawing.Point(739, 12);
            this.comboBoxColumn.Name = "comboBoxColumn";
            this.comboBoxColumn.Size = new System.Drawing.Size(113, 25);
            this.comboBoxColumn.TabIndex = 17;
            this.comboBoxColumn.SelectedIndexChanged += new System.EventHandler(this.comboBoxColumn_SelectedIndexChanged);
            // 
            // deviceListView
            // 
            this.deviceListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceListView.BackColor = System.Drawing.Color.White;
            this.deviceListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.deviceListView.CheckBoxes = true;
            this.deviceListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.index,
            this.modelName,
            this.serialNumber,
            this.ipConfiguration,
            this.macAddress,
            this.interfaceType,
            this.ipAddress,
            this.subnetMask,
            this.gateway,
            this.firmwareVersion});
            this.deviceListView.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceListView.FullRowSelect = true;
            this.deviceListView.GridLines = true;
            this.deviceListView.HideSelection = false;
            this.deviceListView.Location = new System.Drawing.Point(12, 45);
            this.deviceListView.MinimumSize = new System.Drawing.Size(15, 0);
            this.deviceListView.Name = "deviceListView";
            this.deviceListView.Size = new System.Drawing.Size(1042, 276);
            this.deviceListView.TabIndex = 4;
            this.deviceListView.UseCompatibleStateImageBehavior = false;
            this.deviceListView.View = System.Windows.Forms.View.Details;
            this.deviceListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.deviceListView_ColumnClick);
            this.deviceListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.deviceListView_ItemChecked);
            // 
            // index
            // 
            this.index.Text = "Index";
            this.index.Width = 48;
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
            // ipConfiguration
            // 
            this.ipConfiguration.Text = "IP Configuration";
            this.ipConfiguration.Width = 105;
            // 
            // macAddress
            // 
            this.macAddress.Text = "MAC Address";
            this.macAddress.Width = 113;
            // 
            // interfaceType
            // 
            this.interfaceType.Text = "Interface Type";
            this.interfaceType.Width = 94;
            // 
            // ipAddress
            // 
            this.ipAddress.Text = "IP Address";
            this.ipAddress.Width = 116;
            // 
            // subnetMask
            // 
            this.subnetMask.Text = "Subnet Mask";
            this.subnetMask.Width = 116;
            // 
            // gateway
            // 
            this.gateway.Text = "Gateway";
            this.gateway.Width = 97;
            // 
            // firmwareVersion
            // 
            this.firmwareVersion.Text = "FirmwareVersion";
            this.firmwareVersion.Width = 131;
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSearch.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.textBoxSearch.HideSelection = false;
            this.textBoxSearch.Location = new System.Drawing.Point(858, 12);
            this.textBoxSearch.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(137, 25);
            this.textBoxSearch.TabIndex = 6;
            this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
            // 
            // btnSendForceIP
            // 
            this.btnSendForceIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendForceIP.BackColor = System.Drawing.Color.Black;
            this.btnSendForceIP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSendForceIP.Enabled = false;
            this.btnSendForceIP.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnSendForceIP.ForeColor = System.Drawing.Color.White;
            this.btnSendForceIP.Location = new System.Drawing.Point(915, 9);
            this.btnSendForceIP.Name = "btnSendForceIP";
            this.btnSendForceIP.Size = new System.Drawing.Size(139, 31);
            this.btnSendForceIP.TabIndex = 12;
            this.btnSendForceIP.Text = "Send Force IP";
            this.btnSendForceIP.Click += new System.EventHandler(this.btnSendForceIP_Click);
            // 
            // btnFwUpdate
            // 
            this.btnFwUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFwUpdate.BackColor = System.Drawing.Color.Black;
            this.btnFwUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFwUpdate.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFwUpdate.ForeColor = System.Drawing.Color.White;
            this.btnFwUpdate.Location = new System.Drawing.Point(124, 9);
            this.btnFwUpdate.Name = "btnFwUpdate";
            this.btnFwUpdate.Size = new System.Drawing.Size(121, 31);
            this.btnFwUpdate.TabIndex = 10;
            this.btnFwUpdate.Text = "Firmware Update";
            this.btnFwUpdate.Click += new System.EventHandler(this.btnFwUpdate_Click);
            // 
            // btnModifyIP
            // 
            this.btnModifyIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnModifyIP.BackColor = System.Drawing.Color.Black;
            this.btnModifyIP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModifyIP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModifyIP.ForeColor = System.Drawing.Color.White;
            this.btnModifyIP.Location = new System.Drawing.Point(8, 9);
            this.btnModifyIP.Name = "btnModifyIP";
            this.btnModifyIP.Size = new System.Drawing.Size(110, 31);
            this.btnModifyIP.TabIndex = 8;
            this.btnModifyIP.Text = "Modify IP";
            this.btnModifyIP.Click += new System.EventHandler(this.btnModifyIP_Click);
            // 
            // nSolidGroupBox1
            // 
            this.nSolidGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nSolidGroupBox1.BorderColor = System.Drawing.SystemColors.Control;
            this.nSolidGroupBox1.Controls.Add(this.btnUpdateDeviceList);
            this.nSolidGroupBox1.Controls.Add(this.btnSendForceIP);
            this.nSolidGroupBox1.Controls.Add(this.btnModifyIP);
            this.nSolidGroupBox1.Controls.Add(this.btnFwUpdate);
            this.nSolidGroupBox1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.nSolidGroupBox1.ForeColor = System.Drawing.Color.Black;
            this.nSolidGroupBox1.GroupBoxColor = System.Drawing.Color.White;
            this.nSolidGroupBox1.Location = new System.Drawing.Point(12, 357);
            this.nSolidGroupBox1.Name = "nSolidGroupBox1";
            this.nSolidGroupBox1.Size = new System.Drawing.Size(1060, 46);
            this.nSolidGroupBox1.TabIndex = 9;
            this.nSolidGroupBox1.TabStop = false;
            // 
            // btnUpdateDeviceList
            // 
            this.btnUpdateDeviceList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateDeviceList.BackColor = System.Drawing.Color.Black;
            this.btnUpdateDeviceList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUpdateDeviceList.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnUpdateDeviceList.ForeColor = System.Drawing.Color.White;
            this.btnUpdateDeviceList.Location = new System.Drawing.Point(770, 9);
            this.btnUpdateDeviceList.Name = "btnUpdateDeviceList";
            this.btnUpdateDeviceList.Size = new System.Drawing.Size(139, 31);
            this.btnUpdateDeviceList.TabIndex = 13;
            this.btnUpdateDeviceList.Text = "Update Device List";
            this.btnUpdateDeviceList.Click += new System.EventHandler(this.btnDeviceListUpdate_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1084, 415);
            this.Controls.Add(this.nSolidGroupBox1);
            this.Controls.Add(this.groupDeviceList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(600, 300);
            this.Name = "Form1";
            this.Text = "Nova Finder (v1.0.0)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupDeviceList.ResumeLayout(false);
            this.groupDeviceList.PerformLayout();
            this.nSolidGroupBox1.ResumeLayout(false);
            this.nSolidGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CyteRa.NSolidGroupBox groupDeviceList;
        private System.Windows.Forms.ListView deviceListView;
        private System.Windows.Forms.ColumnHeader serialNumber;
        private System.Windows.Forms.ColumnHeader ipConfiguration;
        private System.Windows.Forms.ColumnHeader subnetMask;
        private System.Windows.Forms.ColumnHeader modelName;
        private System.Windows.Forms.ColumnHeader ipAddress;
        private System.Windows.Forms.ColumnHeader gateway;
        private System.Windows.Forms.ColumnHeader interfaceType;
        private System.Windows.Forms.ColumnHeader index;
        private System.Windows.Forms.ColumnHeader macAddress;
        private System.Windows.Forms.ColumnHeader firmwareVersion;
        private CyteRa.NSolidButton btnModifyIP;
        private CyteRa.NSolidButton btnFwUpdate;
        private CyteRa.NSolidButton btnSendForceIP;
        private CyteRa.NSolidGroupBox nSolidGroupBox1;
        private CyteRa.NSolidButton btnUpdateDeviceList;
        private System.Windows.Forms.TextBox textBoxSearch;
        private CyteRa.NSolidButton btnSearch;
        private System.Windows.Forms.ComboBox comboBoxColumn;
    }
}
