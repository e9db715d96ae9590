namespace DraveTor.UI.Controls
{
    partial class DeviceRegisterTip2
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
            this.picSide = new System.Windows.Forms.PictureBox();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.lblText = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).BeginInit();
            this.SuspendLayout();
            // 
            // picSide
            // 
            this.picSide.Dock = System.Windows.Forms.DockStyle.Left;
            this.picSide.Image = global::DraveTor.UI.Properties.Resources.LLB_car2;
            this.picSide.Name = "picSide";
            this.picSide.Size = new System.Drawing.Size(164, 322);
            this.picSide.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSide.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Location = new System.Drawing.Point(178, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Tip: Your Password";
            // 
            // lblText
            // 
            this.lblText.Appearance.Options.UseTextOptions = true;
            this.lblText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblText.Location = new System.Drawing.Point(178, 44);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(430, 260);
            this.lblText.Text = "Each time the device is plugged in, or trips are downloaded, the vehicle's password is asked for.\r\n\r\n" +
                "On your own computer you can tick Remember Me when you log in, so that the saved password is used from then on.";
            // 
            // DeviceRegisterTip2
            // 
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picSide);
            this.Name = "DeviceRegisterTip2";
            this.Size = new System.Drawing.Size(625, 322);
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picSide;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.LabelControl lblText;
    }
}
