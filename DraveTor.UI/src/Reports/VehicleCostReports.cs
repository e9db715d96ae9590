using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;

namespace DraveTor.UI.Reports
{
    /// <summary>
    /// The vehicle's expenses in a period, one line each, with the total amount and fuel volume at
    /// the top.
    /// </summary>
    public class VehicleCostWithoutAttachmentsDetailReport : ColumnReport<Expenses>
    {
        public VehicleCostWithoutAttachmentsDetailReport(List<Expenses> Expenses, BusinessObjects.Device Device, DateTime StartDate, DateTime EndDate)
            : base("Vehicle Expense Report", Subtitles(Expenses, Device, StartDate, EndDate), Expenses, Columns())
        {
        }

        private static string VolumeSymbol => Geometry.UseGallons ? "gal." : "L";

        private static float Volume(Expenses Row) => Geometry.UseGallons ? (float)(Row.Volume / Geometrics.Constants.GALLON_2_LITRES_RATIO) : Row.Volume;

        private static IEnumerable<string> Subtitles(List<Expenses> Expenses, BusinessObjects.Device Device, DateTime StartDate, DateTime EndDate)
        {
            return VehicleAndPeriod(Device, StartDate, EndDate).Concat(new[] { string.Format("Total: {0} {1}   Fuel: {2} {3}", Geometry.CurrencySymbol, FormatNumber(Expenses.Sum(item => item.Value)), FormatNumber(Expenses.Sum(Volume)), VolumeSymbol) });
        }

        private static IEnumerable<Column> Columns()
        {
            yield return new Column("Date", 140, row => row.DateTimeIncurredLocalText);
            yield return new Column("Item Type", 80, row => row.ItemTypeText);
            yield return new Column("Description", 230, row => row.TypeText);
            yield return new Column("Volume (" + VolumeSymbol + ")", 90, row => FormatNonZero(Volume(row)), true);
            yield return new Column("Amount (" + Geometry.CurrencySymbol + ")", 110, row => FormatNumber(row.Value), true);
        }
    }

    /// <summary>
    /// The expense report with each expense's attachments under its line: images printed, PDF
    /// files named.
    /// </summary>
    public class VehicleCostDetailReport : VehicleCostWithoutAttachmentsDetailReport
    {
        private const float ImageWidth = 200F;
        private const float ImageHeight = 150F;

        public VehicleCostDetailReport(List<Expenses> Expenses, BusinessObjects.Device Device, DateTime StartDate, DateTime EndDate)
            : base(Expenses, Device, StartDate, EndDate)
        {
        }

        /// <summary>
        /// Images are laid left to right, starting a new row when the next one does not fit.
        /// </summary>
        protected override void AddRowDetails(XRControlCollection Controls, Expenses Row, float Top)
        {
            float left = 0;
            foreach (ExpenseAttachment attachment in Row.ImageAttachments)
            {
                if (left + ImageWidth > this.PrintableWidth)
                {
                    left = 0;
                    Top += ImageHeight;
                }
                Controls.Add(new XRPictureBox { Image = Image.FromStream(new MemoryStream(attachment.Content)), LocationFloat = new PointFloat(left, Top), SizeF = new SizeF(ImageWidth, ImageHeight) });
                left += ImageWidth;
            }
            if (left > 0)
                Top += ImageHeight;

            string pdfs = string.Join(", ", Row.PdfAttachments.Select(item => item.AttachmentFilename + "." + item.AttachmentFileExtension));
            if (pdfs.Length > 0)
                Controls.Add(new XRLabel { Text = "PDF attachments: " + pdfs, Font = new Font("Arial", 8F, FontStyle.Italic), LocationFloat = new PointFloat(0F, Top), SizeF = new SizeF(this.PrintableWidth, 16F), Padding = new PaddingInfo(2, 2, 1, 1, 100F) });
        }
    }
}
