using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace DraveTor.UI.Reports
{
    /// <summary>
    /// The layout the trip and cost reports share: a title with the vehicle, period and totals on
    /// the first page, the column headings on every page and the page number at the foot. Column
    /// widths are shares of the printable width, so a landscape report spreads the same columns
    /// wider. The detail band is rebuilt for every row, as SmartGridReport does, so that a row can
    /// carry its own style and extra content.
    /// </summary>
    public abstract class ColumnReport<T> : XtraReport
    {
        /// <summary>
        /// A column: its heading, its share of the width and the text it shows for a row.
        /// Numbers are right-aligned.
        /// </summary>
        protected class Column
        {
            public Column(string Header, float Width, Func<T, string> Text, bool IsNumber = false)
            {
                this.Header = Header;
                this.Width = Width;
                this.Text = Text;
                this.IsNumber = IsNumber;
            }

            public string Header { get; }
            public float Width { get; }
            public Func<T, string> Text { get; }
            public bool IsNumber { get; }
        }

        private const float RowHeight = 16F;
        private readonly T[] _rows;
        private readonly Column[] _columns;
        private int _rowIndex;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRLabel lblTitle;
        private DevExpress.XtraReports.UI.XRLabel lblSubtitle;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;

        /// <summary>
        /// Subtitles are printed one to a line below the title.
        /// </summary>
        protected ColumnReport(string Title, IEnumerable<string> Subtitles, IEnumerable<T> Rows, IEnumerable<Column> Columns)
        {
            this.InitializeComponent();
            this._rows = Rows.ToArray();
            this._columns = Columns.ToArray();
            this.lblTitle.Text = Title;
            this.lblSubtitle.Text = Lines(Subtitles.ToArray());
            this.Detail.BeforePrint += Detail_BeforePrint;
            this.PageHeader.BeforePrint += PageHeader_BeforePrint;
        }

        /// <summary>
        /// The width between the margins, which turns with the page.
        /// </summary>
        protected float PrintableWidth => this.PageWidth - this.Margins.Left - this.Margins.Right;

        /// <summary>
        /// Italic rows are the odometer lines of the trip reports.
        /// </summary>
        protected virtual bool IsItalic(T Row)
        {
            return false;
        }

        /// <summary>
        /// Adds anything printed under a row's line, starting at Top; the band grows to hold it.
        /// </summary>
        protected virtual void AddRowDetails(XRControlCollection Controls, T Row, float Top)
        {
        }

        /// <summary>
        /// The vehicle and period lines every report starts with.
        /// </summary>
        protected static string[] VehicleAndPeriod(BusinessObjects.Device Device, DateTime StartDate, DateTime EndDate)
        {
            return new[] { "Vehicle: " + Device.RegistrationNumber + " (" + Device.Make + ")", "Period: " + StartDate.ToString("dd MMM yyyy") + " to " + EndDate.ToString("dd MMM yyyy") };
        }

        protected static string FormatNumber(double Value)
        {
            return Geometrics.Geometry.FormatDecimal(Value, 2);
        }

        /// <summary>
        /// Blank for zero, so that empty amounts do not crowd the page.
        /// </summary>
        protected static string FormatNonZero(double Value)
        {
            return Value == 0 ? "" : FormatNumber(Value);
        }

        /// <summary>
        /// The texts that are not empty, one to a line.
        /// </summary>
        protected static string Lines(params string[] Texts)
        {
            return string.Join(Environment.NewLine, Texts.Where(item => !string.IsNullOrEmpty(item)));
        }

        /// <summary>
        /// Lays one label per column from the left, each as wide as its share of the width.
        /// </summary>
        private void AddLine(XRControlCollection Controls, Func<Column, string> Text, Font Font)
        {
            float total = this._columns.Sum(item => item.Width);
            float left = 0;
            foreach (Column column in this._columns)
            {
                float width = this.PrintableWidth * column.Width / total;
                Controls.Add(new XRLabel
                {
                    Text = Text(column),
                    Font = Font,
                    LocationFloat = new PointFloat(left, 0F),
                    SizeF = new SizeF(width, RowHeight),
                    Padding = new PaddingInfo(2, 2, 1, 1, 100F),
                    TextAlignment = column.IsNumber ? TextAlignment.TopRight : TextAlignment.TopLeft
                });
                left += width;
            }
        }

        private void PageHeader_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Rebuilt on each page: a page keeps the labels it printed.
            this.PageHeader.Controls.Clear();
            this.AddLine(this.PageHeader.Controls, column => column.Header, new Font("Arial", 8F, FontStyle.Bold));
            this.PageHeader.Controls.Add(new XRLine { LocationFloat = new PointFloat(0F, RowHeight), SizeF = new SizeF(this.PrintableWidth, 2F) });
        }

        /// <summary>
        /// Advances once per detail print, in step with the rows bound in OnDataSourceDemanded.
        /// </summary>
        private void Detail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            this.Detail.Controls.Clear();
            if (this._rowIndex >= this._rows.Length)
                return;

            T row = this._rows[this._rowIndex++];
            this.AddLine(this.Detail.Controls, column => column.Text(row), new Font("Arial", 8F, this.IsItalic(row) ? FontStyle.Italic : FontStyle.Regular));
            this.AddRowDetails(this.Detail.Controls, row, RowHeight);
        }

        /// <summary>
        /// The title, subtitle and footer take the page's width here, once a derived report has
        /// turned the page.
        /// </summary>
        protected override void OnDataSourceDemanded(EventArgs e)
        {
            this.DataSource = this._rows;
            this._rowIndex = 0;
            this.lblTitle.SizeF = new SizeF(this.PrintableWidth, 30F);
            this.lblSubtitle.SizeF = new SizeF(this.PrintableWidth, RowHeight);
            this.xrLine1.SizeF = new SizeF(this.PrintableWidth, 2F);
            this.xrPageInfo1.LocationFloat = new PointFloat(this.PrintableWidth - 100F, 4F);
            base.OnDataSourceDemanded(e);
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.lblTitle = new DevExpress.XtraReports.UI.XRLabel();
            this.lblSubtitle = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            this.xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.HeightF = RowHeight;
            this.Detail.Name = "Detail";
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
                    this.lblTitle,
                    this.lblSubtitle});
            this.ReportHeader.HeightF = 60F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.lblTitle.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // lblSubtitle
            // 
            this.lblSubtitle.Font = new System.Drawing.Font("Arial", 9F);
            this.lblSubtitle.LocationFloat = new DevExpress.Utils.PointFloat(0F, 34F);
            this.lblSubtitle.Name = "lblSubtitle";
            this.lblSubtitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 10, 100F);
            // 
            // PageHeader
            // 
            this.PageHeader.HeightF = 20F;
            this.PageHeader.Name = "PageHeader";
            // 
            // xrLine1
            // 
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLine1.Name = "xrLine1";
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Font = new System.Drawing.Font("Arial", 8F);
            this.xrPageInfo1.Format = "Page {0} of {1}";
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.SizeF = new System.Drawing.SizeF(100F, 20F);
            this.xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
                    this.xrLine1,
                    this.xrPageInfo1});
            this.PageFooter.HeightF = 30F;
            this.PageFooter.Name = "PageFooter";
            // 
            // ColumnReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
                    this.Detail,
                    this.ReportHeader,
                    this.PageHeader,
                    this.PageFooter});
            this.Margins = new System.Drawing.Printing.Margins(100, 100, 100, 100);
            this.Version = "13.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
