namespace DraveTor.UI.Controls
{
    partial class DeviceUserSecurity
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
            this.lblQuestion1 = new DevExpress.XtraEditors.LabelControl();
            this.cboQuestion1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblAnswer1 = new DevExpress.XtraEditors.LabelControl();
            this.txtAnswer1 = new DevExpress.XtraEditors.TextEdit();
            this.lblQuestion2 = new DevExpress.XtraEditors.LabelControl();
            this.cboQuestion2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblAnswer2 = new DevExpress.XtraEditors.LabelControl();
            this.txtAnswer2 = new DevExpress.XtraEditors.TextEdit();
            this.lblQuestion3 = new DevExpress.XtraEditors.LabelControl();
            this.cboQuestion3 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblAnswer3 = new DevExpress.XtraEditors.LabelControl();
            this.txtAnswer3 = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboQuestion1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnswer1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboQuestion2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnswer2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboQuestion3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnswer3.Properties)).BeginInit();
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
            this.lblTitle.Text = "Security Questions";
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(178, 44);
            this.lblText.Name = "lblText";
            this.lblText.Text = "These answers prove who you are if you forget the device password.";
            // 
            // lblQuestion1
            // 
            this.lblQuestion1.Location = new System.Drawing.Point(178, 79);
            this.lblQuestion1.Name = "lblQuestion1";
            this.lblQuestion1.Text = "Question 1:";
            // 
            // cboQuestion1
            // 
            this.cboQuestion1.Location = new System.Drawing.Point(260, 76);
            this.cboQuestion1.Name = "cboQuestion1";
            this.cboQuestion1.Size = new System.Drawing.Size(348, 20);
            this.cboQuestion1.TabIndex = 0;
            // 
            // lblAnswer1
            // 
            this.lblAnswer1.Location = new System.Drawing.Point(178, 105);
            this.lblAnswer1.Name = "lblAnswer1";
            this.lblAnswer1.Text = "Answer:";
            // 
            // txtAnswer1
            // 
            this.txtAnswer1.Location = new System.Drawing.Point(260, 102);
            this.txtAnswer1.Name = "txtAnswer1";
            this.txtAnswer1.Properties.MaxLength = 255;
            this.txtAnswer1.Size = new System.Drawing.Size(348, 20);
            this.txtAnswer1.TabIndex = 1;
            // 
            // lblQuestion2
            // 
            this.lblQuestion2.Location = new System.Drawing.Point(178, 149);
            this.lblQuestion2.Name = "lblQuestion2";
            this.lblQuestion2.Text = "Question 2:";
            // 
            // cboQuestion2
            // 
            this.cboQuestion2.Location = new System.Drawing.Point(260, 146);
            this.cboQuestion2.Name = "cboQuestion2";
            this.cboQuestion2.Size = new System.Drawing.Size(348, 20);
            this.cboQuestion2.TabIndex = 2;
            // 
            // lblAnswer2
            // 
            this.lblAnswer2.Location = new System.Drawing.Point(178, 175);
            this.lblAnswer2.Name = "lblAnswer2";
            this.lblAnswer2.Text = "Answer:";
            // 
            // txtAnswer2
            // 
            this.txtAnswer2.Location = new System.Drawing.Point(260, 172);
            this.txtAnswer2.Name = "txtAnswer2";
            this.txtAnswer2.Properties.MaxLength = 255;
            this.txtAnswer2.Size = new System.Drawing.Size(348, 20);
            this.txtAnswer2.TabIndex = 3;
            // 
            // lblQuestion3
            // 
            this.lblQuestion3.Location = new System.Drawing.Point(178, 219);
            this.lblQuestion3.Name = "lblQuestion3";
            this.lblQuestion3.Text = "Question 3:";
            // 
            // cboQuestion3
            // 
            this.cboQuestion3.Location = new System.Drawing.Point(260, 216);
            this.cboQuestion3.Name = "cboQuestion3";
            this.cboQuestion3.Size = new System.Drawing.Size(348, 20);
            this.cboQuestion3.TabIndex = 4;
            // 
            // lblAnswer3
            // 
            this.lblAnswer3.Location = new System.Drawing.Point(178, 245);
            this.lblAnswer3.Name = "lblAnswer3";
            this.lblAnswer3.Text = "Answer:";
            // 
            // txtAnswer3
            // 
            this.txtAnswer3.Location = new System.Drawing.Point(260, 242);
            this.txtAnswer3.Name = "txtAnswer3";
            this.txtAnswer3.Properties.MaxLength = 255;
            this.txtAnswer3.Size = new System.Drawing.Size(348, 20);
            this.txtAnswer3.TabIndex = 5;
            // 
            // DeviceUserSecurity
            // 
            this.Controls.Add(this.txtAnswer3);
            this.Controls.Add(this.lblAnswer3);
            this.Controls.Add(this.cboQuestion3);
            this.Controls.Add(this.lblQuestion3);
            this.Controls.Add(this.txtAnswer2);
            this.Controls.Add(this.lblAnswer2);
            this.Controls.Add(this.cboQuestion2);
            this.Controls.Add(this.lblQuestion2);
            this.Controls.Add(this.txtAnswer1);
            this.Controls.Add(this.lblAnswer1);
            this.Controls.Add(this.cboQuestion1);
            this.Controls.Add(this.lblQuestion1);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picSide);
            this.Name = "DeviceUserSecurity";
            this.Size = new System.Drawing.Size(625, 322);
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboQuestion1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnswer1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboQuestion2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnswer2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboQuestion3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnswer3.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picSide;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.LabelControl lblText;
        private DevExpress.XtraEditors.LabelControl lblQuestion1;
        private DevExpress.XtraEditors.ComboBoxEdit cboQuestion1;
        private DevExpress.XtraEditors.LabelControl lblAnswer1;
        private DevExpress.XtraEditors.TextEdit txtAnswer1;
        private DevExpress.XtraEditors.LabelControl lblQuestion2;
        private DevExpress.XtraEditors.ComboBoxEdit cboQuestion2;
        private DevExpress.XtraEditors.LabelControl lblAnswer2;
        private DevExpress.XtraEditors.TextEdit txtAnswer2;
        private DevExpress.XtraEditors.LabelControl lblQuestion3;
        private DevExpress.XtraEditors.ComboBoxEdit cboQuestion3;
        private DevExpress.XtraEditors.LabelControl lblAnswer3;
        private DevExpress.XtraEditors.TextEdit txtAnswer3;
    }
}
