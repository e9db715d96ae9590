namespace DraveTor.UI.Forms
{
    partial class form_CurrencySymbolPreference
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
            this.lblCurrencySymbol = new DevExpress.XtraEditors.LabelControl();
            this.txtCurrencySymbol = new DevExpress.XtraEditors.TextEdit();
            this.lblCurrencyIsoSymbol = new DevExpress.XtraEditors.LabelControl();
            this.txtCurrencyIsoSymbol = new DevExpress.XtraEditors.TextEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrencySymbol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrencyIsoSymbol.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCurrencySymbol
            // 
            this.lblCurrencySymbol.Location = new System.Drawing.Point(12, 15);
            this.lblCurrencySymbol.Name = "lblCurrencySymbol";
            this.lblCurrencySymbol.TabIndex = 0;
            this.lblCurrencySymbol.Text = "Currency Symbol:";
            // 
            // txtCurrencySymbol
            // 
            this.txtCurrencySymbol.Location = new System.Drawing.Point(132, 12);
            this.txtCurrencySymbol.Name = "txtCurrencySymbol";
            this.txtCurrencySymbol.Properties.MaxLength = 5;
            this.txtCurrencySymbol.Size = new System.Drawing.Size(200, 20);
            this.txtCurrencySymbol.TabIndex = 1;
            // 
            // lblCurrencyIsoSymbol
            // 
            this.lblCurrencyIsoSymbol.Location = new System.Drawing.Point(12, 41);
            this.lblCurrencyIsoSymbol.Name = "lblCurrencyIsoSymbol";
            this.lblCurrencyIsoSymbol.TabIndex = 2;
            this.lblCurrencyIsoSymbol.Text = "Currency ISO Code:";
            // 
            // txtCurrencyIsoSymbol
            // 
            this.txtCurrencyIsoSymbol.Location = new System.Drawing.Point(132, 38);
            this.txtCurrencyIsoSymbol.Name = "txtCurrencyIsoSymbol";
            this.txtCurrencyIsoSymbol.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCurrencyIsoSymbol.Properties.MaxLength = 3;
            this.txtCurrencyIsoSymbol.Size = new System.Drawing.Size(200, 20);
            this.txtCurrencyIsoSymbol.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(176, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(257, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            // 
            // form_CurrencySymbolPreference
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 105);
            this.Controls.Add(this.lblCurrencySymbol);
            this.Controls.Add(this.txtCurrencySymbol);
            this.Controls.Add(this.lblCurrencyIsoSymbol);
            this.Controls.Add(this.txtCurrencyIsoSymbol);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_CurrencySymbolPreference";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Currency Preference...";
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrencySymbol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrencyIsoSymbol.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblCurrencySymbol;
        private DevExpress.XtraEditors.TextEdit txtCurrencySymbol;
        private DevExpress.XtraEditors.LabelControl lblCurrencyIsoSymbol;
        private DevExpress.XtraEditors.TextEdit txtCurrencyIsoSymbol;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
