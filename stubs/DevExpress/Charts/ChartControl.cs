// Stand-in for DevExpress.XtraCharts.ChartControl, written from DraveTor's callers: draws its series as
// spline curves over an XY diagram (secondary Y axes on the right), raises CustomPaint, and shows a
// crosshair at the point nearest the mouse after CustomDrawCrosshair has adjusted its texts.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public class ChartControl : Control, ISupportInitialize
    {
        private XYDiagram _diagram;
        private Point? _mouse;

        public ChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Diagram = new XYDiagram();
        }

        public event CustomDrawCrosshairEventHandler CustomDrawCrosshair;

        public event CustomPaintEventHandler CustomPaint;

        public bool AllowGesture { get; set; }

        public RectangularBorder BorderOptions { get; } = new RectangularBorder();

        public bool CacheToMemory { get; set; }

        public DefaultBoolean CrosshairEnabled { get; set; }

        public Legend Legend { get; } = new Legend();

        public bool RefreshDataOnRepaint { get; set; }

        public SeriesCollection Series { get; } = new SeriesCollection();

        public Series[] SeriesSerializable
        {
            get => Series.ToArray();
            set
            {
                Series.Clear();
                Series.AddRange(value);
            }
        }

        public XYDiagram Diagram
        {
            get => _diagram;
            set
            {
                _diagram = value;
                value.Chart = this;
            }
        }

        /// <summary>
        /// The pane the series are drawn in, inside the room kept for the axis labels and titles.
        /// </summary>
        internal RectangleF PlotArea => new RectangleF(60, 10, Math.Max(1, ClientSize.Width - 120), Math.Max(1, ClientSize.Height - 50));

        /// <summary>
        /// Reads every series' points from its data source again.
        /// </summary>
        public void RefreshData()
        {
            Series.ForEach(s => s.ResetPoints());
            Invalidate();
        }

        public void BeginInit()
        {
        }

        public void EndInit() => Invalidate();

        internal PointF ToScreen(double argument, double value, Axis axis) => ToScreen(argument, value, ArgumentScale(), ValueScale(axis));

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            _mouse = e.Location;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _mouse = null;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            RectangleF plot = PlotArea;
            Scale arguments = ArgumentScale();
            using (var pane = new SolidBrush(_diagram.DefaultPane.BackColor))
            {
                graphics.FillRectangle(pane, plot);
            }

            for (double tick = Math.Ceiling(arguments.Min / arguments.Step) * arguments.Step; tick <= arguments.Max + arguments.Step / 1000; tick += arguments.Step)
            {
                float x = ToScreen(tick, 0, arguments, arguments).X;
                if (_diagram.AxisX.GridLines.Visible)
                {
                    graphics.DrawLine(Pens.Silver, x, plot.Top, x, plot.Bottom);
                }

                DrawText(graphics, tick.ToString("0.###"), Font, _diagram.AxisX.Label.TextColor, new PointF(x, plot.Bottom + 8), 0);
            }

            DrawValueAxis(graphics, _diagram.AxisY, plot.Left, -1);
            foreach (SecondaryAxisY axis in _diagram.SecondaryAxesY)
            {
                DrawValueAxis(graphics, axis, plot.Right, 1);
            }

            DrawTitle(graphics, _diagram.AxisX.Title, new PointF(plot.Left + plot.Width / 2, plot.Bottom + 28), 0);
            graphics.DrawRectangle(Pens.Gray, plot.X, plot.Y, plot.Width, plot.Height);
            graphics.SetClip(plot);
            foreach (Series series in Series.Where(s => s.Points.Count > 1))
            {
                Scale values = ValueScale(AxisOf(series));
                PointF[] points = series.Points.Select(p => ToScreen(p.Argument, p.Value, arguments, values)).ToArray();
                using (var pen = new Pen(ColorOf(series), 2))
                {
                    graphics.DrawCurve(pen, points, 0.5f);
                }
            }

            graphics.ResetClip();
            DrawLegend(graphics, plot);
            if (BorderOptions.Visibility != DefaultBoolean.False)
            {
                graphics.DrawRectangle(Pens.Gray, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }

            CustomPaint?.Invoke(this, new CustomPaintEventArgs(graphics));
            if (_mouse.HasValue && plot.Contains(_mouse.Value))
            {
                DrawCrosshair(graphics, plot, arguments, _mouse.Value);
            }
        }

        /// <summary>
        /// The crosshair picks the argument nearest the mouse in the first series that shows a
        /// crosshair, and one element per such series at that argument; CustomDrawCrosshair may
        /// change the texts before the line, markers and label are drawn.
        /// </summary>
        private void DrawCrosshair(Graphics graphics, RectangleF plot, Scale arguments, Point mouse)
        {
            List<Series> shown = Series.Where(s => s.Points.Count > 0 && (s.CrosshairEnabled == DefaultBoolean.True
                || (s.CrosshairEnabled == DefaultBoolean.Default && CrosshairEnabled != DefaultBoolean.False))).ToList();
            if (shown.Count == 0)
            {
                return;
            }

            SeriesPoint nearest = shown[0].Points.Aggregate((a, b) =>
                Math.Abs(ToScreen(a.Argument, 0, arguments, arguments).X - mouse.X) <= Math.Abs(ToScreen(b.Argument, 0, arguments, arguments).X - mouse.X) ? a : b);
            var group = new CrosshairElementGroup { HeaderElement = { Text = nearest.Argument.ToString("0.###"), Font = Font } };
            foreach (Series series in shown)
            {
                group.CrosshairElements.Add(new CrosshairElement(series, series.Points.Aggregate((a, b) =>
                    Math.Abs(a.Argument - nearest.Argument) <= Math.Abs(b.Argument - nearest.Argument) ? a : b)));
            }

            CustomDrawCrosshair?.Invoke(this, new CustomDrawCrosshairEventArgs(new List<CrosshairElementGroup> { group }));
            float x = ToScreen(nearest.Argument, 0, arguments, arguments).X;
            graphics.DrawLine(Pens.DimGray, x, plot.Top, x, plot.Bottom);
            foreach (CrosshairElement element in group.CrosshairElements)
            {
                PointF at = ToScreen(element.SeriesPoint.Argument, element.SeriesPoint.Value, arguments, ValueScale(AxisOf(element.Series)));
                using (var brush = new SolidBrush(ColorOf(element.Series)))
                {
                    graphics.FillEllipse(brush, at.X - 4, at.Y - 4, 8, 8);
                }
            }

            string text = string.Join(Environment.NewLine, group.CrosshairElements.Select(c => c.LabelElement.Text));
            SizeF header = graphics.MeasureString(group.HeaderElement.Text ?? "", group.HeaderElement.Font);
            SizeF body = graphics.MeasureString(text, Font);
            var box = new RectangleF(mouse.X + 12, mouse.Y + 12, Math.Max(header.Width, body.Width) + 8, header.Height + body.Height + 8);
            if (box.Right > ClientSize.Width)
            {
                box.X = mouse.X - 12 - box.Width;
            }

            box.Y = Math.Max(0, Math.Min(box.Y, ClientSize.Height - box.Height));
            graphics.FillRectangle(Brushes.White, box);
            graphics.DrawRectangle(Pens.DimGray, box.X, box.Y, box.Width, box.Height);
            graphics.DrawString(group.HeaderElement.Text ?? "", group.HeaderElement.Font, Brushes.Black, box.X + 4, box.Y + 4);
            graphics.DrawString(text, Font, Brushes.Black, box.X + 4, box.Y + 4 + header.Height);
        }

        private void DrawValueAxis(Graphics graphics, Axis axis, float edge, int side)
        {
            Scale values = ValueScale(axis);
            RectangleF plot = PlotArea;
            for (double tick = values.Min; tick <= values.Max + values.Step / 1000; tick += values.Step)
            {
                float y = ToScreen(0, tick, values, values).Y;
                if (side < 0 && axis.GridLines.Visible)
                {
                    graphics.DrawLine(Pens.Silver, plot.Left, y, plot.Right, y);
                }

                DrawText(graphics, tick.ToString("0.###"), Font, axis.Label.TextColor, new PointF(edge + side * 22, y), 0);
            }

            DrawTitle(graphics, axis.Title, new PointF(edge + side * 48, plot.Top + plot.Height / 2), side * 90);
        }

        private void DrawLegend(Graphics graphics, RectangleF plot)
        {
            if (Series.Count == 0)
            {
                return;
            }

            Size marker = Legend.MarkerSize;
            float line = Math.Max(marker.Height, Legend.Font.Height) + 4;
            float width = Series.Max(s => graphics.MeasureString(s.Name ?? "", Legend.Font).Width) + marker.Width + 14;
            var box = new RectangleF(Legend.AlignmentHorizontal == LegendAlignmentHorizontal.Left ? plot.Left + 6 : plot.Right - width - 6, plot.Top + 6, width, Series.Count * line + 4);
            using (var back = new SolidBrush(Legend.BackColor))
            {
                graphics.FillRectangle(back, box);
            }

            if (Legend.Border.Visibility != DefaultBoolean.False)
            {
                graphics.DrawRectangle(Pens.Gray, box.X, box.Y, box.Width, box.Height);
            }

            float top = box.Top + 4;
            foreach (Series series in Series)
            {
                using (var brush = new SolidBrush(ColorOf(series)))
                {
                    graphics.FillRectangle(brush, box.Left + 4, top, marker.Width, marker.Height);
                }

                graphics.DrawString(series.Name ?? "", Legend.Font, Brushes.Black, box.Left + marker.Width + 8, top);
                top += line;
            }
        }

        private static void DrawTitle(Graphics graphics, AxisTitle title, PointF center, float angle)
        {
            if (title.Visibility != DefaultBoolean.False && !string.IsNullOrEmpty(title.Text))
            {
                DrawText(graphics, title.Text, title.Font, title.TextColor, center, angle);
            }
        }

        private static void DrawText(Graphics graphics, string text, Font font, Color color, PointF center, float angle)
        {
            SizeF size = graphics.MeasureString(text, font);
            graphics.TranslateTransform(center.X, center.Y);
            graphics.RotateTransform(angle);
            using (var brush = new SolidBrush(color))
            {
                graphics.DrawString(text, font, brush, -size.Width / 2, -size.Height / 2);
            }

            graphics.ResetTransform();
        }

        private static Color ColorOf(Series series) => series.View.Color.IsEmpty ? Color.SteelBlue : series.View.Color;

        private Axis AxisOf(Series series) => (Axis)_diagram.SecondaryAxesY.FirstOrDefault(a => a.Name == series.View.AxisYName) ?? _diagram.AxisY;

        private PointF ToScreen(double argument, double value, Scale arguments, Scale values)
        {
            RectangleF plot = PlotArea;
            return new PointF(
                (float)(plot.Left + (argument - arguments.Min) / (arguments.Max - arguments.Min) * plot.Width),
                (float)(plot.Bottom - (value - values.Min) / (values.Max - values.Min) * plot.Height));
        }

        /// <summary>
        /// The argument axis spans the data exactly when side margins are off, else rounded out to
        /// its tick step.
        /// </summary>
        private Scale ArgumentScale() => new Scale(Series.SelectMany(s => s.Points).Select(p => p.Argument), false, !_diagram.AxisX.WholeRange.AutoSideMargins);

        private Scale ValueScale(Axis axis) => new Scale(Series.Where(s => AxisOf(s) == axis).SelectMany(s => s.Points).Select(p => p.Value), axis.WholeRange.AlwaysShowZeroLevel, false);

        /// <summary>
        /// An axis range with a tick step of 1, 2 or 5 times a power of ten giving about five ticks.
        /// </summary>
        private struct Scale
        {
            public Scale(IEnumerable<double> values, bool withZero, bool exact)
            {
                List<double> list = values.ToList();
                Min = list.Count > 0 ? list.Min() : 0;
                Max = list.Count > 0 ? list.Max() : 1;
                if (withZero)
                {
                    Min = Math.Min(Min, 0);
                    Max = Math.Max(Max, 0);
                }

                if (Max <= Min)
                {
                    Max = Min + 1;
                }

                double raw = (Max - Min) / 5;
                double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
                double n = raw / magnitude;
                Step = (n <= 1 ? 1 : n <= 2 ? 2 : n <= 5 ? 5 : 10) * magnitude;
                if (!exact)
                {
                    Min = Math.Floor(Min / Step) * Step;
                    Max = Math.Ceiling(Max / Step) * Step;
                }
            }

            public double Min { get; }

            public double Max { get; }

            public double Step { get; }
        }
    }
}
