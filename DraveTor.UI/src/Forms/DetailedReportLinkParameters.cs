using DraveTor.BusinessObjects;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// The Tag of a detailed financial-year report button: the year and the page orientation.
    /// </summary>
    public class DetailedReportLinkParameters
    {
        public FinancialYear FinancialYear { get; set; }

        public bool IsLandscape { get; set; }
    }
}
