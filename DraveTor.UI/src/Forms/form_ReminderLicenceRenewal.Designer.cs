namespace DraveTor.UI.Forms
{
    partial class form_ReminderLicenceRenewal
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // form_ReminderLicenceRenewal
            // 
            this.Name = "form_ReminderLicenceRenewal";
            this.Text = "Licence Renewal Reminder";
            this.ResumeLayout(false);
        }
    }
}
