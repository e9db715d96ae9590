namespace DraveTor.UI.Forms
{
    partial class form_ReminderServiceInterval
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // form_ReminderServiceInterval
            // 
            this.Name = "form_ReminderServiceInterval";
            this.Text = "Service Interval Reminder";
            this.ResumeLayout(false);
        }
    }
}
