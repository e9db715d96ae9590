/*
 * Holds one financial-year label, such as 2022/2023, produced by Device.GetYears.
 */
namespace DraveTor.BusinessObjects
{
    public class FinancialYear
    {
        public string Year { get; set; }
    }
}
