namespace DraveTor.UI.Forms
{
    partial class form_SuggestionBox
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // form_SuggestionBox
            // 
            this.Name = "form_SuggestionBox";
            this.Text = "Suggestion Box...";
            this.ResumeLayout(false);
        }
    }
}
