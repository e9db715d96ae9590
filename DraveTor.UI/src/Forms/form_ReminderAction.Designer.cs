namespace DraveTor.UI.Forms
{
    partial class form_ReminderAction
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnCompleted = new DevExpress.XtraEditors.SimpleButton();
            this.btnPostpone = new DevExpress.XtraEditors.SimpleButton();
            this.btnDismiss = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(360, 90);
            this.lblMessage.TabIndex = 0;
            // 
            // btnCompleted
            // 
            this.btnCompleted.Location = new System.Drawing.Point(135, 112);
            this.btnCompleted.Name = "btnCompleted";
            this.btnCompleted.Size = new System.Drawing.Size(75, 23);
            this.btnCompleted.TabIndex = 1;
            this.btnCompleted.Text = "&Completed";
            this.btnCompleted.Click += new System.EventHandler(this.btnCompleted_Click);
            // 
            // btnPostpone
            // 
            this.btnPostpone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnPostpone.Location = new System.Drawing.Point(216, 112);
            this.btnPostpone.Name = "btnPostpone";
            this.btnPostpone.Size = new System.Drawing.Size(75, 23);
            this.btnPostpone.TabIndex = 2;
            this.btnPostpone.Text = "&Remind Later";
            // 
            // btnDismiss
            // 
            this.btnDismiss.Location = new System.Drawing.Point(297, 112);
            this.btnDismiss.Name = "btnDismiss";
            this.btnDismiss.Size = new System.Drawing.Size(75, 23);
            this.btnDismiss.TabIndex = 3;
            this.btnDismiss.Text = "&Dismiss";
            this.btnDismiss.Click += new System.EventHandler(this.btnDismiss_Click);
            // 
            // form_ReminderAction
            // 
            this.AcceptButton = this.btnPostpone;
            this.CancelButton = this.btnPostpone;
            this.ClientSize = new System.Drawing.Size(384, 147);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnCompleted);
            this.Controls.Add(this.btnPostpone);
            this.Controls.Add(this.btnDismiss);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_ReminderAction";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblMessage;
        private DevExpress.XtraEditors.SimpleButton btnCompleted;
        private DevExpress.XtraEditors.SimpleButton btnPostpone;
        private DevExpress.XtraEditors.SimpleButton btnDismiss;
    }
}
