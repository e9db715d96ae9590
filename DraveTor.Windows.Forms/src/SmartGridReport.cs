/*
 * Prints the rows of a SmartGrid as a landscape report, building the column-header band and each
 * detail row at print time from the grid's columns. OnDataSourceDemanded loads and caches the
 * grid's columns and rows, resets the row counter and hands the rows to the report as its data
 * source. Detail_BeforePrint then takes one cached row per call and lays out one control per
 * column from left to right. The title band shows only when header text is given, and the
 * column-header band only when IncludeColumnHeaders is set.
 */
namespace DraveTor.Windows.Forms
{
    public class SmartGridReport : DevExpress.XtraReports.UI.XtraReport
    {
        private DraveTor.Windows.Forms.SmartGrid _smartGrid;
        /// <summary>
        /// Filled once by GetSmartGridProperties, together with _smartGridDatasource, and reused
        /// for the life of the report.
        /// </summary>
        private System.Collections.Generic.List<DraveTor.Windows.Forms.SmartColumn> _smartGridColumns;
        private object[] _smartGridDatasource;
        /// <summary>
        /// Index of the next row Detail_BeforePrint prints; reset to 0 in OnDataSourceDemanded so a
        /// new data request starts again from the first row.
        /// </summary>
        private int rowIndex;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRLabel lblReportHeader;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private string _reportHeader = "";
        private bool _includeColumnHeaders = true;
        public SmartGridReport(DraveTor.Windows.Forms.SmartGrid SmartGrid, string ReportHeader, bool IncludeColumnHeaders) : 
                base()
        {
            this.InitializeComponent();
            this.Landscape = true;
            this._reportHeader = ReportHeader;
            this._includeColumnHeaders = IncludeColumnHeaders;
            this._smartGrid = SmartGrid;
            // Handlers are attached after InitializeComponent so the bands exist; grid data is not
            // read here but on first demand.
            this.Detail.BeforePrint += Detail_BeforePrint;
            this.PageHeader.BeforePrint += PageHeader_BeforePrint;
            this.PageFooter.BeforePrint += PageFooter_BeforePrint;
            this.ReportHeader.BeforePrint += ReportHeader_BeforePrint;
            this.lblReportHeader.BeforePrint += lblReportHeader_BeforePrint;
        }
        private void lblReportHeader_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Reads the Visible flag that ReportHeader_BeforePrint sets, so a hidden title band
            // keeps its placeholder text.
            if (this.ReportHeader.Visible)
                this.lblReportHeader.Text = this._reportHeader;
        }
        private void ReportHeader_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Null or empty header text hides the whole title band.
            this.ReportHeader.Visible = (!System.String.IsNullOrEmpty(this._reportHeader)) ;
        }
        private void PageFooter_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }
        /// <summary>
        /// Rebuilds the header labels on each print of the band, clearing old ones first so labels
        /// do not pile up across pages; relies on _smartGridColumns having been loaded, which
        /// OnDataSourceDemanded does.
        /// </summary>
        private void PageHeader_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            this.PageHeader.Visible = this._includeColumnHeaders;
            if (this.PageHeader.Visible)
            {
                this.PageHeader.Controls.Clear();
                DevExpress.XtraReports.UI.XRLabel prevLbl = null;
                foreach (DraveTor.Windows.Forms.SmartColumn c in this._smartGridColumns)
                {
                    DevExpress.XtraReports.UI.XRLabel lbl = new DevExpress.XtraReports.UI.XRLabel();
                    this.PageHeader.Controls.Add(lbl);
                    if (c.ColumnWidth.HasValue)
                    {
                        // Widths are taken as absolute values, and a value in (0, 1] is scaled by
                        // 100: 0.25 gives 25 and -0.5 gives 50, while 120 and -120 both stay 120.
                        // Columns with no width keep the label's default size.
                        double columnWidth = System.Math.Abs(c.ColumnWidth.Value);
                        if (columnWidth > 0 && columnWidth <= 1)
                            columnWidth = (columnWidth * 100);
                        lbl.SizeF = new System.Drawing.SizeF(((float)(columnWidth)), 23F);
                    }
                    lbl.Text = c.HeaderText;
                    // Labels are chained left to right, each starting at the previous one's Right
                    // edge, so widths decide positions.
                    if ((prevLbl == null))
                        lbl.Location = new System.Drawing.Point(0, 0);
                    else
                        lbl.Location = new System.Drawing.Point(prevLbl.Right, 0);
                    // Default and Near both map to left; any other alignment keeps the label's own
                    // TextAlignment.
                    if (((c.HeaderAlignment == DevExpress.Utils.HorzAlignment.Default) 
                                || (c.HeaderAlignment == DevExpress.Utils.HorzAlignment.Near)))
                        lbl.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
                    else
                        if ((c.HeaderAlignment == DevExpress.Utils.HorzAlignment.Center))
                            lbl.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                        else
                            if ((c.HeaderAlignment == DevExpress.Utils.HorzAlignment.Far))
                                lbl.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
                    prevLbl = lbl;
                }
            }
        }
        /// <summary>
        /// Loads columns and rows only on the first call; later calls, and later changes to the
        /// grid, do not refresh the cache.
        /// </summary>
        private void GetSmartGridProperties()
        {
            if ((this._smartGridColumns == null))
            {
                this._smartGridColumns = this._smartGrid.Columns;
                this._smartGridDatasource = this._smartGrid.GetRows();
            }
        }
        private void Detail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            this.GetSmartGridProperties();
            // With no rows there is nothing to index, so the band keeps whatever controls it
            // already holds.
            if ((this._smartGridDatasource.Length == 0))
                return;
            // Takes one row per detail print and advances rowIndex, so the band must print once
            // per data-source row, in order.
            object currentRow = this._smartGridDatasource[this.rowIndex++];
            // The previous row's controls are removed before this row's cells are built.
            this.Detail.Controls.Clear();
            DevExpress.XtraReports.UI.XRControl prevCtrl = null;
            foreach (DraveTor.Windows.Forms.SmartColumn c in this._smartGridColumns)
            {
                DevExpress.XtraReports.UI.XRControl ctrl = null;
                if ((c.ColumnType == DraveTor.Windows.Forms.ColumnType.Image))
                    ctrl = new DevExpress.XtraReports.UI.XRPictureBox();
                else
                    ctrl = new DevExpress.XtraReports.UI.XRLabel();
                object value = this._smartGrid.GetCellValue(currentRow, c);
                if (c.ColumnWidth.HasValue)
                {
                    double columnWidth = System.Math.Abs(c.ColumnWidth.Value);
                    if (columnWidth > 0 && columnWidth <= 1)
                        columnWidth = (columnWidth * 100);
                    ctrl.SizeF = new System.Drawing.SizeF(((float)(columnWidth)), 23F);
                }
                if ((prevCtrl == null))
                    ctrl.Location = new System.Drawing.Point(0, 0);
                else
                    ctrl.Location = new System.Drawing.Point(prevCtrl.Right, 0);
                // A null cell is not added to the band but still becomes prevCtrl, so the next
                // cell starts after its empty slot and the columns stay aligned.
                if ((value == null))
                    prevCtrl = ctrl;
                else
                {
                    this.Detail.Controls.Add(ctrl);
                    if ((c.ColumnType == DraveTor.Windows.Forms.ColumnType.Image))
                    {
                        // A non-Image value in an Image column leaves the picture box empty.
                        if ((value is System.Drawing.Image))
                            ((DevExpress.XtraReports.UI.XRPictureBox)(ctrl)).Image = (value as System.Drawing.Image);
                    }
                    else
                        ctrl.Text = ("" + this._smartGrid.FormatValue(value, c));
                    DevExpress.Utils.HorzAlignment alignment = c.CellAlignment;
                    // A Default cell alignment is resolved from the value itself through
                    // GetDefaultAlignment.
                    if ((alignment == DevExpress.Utils.HorzAlignment.Default))
                        alignment = this._smartGrid.GetDefaultAlignment(value);
                    if ((alignment == DevExpress.Utils.HorzAlignment.Near))
                        ctrl.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
                    else
                        if ((alignment == DevExpress.Utils.HorzAlignment.Center))
                            ctrl.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                        else
                            if ((alignment == DevExpress.Utils.HorzAlignment.Far))
                                ctrl.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
                    prevCtrl = ctrl;
                }
            }
        }
        /// <summary>
        /// Loads the cache and resets the row counter before binding the cached rows, so the detail
        /// band runs once per row from index 0.
        /// </summary>
        protected override void OnDataSourceDemanded(System.EventArgs e)
        {
            this.GetSmartGridProperties();
            this.rowIndex = 0;
            this.DataSource = this._smartGridDatasource;
            base.OnDataSourceDemanded(e);
        }
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
                this.components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets the fixed layout: zero top and bottom margins, 100 on the left and right, an 1100
        /// by 850 landscape page, a title label in the report header and a page-number line in the
        /// footer.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.lblReportHeader = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.HeightF = 30.20833F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 0F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 0F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
                    this.lblReportHeader});
            this.ReportHeader.HeightF = 76.12502F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // lblReportHeader
            // 
            this.lblReportHeader.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                    new DevExpress.XtraReports.UI.XRBinding("Text", null, "lblReportHeader")});
            this.lblReportHeader.Font = new System.Drawing.Font("Poor Richard", 48F);
            this.lblReportHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.lblReportHeader.Name = "lblReportHeader";
            this.lblReportHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblReportHeader.SizeF = new System.Drawing.SizeF(900F, 76.12502F);
            this.lblReportHeader.StylePriority.UseFont = false;
            this.lblReportHeader.StylePriority.UseTextAlignment = false;
            this.lblReportHeader.Text = "lblReportHeader";
            this.lblReportHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Format = "Page {0} of {1}";
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(824.3959F, 12.41665F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.SizeF = new System.Drawing.SizeF(65.60406F, 23F);
            // 
            // xrLine2
            // 
            this.xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 0F);
            this.xrLine2.Name = "xrLine2";
            this.xrLine2.SizeF = new System.Drawing.SizeF(890F, 2.083333F);
            // 
            // PageHeader
            // 
            this.PageHeader.HeightF = 31.25F;
            this.PageHeader.Name = "PageHeader";
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
                    this.xrLine2,
                    this.xrPageInfo1});
            this.PageFooter.HeightF = 35.41665F;
            this.PageFooter.Name = "PageFooter";
            // 
            // SmartGridReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
                    this.Detail,
                    this.TopMargin,
                    this.BottomMargin,
                    this.ReportHeader,
                    this.PageHeader,
                    this.PageFooter});
            this.DefaultPrinterSettingsUsing.UseLandscape = true;
            this.Landscape = true;
            this.Margins = new System.Drawing.Printing.Margins(100, 100, 0, 0);
            this.PageHeight = 850;
            this.PageWidth = 1100;
            this.Version = "13.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
