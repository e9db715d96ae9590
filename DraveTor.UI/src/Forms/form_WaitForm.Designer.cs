namespace DraveTor.UI.Forms
{
    partial class form_WaitForm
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
            this.lblCaption = new DevExpress.XtraEditors.LabelControl();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.prgMarquee = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblCaption.Appearance.Options.UseFont = true;
            this.lblCaption.Location = new System.Drawing.Point(12, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(84, 16);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "Please Wait";
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(12, 36);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(59, 13);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "Loading ...";
            // 
            // prgMarquee
            // 
            this.prgMarquee.Location = new System.Drawing.Point(12, 60);
            this.prgMarquee.Name = "prgMarquee";
            this.prgMarquee.Size = new System.Drawing.Size(296, 12);
            this.prgMarquee.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.prgMarquee.TabIndex = 2;
            // 
            // form_WaitForm
            // 
            this.ClientSize = new System.Drawing.Size(320, 84);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.prgMarquee);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "form_WaitForm";
            this.Text = "Please Wait";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblCaption;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private System.Windows.Forms.ProgressBar prgMarquee;
    }
}
