// Stand-in for DevExpress.XtraReports.UI (reports built in code from bands and controls), written from
// DraveTor's callers. Positions and sizes are in hundredths of an inch, as in the real reports.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XRControl : Component
    {
        private static readonly Font DefaultFont = new Font("Arial", 9.75f);
        private Font _font;
        private TextAlignment? _textAlignment;

        public XRControl()
        {
            Controls = new XRControlCollection(this);
        }

        /// <summary>
        /// Raised each time the control is printed, after its bindings took the current row's values.
        /// </summary>
        public event PrintEventHandler BeforePrint;

        public string Name { get; set; }

        public string Text { get; set; } = "";

        public bool Visible { get; set; } = true;

        public XRControl Parent { get; internal set; }

        public XRControlCollection Controls { get; }

        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();

        public StylePriority StylePriority { get; } = new StylePriority();

        public PaddingInfo Padding { get; set; }

        /// <summary>
        /// The control's own font, else its parent's.
        /// </summary>
        public Font Font
        {
            get => _font ?? Parent?.Font ?? DefaultFont;
            set => _font = value;
        }

        public TextAlignment TextAlignment
        {
            get => _textAlignment ?? Parent?.TextAlignment ?? TextAlignment.TopLeft;
            set => _textAlignment = value;
        }

        public SizeF SizeF { get; set; } = new SizeF(100, 23);

        public PointFloat LocationFloat { get; set; }

        public Point Location
        {
            get => Point.Round(new PointF(LocationFloat.X, LocationFloat.Y));
            set => LocationFloat = new PointFloat(value.X, value.Y);
        }

        public int Right => (int)Math.Round(LocationFloat.X + SizeF.Width);

        internal bool RaiseBeforePrint()
        {
            var e = new PrintEventArgs();
            BeforePrint?.Invoke(this, e);
            return !e.Cancel && Visible;
        }
    }

    public class XRControlCollection : Collection<XRControl>
    {
        private readonly XRControl _owner;

        internal XRControlCollection(XRControl owner)
        {
            _owner = owner;
        }

        public void AddRange(XRControl[] controls)
        {
            foreach (XRControl control in controls)
            {
                Add(control);
            }
        }

        protected override void InsertItem(int index, XRControl item)
        {
            base.InsertItem(index, item);
            item.Parent = _owner;
        }
    }

    /// <summary>
    /// Binds a control property to a field of the report's current row (DataSource null) or of the
    /// given object.
    /// </summary>
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember)
        {
            PropertyName = propertyName;
            DataSource = dataSource;
            DataMember = dataMember;
        }

        public string PropertyName { get; }

        public object DataSource { get; }

        public string DataMember { get; }
    }

    public class XRBindingCollection : Collection<XRBinding>
    {
        public void AddRange(XRBinding[] bindings)
        {
            foreach (XRBinding binding in bindings)
            {
                Add(binding);
            }
        }
    }

    public class StylePriority
    {
        public bool UseFont { get; set; } = true;

        public bool UseTextAlignment { get; set; } = true;
    }

    public class XRLabel : XRControl
    {
    }

    /// <summary>
    /// A horizontal line across the middle of its box.
    /// </summary>
    public class XRLine : XRControl
    {
    }

    /// <summary>
    /// A picture scaled to fit its box.
    /// </summary>
    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
    }

    /// <summary>
    /// The page number: Format gets {0} the page and {1} the page count.
    /// </summary>
    public class XRPageInfo : XRControl
    {
        public string Format { get; set; } = "{0} of {1}";
    }

    public class Band : XRControl
    {
        public float HeightF { get; set; }
    }

    /// <summary>
    /// Printed once for each row of the report's data source.
    /// </summary>
    public class DetailBand : Band
    {
    }

    /// <summary>
    /// Printed at the top of each page, below the report header on the first.
    /// </summary>
    public class PageHeaderBand : Band
    {
    }

    /// <summary>
    /// Printed at the bottom of each page's printable area.
    /// </summary>
    public class PageFooterBand : Band
    {
    }

    /// <summary>
    /// Printed once, at the top of the first page.
    /// </summary>
    public class ReportHeaderBand : Band
    {
    }

    public class TopMarginBand : Band
    {
    }

    public class BottomMarginBand : Band
    {
    }

    public class PrinterSettingsUsing
    {
        public bool UseLandscape { get; set; }
    }

    /// <summary>
    /// A report: its bands are laid out into pages the first time the report is previewed or
    /// exported, and those pages are reused afterwards.
    /// </summary>
    public class XtraReport : Band, ISupportInitialize
    {
        private bool _landscape;
        private ReportDocument _document;

        public List<Band> Bands { get; } = new List<Band>();

        public object DataSource { get; set; }

        public PrinterSettingsUsing DefaultPrinterSettingsUsing { get; } = new PrinterSettingsUsing();

        /// <summary>
        /// Turning the page changes PageWidth and PageHeight over.
        /// </summary>
        public bool Landscape
        {
            get => _landscape;
            set
            {
                if (_landscape != value)
                {
                    int width = PageWidth;
                    PageWidth = PageHeight;
                    PageHeight = width;
                }

                _landscape = value;
            }
        }

        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);

        public int PageWidth { get; set; } = 850;

        public int PageHeight { get; set; } = 1100;

        public string Version { get; set; }

        internal PrintingSystemBase PrintingSystem { get; } = new PrintingSystemBase();

        internal ReportDocument Document => _document ?? (_document = new ReportDocument(this));

        public void ShowPreview() => Document.ShowPreview(Name ?? GetType().Name);

        /// <summary>
        /// Writes the pages as a PDF file (standard Type 1 fonts, text uncompressed).
        /// </summary>
        public void ExportToPdf(string path) => Document.WritePdf(path);

        /// <summary>
        /// Writes the pages' text as an Excel 2003 XML spreadsheet: one row per line of controls,
        /// one column per distinct left edge; page headers come once at the top and page footers
        /// once at the end.
        /// </summary>
        public void ExportToXls(string path) => Document.WriteXls(path);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Called before the pages are built, so a derived report can set its DataSource.
        /// </summary>
        protected virtual void OnDataSourceDemanded(EventArgs e)
        {
        }

        internal void DemandDataSource() => OnDataSourceDemanded(EventArgs.Empty);
    }

    public class ReportPrintTool
    {
        public ReportPrintTool(XtraReport report)
        {
            PrintingSystem = report.PrintingSystem;
        }

        public PrintingSystemBase PrintingSystem { get; }
    }
}
