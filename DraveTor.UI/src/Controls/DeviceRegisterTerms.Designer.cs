namespace DraveTor.UI.Controls
{
    partial class DeviceRegisterTerms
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
            this.memTerms = new DevExpress.XtraEditors.MemoEdit();
            this.chkAccept = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memTerms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAccept.Properties)).BeginInit();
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
            this.lblTitle.Text = "Terms and Conditions";
            // 
            // memTerms
            // 
            this.memTerms.Location = new System.Drawing.Point(178, 44);
            this.memTerms.Name = "memTerms";
            this.memTerms.Properties.ReadOnly = true;
            this.memTerms.Size = new System.Drawing.Size(430, 230);
            this.memTerms.TabIndex = 0;
            // 
            // chkAccept
            // 
            this.chkAccept.Location = new System.Drawing.Point(178, 285);
            this.chkAccept.Name = "chkAccept";
            this.chkAccept.Properties.Caption = "I accept the terms and conditions.";
            this.chkAccept.Size = new System.Drawing.Size(430, 19);
            this.chkAccept.TabIndex = 1;
            this.chkAccept.CheckedChanged += new System.EventHandler(this.chkAccept_CheckedChanged);
            // 
            // DeviceRegisterTerms
            // 
            this.Controls.Add(this.chkAccept);
            this.Controls.Add(this.memTerms);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picSide);
            this.Name = "DeviceRegisterTerms";
            this.Size = new System.Drawing.Size(625, 322);
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memTerms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAccept.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picSide;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.MemoEdit memTerms;
        private DevExpress.XtraEditors.CheckEdit chkAccept;
    }
}
