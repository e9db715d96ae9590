namespace DraveTor.UI.Forms
{
    /// <summary>
    /// The support desk form for a suggestion: it goes to the desk as a low priority ticket.
    /// </summary>
    public partial class form_SuggestionBox : form_SupportDesk
    {
        public form_SuggestionBox(EnumContactType ContactType)
            : base(ContactType)
        {
            InitializeComponent();
        }
    }
}
