namespace DraveTor.UI.Forms
{
    partial class form_EmailChange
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
            this.lblCurrentEmailCaption = new DevExpress.XtraEditors.LabelControl();
            this.lblCurrentEmail = new DevExpress.XtraEditors.LabelControl();
            this.lblEmail = new DevExpress.XtraEditors.LabelControl();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.lblConfirmEmail = new DevExpress.XtraEditors.LabelControl();
            this.txtConfirmEmail = new DevExpress.XtraEditors.TextEdit();
            this.lblError = new DevExpress.XtraEditors.LabelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmEmail.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCurrentEmailCaption
            // 
            this.lblCurrentEmailCaption.Location = new System.Drawing.Point(12, 15);
            this.lblCurrentEmailCaption.Name = "lblCurrentEmailCaption";
            this.lblCurrentEmailCaption.TabIndex = 0;
            this.lblCurrentEmailCaption.Text = "Current email:";
            // 
            // lblCurrentEmail
            // 
            this.lblCurrentEmail.Location = new System.Drawing.Point(110, 15);
            this.lblCurrentEmail.Name = "lblCurrentEmail";
            this.lblCurrentEmail.TabIndex = 1;
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new System.Drawing.Point(12, 44);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.TabIndex = 2;
            this.lblEmail.Text = "New email:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(110, 41);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Properties.MaxLength = 255;
            this.txtEmail.Size = new System.Drawing.Size(260, 20);
            this.txtEmail.TabIndex = 3;
            // 
            // lblConfirmEmail
            // 
            this.lblConfirmEmail.Location = new System.Drawing.Point(12, 70);
            this.lblConfirmEmail.Name = "lblConfirmEmail";
            this.lblConfirmEmail.TabIndex = 4;
            this.lblConfirmEmail.Text = "Confirm email:";
            // 
            // txtConfirmEmail
            // 
            this.txtConfirmEmail.Location = new System.Drawing.Point(110, 67);
            this.txtConfirmEmail.Name = "txtConfirmEmail";
            this.txtConfirmEmail.Properties.MaxLength = 255;
            this.txtConfirmEmail.Size = new System.Drawing.Size(260, 20);
            this.txtConfirmEmail.TabIndex = 5;
            // 
            // lblError
            // 
            this.lblError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblError.Appearance.Options.UseForeColor = true;
            this.lblError.Location = new System.Drawing.Point(12, 96);
            this.lblError.Name = "lblError";
            this.lblError.TabIndex = 6;
            this.lblError.Text = "Please enter a valid email address twice.";
            this.lblError.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(214, 116);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(295, 116);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            // 
            // form_EmailChange
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(382, 151);
            this.Controls.Add(this.lblCurrentEmailCaption);
            this.Controls.Add(this.lblCurrentEmail);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblConfirmEmail);
            this.Controls.Add(this.txtConfirmEmail);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_EmailChange";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recovery Email...";
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmEmail.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblCurrentEmailCaption;
        private DevExpress.XtraEditors.LabelControl lblCurrentEmail;
        private DevExpress.XtraEditors.LabelControl lblEmail;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.LabelControl lblConfirmEmail;
        private DevExpress.XtraEditors.TextEdit txtConfirmEmail;
        private DevExpress.XtraEditors.LabelControl lblError;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
