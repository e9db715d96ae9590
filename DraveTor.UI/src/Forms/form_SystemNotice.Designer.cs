namespace DraveTor.UI.Forms
{
    partial class form_SystemNotice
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
            this.memMessage = new DevExpress.XtraEditors.MemoEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDismiss = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.memMessage.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // memMessage
            // 
            this.memMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memMessage.Location = new System.Drawing.Point(3, 3);
            this.memMessage.Name = "memMessage";
            this.memMessage.Properties.ReadOnly = true;
            this.memMessage.Size = new System.Drawing.Size(478, 258);
            this.memMessage.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnDismiss);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 261);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(478, 27);
            this.panel1.TabIndex = 1;
            // 
            // btnDismiss
            // 
            this.btnDismiss.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDismiss.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDismiss.Location = new System.Drawing.Point(283, 0);
            this.btnDismiss.Name = "btnDismiss";
            this.btnDismiss.Size = new System.Drawing.Size(120, 27);
            this.btnDismiss.TabIndex = 0;
            this.btnDismiss.Text = "&Don't show again";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Location = new System.Drawing.Point(403, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 27);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            // 
            // form_SystemNotice
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(484, 291);
            this.Controls.Add(this.memMessage);
            this.Controls.Add(this.panel1);
            this.Name = "form_SystemNotice";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.memMessage.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected DevExpress.XtraEditors.MemoEdit memMessage;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnDismiss;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
