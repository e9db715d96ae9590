// Stand-in for the DevExpress report engine, written from DraveTor's callers: lays a report's bands out
// into pages and writes them as a preview window, a PDF file or an Excel 2003 XML spreadsheet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// One printed control on a page, in hundredths of an inch from the page's top left corner.
    /// </summary>
    internal sealed class PrintedItem
    {
        public XRControl Control;
        public Band Band;
        public RectangleF Bounds;
        public string Text = "";
        public string[] Lines = new string[0];
        public Image Image;
    }

    internal sealed class ReportDocument
    {
        private static readonly Bitmap MeasureBitmap = new Bitmap(1, 1);
        private static readonly Graphics Measure = CreateMeasure();
        private readonly XtraReport _report;
        private readonly List<List<PrintedItem>> _pages = new List<List<PrintedItem>>();
        private float _y;

        /// <summary>
        /// Lays the report out: top margin, report header (first page), page header, one detail
        /// band per data row while it fits above the page footer, then page footer and bottom
        /// margin on every page. A null DataSource prints the detail band once.
        /// </summary>
        public ReportDocument(XtraReport report)
        {
            _report = report;
            report.DemandDataSource();
            List<object> rows = report.DataSource == null ? new List<object> { null } : ((IEnumerable)report.DataSource).Cast<object>().ToList();
            float bottom = report.PageHeight - report.Margins.Bottom - (Find<PageFooterBand>()?.HeightF ?? 0);
            StartPage(rows.FirstOrDefault());
            Place(Render(Find<ReportHeaderBand>(), rows.FirstOrDefault()));
            Place(Render(Find<PageHeaderBand>(), rows.FirstOrDefault()));
            float pageTop = _y;
            foreach (object row in rows)
            {
                (List<PrintedItem> items, float height) detail = Render(Find<DetailBand>(), row);
                if (_y + detail.height > bottom && _y > pageTop)
                {
                    EndPage(row);
                    StartPage(row);
                    Place(Render(Find<PageHeaderBand>(), row));
                    pageTop = _y;
                }

                Place(detail);
            }

            EndPage(rows.LastOrDefault());
        }

        private float PageWidthPoints => _report.PageWidth * 0.72f;

        private float PageHeightPoints => _report.PageHeight * 0.72f;

        public void ShowPreview(string title)
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = SystemColors.AppWorkspace };
            var form = new Form { Text = title, Size = new Size(Math.Min(_report.PageWidth + 80, 1200), 800), StartPosition = FormStartPosition.CenterScreen };
            for (int page = 0; page < _pages.Count; page++)
            {
                var bitmap = new Bitmap((int)(_report.PageWidth * 0.96f), (int)(_report.PageHeight * 0.96f));
                bitmap.SetResolution(96, 96);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    graphics.ScaleTransform(0.96f, 0.96f);
                    Draw(graphics, page);
                }

                panel.Controls.Add(new PictureBox { Image = bitmap, Size = bitmap.Size, Margin = new Padding(12) });
            }

            form.Controls.Add(panel);
            form.FormClosed += (sender, e) => panel.Controls.OfType<PictureBox>().ToList().ForEach(p => p.Image.Dispose());
            form.Show();
        }

        public void WritePdf(string path)
        {
            var objects = new List<byte[]> { null, null };
            string[] fonts = { "Helvetica", "Helvetica-Bold", "Helvetica-Oblique", "Helvetica-BoldOblique" };
            string fontResources = string.Join(" ", fonts.Select((name, i) => $"/F{i} {Add(objects, $"<< /Type /Font /Subtype /Type1 /BaseFont /{name} /Encoding /WinAnsiEncoding >>")} 0 R"));
            var images = new Dictionary<Image, int>();
            var kids = new List<int>();
            for (int page = 0; page < _pages.Count; page++)
            {
                var content = new StringBuilder();
                var pageImages = new HashSet<int>();
                foreach (PrintedItem item in _pages[page])
                {
                    RectangleF r = item.Bounds;
                    if (item.Control is XRLine)
                    {
                        content.Append($"0.75 w {X(r.Left)} {Y(r.Top + r.Height / 2)} m {X(r.Right)} {Y(r.Top + r.Height / 2)} l S\n");
                    }
                    else if (item.Image != null)
                    {
                        if (!images.TryGetValue(item.Image, out int id))
                        {
                            images[item.Image] = id = Add(objects, ImageObject(item.Image));
                        }

                        pageImages.Add(id);
                        RectangleF fit = Fit(item.Image, r);
                        content.Append($"q {N(fit.Width * 0.72f)} 0 0 {N(fit.Height * 0.72f)} {X(fit.Left)} {Y(fit.Bottom)} cm /Im{id} Do Q\n");
                    }

                    Font font = item.Control.Font;
                    int fontIndex = (font.Bold ? 1 : 0) + (font.Italic ? 2 : 0);
                    using (var metrics = new Font("Arial", font.SizeInPoints, font.Style & (FontStyle.Bold | FontStyle.Italic), GraphicsUnit.Point))
                    {
                        foreach ((string text, PointF at) in LayOut(item, page, metrics))
                        {
                            content.Append($"BT /F{fontIndex} {N(font.SizeInPoints)} Tf {X(at.X)} {N(PageHeightPoints - at.Y * 0.72f - font.SizeInPoints * 0.9f)} Td ({Escape(text)}) Tj ET\n");
                        }
                    }
                }

                int contents = Add(objects, StreamObject("", Latin1(content.ToString())));
                string xObjects = string.Join(" ", pageImages.Select(id => $"/Im{id} {id} 0 R"));
                kids.Add(Add(objects, $"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {N(PageWidthPoints)} {N(PageHeightPoints)}] " +
                    $"/Resources << /Font << {fontResources} >> /XObject << {xObjects} >> >> /Contents {contents} 0 R >>"));
            }

            objects[0] = Latin1("<< /Type /Catalog /Pages 2 0 R >>");
            objects[1] = Latin1($"<< /Type /Pages /Kids [{string.Join(" ", kids.Select(id => id + " 0 R"))}] /Count {kids.Count} >>");
            using (var file = new FileStream(path, FileMode.Create))
            {
                var offsets = new List<long>();
                Write(file, "%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(file.Position);
                    Write(file, $"{i + 1} 0 obj\n");
                    file.Write(objects[i], 0, objects[i].Length);
                    Write(file, "\nendobj\n");
                }

                long xref = file.Position;
                Write(file, $"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
                offsets.ForEach(offset => Write(file, $"{offset:D10} 00000 n \n"));
                Write(file, $"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            }
        }

        public void WriteXls(string path)
        {
            int last = _pages.Count - 1;
            var cells = _pages
                .SelectMany((items, page) => items.Select(item => new { item, page }))
                .Where(c => c.item.Lines.Length > 0 && (c.item.Band is PageHeaderBand || c.item.Band is TopMarginBand ? c.page == 0
                    : c.item.Band is PageFooterBand || c.item.Band is BottomMarginBand ? c.page == last : true))
                .Select(c => new { c.page, top = (int)Math.Round(c.item.Bounds.Top), left = (int)Math.Round(c.item.Bounds.Left), text = c.item.Text })
                .ToList();
            List<int> columns = cells.Select(c => c.left).Distinct().OrderBy(left => left).ToList();
            using (XmlWriter xml = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
            {
                const string ns = "urn:schemas-microsoft-com:office:spreadsheet";
                xml.WriteStartDocument();
                xml.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                xml.WriteStartElement("Workbook", ns);
                xml.WriteAttributeString("xmlns", "ss", null, ns);
                xml.WriteStartElement("Worksheet", ns);
                xml.WriteAttributeString("Name", ns, "Sheet");
                xml.WriteStartElement("Table", ns);
                foreach (var row in cells.GroupBy(c => new { c.page, c.top }).OrderBy(g => g.Key.page).ThenBy(g => g.Key.top))
                {
                    xml.WriteStartElement("Row", ns);
                    foreach (var cell in row.GroupBy(c => c.left).OrderBy(g => g.Key))
                    {
                        xml.WriteStartElement("Cell", ns);
                        xml.WriteAttributeString("Index", ns, (columns.IndexOf(cell.Key) + 1).ToString(CultureInfo.InvariantCulture));
                        xml.WriteStartElement("Data", ns);
                        xml.WriteAttributeString("Type", ns, "String");
                        xml.WriteString(string.Join(" ", cell.Select(c => c.text)));
                        xml.WriteEndElement();
                        xml.WriteEndElement();
                    }

                    xml.WriteEndElement();
                }

                xml.WriteEndDocument();
            }
        }

        /// <summary>
        /// The fraction of the free space to the left and above for an alignment named like
        /// TopLeft or MiddleCenter.
        /// </summary>
        internal static PointF Anchor(Enum alignment)
        {
            string name = alignment.ToString();
            return new PointF(
                name.EndsWith("Left") ? 0 : name.EndsWith("Right") ? 1 : 0.5f,
                name.StartsWith("Top") ? 0 : name.StartsWith("Bottom") ? 1 : 0.5f);
        }

        private T Find<T>() where T : Band => _report.Bands.OfType<T>().FirstOrDefault();

        private void StartPage(object row)
        {
            _pages.Add(new List<PrintedItem>());
            _y = 0;
            Place(Render(Find<TopMarginBand>(), row));
            _y = Math.Max(_y, _report.Margins.Top);
        }

        private void EndPage(object row)
        {
            var footer = Render(Find<PageFooterBand>(), row);
            _y = _report.PageHeight - _report.Margins.Bottom - footer.height;
            Place(footer);
            _y = _report.PageHeight - _report.Margins.Bottom;
            Place(Render(Find<BottomMarginBand>(), row));
        }

        private void Place((List<PrintedItem> items, float height) band)
        {
            foreach (PrintedItem item in band.items)
            {
                item.Bounds.Offset(_report.Margins.Left, _y);
                _pages[_pages.Count - 1].Add(item);
            }

            _y += band.height;
        }

        /// <summary>
        /// Prints a band for a row: the band's BeforePrint, then for each control its bindings and
        /// its BeforePrint. Text wraps at spaces and line breaks within the control's width, and a
        /// label grows to hold its lines; the band grows to hold its controls.
        /// </summary>
        private (List<PrintedItem> items, float height) Render(Band band, object row)
        {
            var items = new List<PrintedItem>();
            if (band == null || !band.RaiseBeforePrint())
            {
                return (items, 0);
            }

            float height = band.HeightF;
            foreach (XRControl control in band.Controls.ToList())
            {
                foreach (XRBinding binding in control.DataBindings)
                {
                    object value = ColumnView.GetFieldValue(binding.DataSource ?? row, binding.DataMember);
                    PropertyDescriptor property = TypeDescriptor.GetProperties(control)[binding.PropertyName];
                    property?.SetValue(control, property.PropertyType == typeof(string) ? Convert.ToString(value, CultureInfo.CurrentCulture) : value);
                }

                if (!control.RaiseBeforePrint())
                {
                    continue;
                }

                var item = new PrintedItem { Control = control, Band = band, Bounds = new RectangleF(new PointF(control.LocationFloat.X, control.LocationFloat.Y), control.SizeF) };
                if (control is XRPictureBox picture)
                {
                    item.Image = picture.Image;
                }
                else if (!(control is XRLine))
                {
                    RectangleF inner = Inner(item);
                    item.Text = control is XRPageInfo ? "" : control.Text ?? "";
                    item.Lines = Wrap(item.Text, control.Font, inner.Width);
                    float grown = item.Lines.Length * LineHeight(control.Font) + item.Bounds.Height - inner.Height;
                    item.Bounds.Height = Math.Max(item.Bounds.Height, grown);
                }

                items.Add(item);
                height = Math.Max(height, item.Bounds.Bottom);
            }

            return (items, height);
        }

        private void Draw(Graphics graphics, int page)
        {
            foreach (PrintedItem item in _pages[page])
            {
                RectangleF r = item.Bounds;
                if (item.Control is XRLine)
                {
                    graphics.DrawLine(Pens.Black, r.Left, r.Top + r.Height / 2, r.Right, r.Top + r.Height / 2);
                }
                else if (item.Image != null)
                {
                    graphics.DrawImage(item.Image, Fit(item.Image, r));
                }

                // Drawn in hundredths of an inch, so the font is sized in those units too.
                Font font = item.Control.Font;
                using (var scaled = new Font(font.FontFamily, font.SizeInPoints * 100 / 72, font.Style, GraphicsUnit.Pixel))
                {
                    foreach ((string text, PointF at) in LayOut(item, page, font))
                    {
                        graphics.DrawString(text, scaled, Brushes.Black, at, StringFormat.GenericTypographic);
                    }
                }
            }
        }

        /// <summary>
        /// Each text line of an item with where it starts, its width measured in the given font.
        /// A page info's text is made here, when the page count is known.
        /// </summary>
        private IEnumerable<(string text, PointF at)> LayOut(PrintedItem item, int page, Font metrics)
        {
            string[] lines = item.Control is XRPageInfo info
                ? new[] { string.Format(info.Format ?? "", page + 1, _pages.Count) }
                : item.Lines;
            RectangleF inner = Inner(item);
            PointF anchor = Anchor(item.Control.TextAlignment);
            float lineHeight = LineHeight(item.Control.Font);
            float top = inner.Top + (inner.Height - lines.Length * lineHeight) * anchor.Y;
            foreach (string line in lines)
            {
                yield return (line, new PointF(inner.Left + (inner.Width - TextWidth(line, metrics)) * anchor.X, top));
                top += lineHeight;
            }
        }

        private static RectangleF Inner(PrintedItem item)
        {
            var padding = item.Control.Padding;
            float scale = padding.Dpi > 0 ? 100 / padding.Dpi : 1;
            RectangleF r = item.Bounds;
            return RectangleF.FromLTRB(r.Left + padding.Left * scale, r.Top + padding.Top * scale, r.Right - padding.Right * scale, r.Bottom - padding.Bottom * scale);
        }

        private static string[] Wrap(string text, Font font, float width)
        {
            var lines = new List<string>();
            foreach (string paragraph in text.Replace("\r\n", "\n").Split('\n'))
            {
                string line = null;
                foreach (string word in paragraph.Split(' '))
                {
                    string longer = line == null ? word : line + " " + word;
                    if (line != null && TextWidth(longer, font) > width)
                    {
                        lines.Add(line);
                        longer = word;
                    }

                    line = longer;
                }

                lines.Add(line);
            }

            return lines.Count == 1 && lines[0].Length == 0 ? new string[0] : lines.ToArray();
        }

        private static float LineHeight(Font font) => font.SizeInPoints * 1.2f * 100 / 72;

        private static float TextWidth(string text, Font font) => Measure.MeasureString(text, font, PointF.Empty, StringFormat.GenericTypographic).Width * 100 / 96;

        private static RectangleF Fit(Image image, RectangleF box)
        {
            float scale = Math.Min(box.Width / image.Width, box.Height / image.Height);
            return new RectangleF(box.Left + (box.Width - image.Width * scale) / 2, box.Top + (box.Height - image.Height * scale) / 2, image.Width * scale, image.Height * scale);
        }

        private static Graphics CreateMeasure()
        {
            MeasureBitmap.SetResolution(96, 96);
            return Graphics.FromImage(MeasureBitmap);
        }

        private static byte[] ImageObject(Image image)
        {
            using (var bitmap = new Bitmap(image.Width, image.Height))
            using (var jpeg = new MemoryStream())
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    graphics.DrawImage(image, 0, 0, image.Width, image.Height);
                }

                bitmap.Save(jpeg, ImageFormat.Jpeg);
                return StreamObject($"/Type /XObject /Subtype /Image /Width {image.Width} /Height {image.Height} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode ", jpeg.ToArray());
            }
        }

        private static byte[] StreamObject(string dictionary, byte[] data)
        {
            byte[] head = Latin1($"<< {dictionary}/Length {data.Length} >>\nstream\n");
            byte[] tail = Latin1("\nendstream");
            return head.Concat(data).Concat(tail).ToArray();
        }

        private static int Add(List<byte[]> objects, object body)
        {
            objects.Add(body as byte[] ?? Latin1((string)body));
            return objects.Count;
        }

        private string X(float units) => N(units * 0.72f);

        private string Y(float units) => N(PageHeightPoints - units * 0.72f);

        private static string N(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

        /// <summary>
        /// A PDF string literal in WinAnsi: the euro sign has its own code, other characters beyond
        /// Latin-1 become '?'.
        /// </summary>
        private static string Escape(string text)
        {
            var result = new StringBuilder();
            foreach (char c in text)
            {
                char code = c == '\u20AC' ? '\x80' : c < 256 ? c : '?';
                result.Append(code == '(' || code == ')' || code == '\\' ? "\\" + code : code.ToString());
            }

            return result.ToString();
        }

        private static byte[] Latin1(string text) => Encoding.GetEncoding("iso-8859-1").GetBytes(text);

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Latin1(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
