namespace DraveTor.UI.Forms
{
    partial class form_DeviceRegister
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
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem2 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(form_DeviceRegister));
            this.controlPlaceholder = new System.Windows.Forms.Panel();
            this.deviceRegisterSettings1 = new DraveTor.UI.Controls.DeviceRegisterSettings();
            this.panel2 = new System.Windows.Forms.Panel();
            this.picFacebookLike = new System.Windows.Forms.PictureBox();
            this.picFacebookShare = new System.Windows.Forms.PictureBox();
            this.btnBack = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.controlPlaceholder.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFacebookLike)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFacebookShare)).BeginInit();
            this.SuspendLayout();
            // 
            // controlPlaceholder
            // 
            this.controlPlaceholder.Controls.Add(this.deviceRegisterSettings1);
            this.controlPlaceholder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlPlaceholder.Location = new System.Drawing.Point(0, 0);
            this.controlPlaceholder.Name = "controlPlaceholder";
            this.controlPlaceholder.Size = new System.Drawing.Size(625, 322);
            this.controlPlaceholder.TabIndex = 0;
            // 
            // deviceRegisterSettings1
            // 
            this.deviceRegisterSettings1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceRegisterSettings1.Location = new System.Drawing.Point(0, 0);
            this.deviceRegisterSettings1.Name = "deviceRegisterSettings1";
            this.deviceRegisterSettings1.Size = new System.Drawing.Size(625, 322);
            this.deviceRegisterSettings1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.picFacebookLike);
            this.panel2.Controls.Add(this.picFacebookShare);
            this.panel2.Controls.Add(this.btnBack);
            this.panel2.Controls.Add(this.btnNext);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 322);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(625, 27);
            this.panel2.TabIndex = 104;
            // 
            // picFacebookLike
            // 
            this.picFacebookLike.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFacebookLike.Dock = System.Windows.Forms.DockStyle.Left;
            this.picFacebookLike.Image = global::DraveTor.UI.Properties.Resources.like;
            this.picFacebookLike.Location = new System.Drawing.Point(38, 0);
            this.picFacebookLike.Name = "picFacebookLike";
            this.picFacebookLike.Size = new System.Drawing.Size(38, 27);
            this.picFacebookLike.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            toolTipTitleItem1.Text = "Like";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Like on Facebook";
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "Like Little LogBook on our Facebook page.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.toolTipController1.SetSuperTip(this.picFacebookLike, superToolTip1);
            this.picFacebookLike.TabIndex = 7;
            this.picFacebookLike.TabStop = false;
            this.toolTipController1.SetToolTipIconType(this.picFacebookLike, (DevExpress.Utils.ToolTipIconType)5);
            this.picFacebookLike.Click += new System.EventHandler(this.picFacebookLike_Click);
            // 
            // picFacebookShare
            // 
            this.picFacebookShare.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFacebookShare.Dock = System.Windows.Forms.DockStyle.Left;
            this.picFacebookShare.Image = global::DraveTor.UI.Properties.Resources.facebook;
            this.picFacebookShare.Location = new System.Drawing.Point(0, 0);
            this.picFacebookShare.Name = "picFacebookShare";
            this.picFacebookShare.Size = new System.Drawing.Size(38, 27);
            this.picFacebookShare.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            toolTipTitleItem3.Text = "Share";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Share on Facebook.";
            toolTipTitleItem4.LeftIndent = 6;
            toolTipTitleItem4.Text = "Tell all your friends about Little LogBook on Facebook.";
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem2);
            superToolTip2.Items.Add(toolTipSeparatorItem2);
            superToolTip2.Items.Add(toolTipTitleItem4);
            this.toolTipController1.SetSuperTip(this.picFacebookShare, superToolTip2);
            this.picFacebookShare.TabIndex = 6;
            this.picFacebookShare.TabStop = false;
            this.toolTipController1.SetToolTipIconType(this.picFacebookShare, (DevExpress.Utils.ToolTipIconType)5);
            this.picFacebookShare.Click += new System.EventHandler(this.picFacebookShare_Click);
            // 
            // btnBack
            // 
            this.btnBack.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnBack.Location = new System.Drawing.Point(400, 0);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 27);
            this.btnBack.TabIndex = 3;
            this.btnBack.Text = "&Back";
            this.btnBack.Visible = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnNext.Location = new System.Drawing.Point(475, 0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 27);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "&Next";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(550, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // form_DeviceRegister
            // 
            this.ClientSize = new System.Drawing.Size(628, 352);
            this.Controls.Add(this.controlPlaceholder);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "form_DeviceRegister";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Register New Device";
            this.TopMost = true;
            this.controlPlaceholder.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picFacebookLike)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFacebookShare)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel controlPlaceholder;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btnBack;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DraveTor.UI.Controls.DeviceRegisterSettings deviceRegisterSettings1;
        private System.Windows.Forms.PictureBox picFacebookShare;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private System.Windows.Forms.PictureBox picFacebookLike;
    }
}
