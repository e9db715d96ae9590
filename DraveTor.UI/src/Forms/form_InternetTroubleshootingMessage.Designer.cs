namespace DraveTor.UI.Forms
{
    public partial class form_InternetTroubleshootingMessage
    {
        #region Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        void InitializeComponent()
        {
            panel2 = new System.Windows.Forms.Panel();
            btnClose = new DevExpress.XtraEditors.SimpleButton();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            btnBrowseWebsite = new DevExpress.XtraEditors.SimpleButton();
            btnDownloadFile = new DevExpress.XtraEditors.SimpleButton();
            btnProxySettings = new DevExpress.XtraEditors.SimpleButton();
            btnSpeedTest = new DevExpress.XtraEditors.SimpleButton();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            labelControl8 = new DevExpress.XtraEditors.LabelControl();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            labelControl10 = new DevExpress.XtraEditors.LabelControl();
            panel2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel2
            // 
            panel2.Controls.Add(btnClose);
            panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(3, 253);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(698, 27);
            panel2.TabIndex = 10;
            // 
            // btnClose
            // 
            btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            btnClose.Location = new System.Drawing.Point(623, 0);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 27);
            btnClose.TabIndex = 0;
            btnClose.Text = "&Close";
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            labelControl1.Appearance.Options.UseFont = true;
            labelControl1.Appearance.Options.UseTextOptions = true;
            labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            labelControl1.Location = new System.Drawing.Point(3, 3);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(698, 28);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "Here are a few things to check for internet access...";
            // 
            // btnBrowseWebsite
            // 
            btnBrowseWebsite.Anchor = System.Windows.Forms.AnchorStyles.Left;
            btnBrowseWebsite.Appearance.ForeColor = System.Drawing.Color.Blue;
            btnBrowseWebsite.Appearance.Options.UseForeColor = true;
            btnBrowseWebsite.Appearance.Options.UseTextOptions = true;
            btnBrowseWebsite.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            tableLayoutPanel1.SetColumnSpan(btnBrowseWebsite, 2);
            btnBrowseWebsite.Location = new System.Drawing.Point(376, 31);
            btnBrowseWebsite.Name = "btnBrowseWebsite";
            btnBrowseWebsite.Size = new System.Drawing.Size(319, 19);
            btnBrowseWebsite.TabIndex = 0;
            btnBrowseWebsite.Text = " https://vendor-site.example/testLandingPage.aspx";
            btnBrowseWebsite.Click += btnBrowseWebsite_Click;
            // 
            // btnDownloadFile
            // 
            btnDownloadFile.Anchor = System.Windows.Forms.AnchorStyles.Left;
            btnDownloadFile.Appearance.ForeColor = System.Drawing.Color.Blue;
            btnDownloadFile.Appearance.Options.UseForeColor = true;
            btnDownloadFile.Appearance.Options.UseTextOptions = true;
            btnDownloadFile.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            tableLayoutPanel1.SetColumnSpan(btnDownloadFile, 3);
            btnDownloadFile.Location = new System.Drawing.Point(147, 112);
            btnDownloadFile.Name = "btnDownloadFile";
            btnDownloadFile.Size = new System.Drawing.Size(356, 19);
            btnDownloadFile.TabIndex = 1;
            btnDownloadFile.Text = "https://vendor-site.example/geodata/downloadtestfile.gz";
            btnDownloadFile.Click += btnDownloadFile_Click;
            // 
            // btnProxySettings
            // 
            btnProxySettings.Anchor = System.Windows.Forms.AnchorStyles.Left;
            btnProxySettings.Appearance.ForeColor = System.Drawing.Color.Blue;
            btnProxySettings.Appearance.Options.UseForeColor = true;
            btnProxySettings.Appearance.Options.UseTextOptions = true;
            btnProxySettings.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            btnProxySettings.Location = new System.Drawing.Point(407, 139);
            btnProxySettings.Name = "btnProxySettings";
            btnProxySettings.Size = new System.Drawing.Size(92, 19);
            btnProxySettings.TabIndex = 2;
            btnProxySettings.Text = "Proxy Settings";
            btnProxySettings.Click += btnProxySettings_Click;
            // 
            // btnSpeedTest
            // 
            btnSpeedTest.Anchor = System.Windows.Forms.AnchorStyles.Left;
            btnSpeedTest.Appearance.ForeColor = System.Drawing.Color.Blue;
            btnSpeedTest.Appearance.Options.UseForeColor = true;
            btnSpeedTest.Appearance.Options.UseTextOptions = true;
            btnSpeedTest.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            btnSpeedTest.Location = new System.Drawing.Point(147, 193);
            btnSpeedTest.Name = "btnSpeedTest";
            btnSpeedTest.Size = new System.Drawing.Size(114, 19);
            btnSpeedTest.TabIndex = 2;
            btnSpeedTest.Text = "Internet Speed Test";
            btnSpeedTest.Click += btnSpeedTest_Click;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 229F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            tableLayoutPanel1.Controls.Add(labelControl2, 0, 0);
            tableLayoutPanel1.Controls.Add(labelControl3, 1, 1);
            tableLayoutPanel1.Controls.Add(labelControl4, 0, 2);
            tableLayoutPanel1.Controls.Add(labelControl5, 1, 3);
            tableLayoutPanel1.Controls.Add(labelControl7, 0, 5);
            tableLayoutPanel1.Controls.Add(labelControl8, 1, 4);
            tableLayoutPanel1.Controls.Add(btnDownloadFile, 2, 4);
            tableLayoutPanel1.Controls.Add(btnBrowseWebsite, 3, 1);
            tableLayoutPanel1.Controls.Add(btnProxySettings, 4, 5);
            tableLayoutPanel1.Controls.Add(labelControl9, 1, 6);
            tableLayoutPanel1.Controls.Add(labelControl10, 0, 7);
            tableLayoutPanel1.Controls.Add(btnSpeedTest, 2, 7);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(3, 31);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 9;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(698, 222);
            tableLayoutPanel1.TabIndex = 11;
            // 
            // labelControl2
            // 
            labelControl2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            tableLayoutPanel1.SetColumnSpan(labelControl2, 3);
            labelControl2.Location = new System.Drawing.Point(3, 3);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(367, 21);
            labelControl2.TabIndex = 0;
            labelControl2.Text = "1.  Make sure you have internet access";
            // 
            // labelControl3
            // 
            labelControl3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            tableLayoutPanel1.SetColumnSpan(labelControl3, 2);
            labelControl3.Location = new System.Drawing.Point(23, 30);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(347, 21);
            labelControl3.TabIndex = 0;
            labelControl3.Text = "Using an internet browser, browse to a known internet site like this one:";
            // 
            // labelControl4
            // 
            labelControl4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            tableLayoutPanel1.SetColumnSpan(labelControl4, 5);
            labelControl4.Location = new System.Drawing.Point(3, 57);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(692, 21);
            labelControl4.TabIndex = 0;
            labelControl4.Text = "2.  Ensure that you are able to download compressed files - more specifically .gz extensions.";
            // 
            // labelControl5
            // 
            labelControl5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            tableLayoutPanel1.SetColumnSpan(labelControl5, 4);
            labelControl5.Location = new System.Drawing.Point(23, 84);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(672, 21);
            labelControl5.TabIndex = 0;
            labelControl5.Text = "Some network group policies may need to be altered to allow you or this application to download compressed files";
            // 
            // labelControl7
            // 
            labelControl7.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            tableLayoutPanel1.SetColumnSpan(labelControl7, 4);
            labelControl7.Location = new System.Drawing.Point(3, 138);
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new System.Drawing.Size(398, 21);
            labelControl7.TabIndex = 0;
            labelControl7.Text = "3.  Find out if your network requires a proxy server for you to access the internet";
            // 
            // labelControl8
            // 
            labelControl8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl8.Location = new System.Drawing.Point(23, 111);
            labelControl8.Name = "labelControl8";
            labelControl8.Size = new System.Drawing.Size(118, 21);
            labelControl8.TabIndex = 0;
            labelControl8.Text = "Try to download this file:";
            // 
            // labelControl9
            // 
            labelControl9.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            tableLayoutPanel1.SetColumnSpan(labelControl9, 4);
            labelControl9.Location = new System.Drawing.Point(23, 165);
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new System.Drawing.Size(672, 21);
            labelControl9.TabIndex = 0;
            labelControl9.Text = "If you do need a proxy server to access the internet, ensure that all checkboxes are selected in the proxy settings screen.";
            // 
            // labelControl10
            // 
            labelControl10.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            tableLayoutPanel1.SetColumnSpan(labelControl10, 2);
            labelControl10.Location = new System.Drawing.Point(3, 192);
            labelControl10.Name = "labelControl10";
            labelControl10.Size = new System.Drawing.Size(138, 21);
            labelControl10.TabIndex = 0;
            labelControl10.Text = "4.  Test your internet speed:";
            // 
            // form_InternetTroubleshootingMessage
            // 
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(704, 283);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(labelControl1);
            Controls.Add(panel2);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "form_InternetTroubleshootingMessage";
            Padding = new System.Windows.Forms.Padding(3);
            Text = "Internet Access Checks...";
            panel2.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnBrowseWebsite;
        private DevExpress.XtraEditors.SimpleButton btnDownloadFile;
        private DevExpress.XtraEditors.SimpleButton btnProxySettings;
        private DevExpress.XtraEditors.SimpleButton btnSpeedTest;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
    }
}
