/*
 * A user control that plots a trip's speed and altitude against cumulative distance and tracks one
 * selected position in the GeoPoint array with a movable marker. ResetGraph turns Points into
 * GraphData rows and binds them to both chart series, and it must run before the marker can move,
 * because MoveMarker reads that bound list. The index can change through the MarkerIndex setter
 * and the Marker/Move helpers, or by dragging on the chart, which the crosshair handler follows.
 * Either way _lastGraphData is updated and PointMoved is raised, and CustomPaint draws the red
 * line and car image from that shared row.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DraveTor.Geometrics;
using System.Collections.Generic;

namespace DraveTor.UI.Controls
{
    public partial class TripSpeedGraph : DevExpress.XtraEditors.XtraUserControl
    {
        #region Events

        public event PointMovedEventHandler PointMoved;

        protected virtual void OnPointMoved(PointMovedEventArgs e)
        {
            if (PointMoved != null)
            {
                PointMoved(this, e);
            }  
        }

        #endregion

        /// <summary>
        /// Claims Left and Right as input keys so arrow presses reach this control's key handling
        /// instead of moving focus to another control.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if ((keyData == Keys.Right) || (keyData == Keys.Left))
            {
                return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Index into Points; the crosshair handler writes it directly so that dragging does not go
        /// through the MarkerIndex setter.
        /// </summary>
        private int _markerIndex;
        private XYDiagram _xyDiagram;        
        private bool _playMode;        
        private List<GraphData> _pointsOfInterest;
        /// <summary>
        /// Row the marker is drawn at; CustomPaint draws nothing while it is null.
        /// </summary>
        private GraphData _lastGraphData;
        /// <summary>
        /// True only while the crosshair handler runs, so CustomPaint skips the marker during that
        /// time.
        /// </summary>
        private bool _isCrossHairRendering;
        
        public GeoPoint[] Points { get; set; }
        public String Start { get; set; }
        public String End { get; set; }

        public int MarkerIndex
        {
            get { return _markerIndex; }
            // Acts only on a change, so OnLoad's assignment of 0 to an index that is already 0
            // does not move anything.
            set
            {
                if (_markerIndex != value)
                {
                    _markerIndex = value;
                    MoveMarker(_markerIndex);

                    Invalidate();
                }
            }
        }
                
        public TripSpeedGraph()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _xyDiagram = (XYDiagram)chartControl1.Diagram;
            MarkerIndex = 0;
        }

        public bool IsMarkedPositionAtEnd
        {
            // Reads Points.Length, so Points must be assigned before this is read.
            get { return MarkerIndex == Points.Length - 1; }
        }

        public bool IsMarkedPositionAtStart
        {
            get { return MarkerIndex == 0; }
        }

        public void MarkerAtStart()
        {
            if (Points.Length > 0)
            {
                MarkerIndex = 0;
            }
        }

        public void MarkerAtCenter()
        {
            if (Points.Length > 0)
            {
                // Rounds down toward zero, so 5 points give index 2 (2.5 truncated) and 4 points
                // also give index 2.
                int mark = (int)(Points.Length / 2.0f);
                MarkerIndex = mark;
            }
        }

        public void MarkerAtEnd()
        {
            if (Points.Length > 0)
            {
                MarkerIndex = (Points.Length - 1);
            }
        }

        public void MoveLeft()
        {
            MoveLeft(1, false);
        }

        /// <summary>
        /// Moves the marker back by Step and returns false only when it was already at 0 and
        /// wrapping is off. With AllowRepeat, being at 0 jumps to the last point. Otherwise the
        /// result is clamped, so index 3 with Step 5 gives -2, which is clamped to 0 and still
        /// returns true.
        /// </summary>
        public bool MoveLeft(int Step, bool AllowRepeat)
        {

            bool value = true;
            
            int num = MarkerIndex;

            if (num <= 0)
            {
                if (AllowRepeat)
                {
                    num = Points.Length - 1;
                }
                else
                {
                    num = 0;
                    value = false;
                }
            }
            else
            {
                num -= Step;

                if (num < 0)
                {
                    num = 0;
                }
            }

            MarkerIndex = num;
            return value;
        }

        public void MoveRight()
        {
            MoveRight(1, false);
        }

        /// <summary>
        /// Mirror of MoveLeft. At the last index it wraps to 0 if AllowRepeat is set, otherwise it
        /// stays there and returns false. A move past the end is clamped, so index 7 of 10 points
        /// with Step 5 gives 12, which becomes 9.
        /// </summary>
        public bool MoveRight(int Step, bool AllowRepeat)
        {
            bool value = true;

            int num = MarkerIndex;

            if (num >= Points.Length - 1)
            {
                if (AllowRepeat)
                {
                    num = 0;
                }
                else
                {
                    num = Points.Length - 1;
                    value = false;
                }
            }
            else
            {
                num += Step;

                if (num >= Points.Length - 1)
                {
                    num = Points.Length - 1;
                }
            }            
            
            MarkerIndex = num;
            return value;
        }

        /// <summary>
        /// Finds the bound row whose Time matches the marked GeoPoint and takes the first match,
        /// casting the Speed series' DataSource, which ResetGraph sets. If no row matches, the
        /// marker and _lastGraphData keep their old values and no event is raised.
        /// </summary>
        void MoveMarker(int pos)
        {
            if (Points != null && pos >= 0 && pos < Points.Length)
            {
                _lastGraphData = ((List<GraphData>)chartControl1.Series["Speed"].DataSource).Where(item => item.Time == Points[MarkerIndex].Time).FirstOrDefault();
                
                if (_lastGraphData != null)
                {
                    _markerIndex = pos;
                    chartControl1.Refresh();

                    OnPointMoved(new PointMovedEventArgs(pos));
                }
            }            
        }

        internal void ResetGraph()
        {
            // BeginInit and EndInit bracket the rebinding so the chart applies the series and axis
            // changes together.
            chartControl1.BeginInit();

            List<GraphData> ret = new List<GraphData>();
            _pointsOfInterest = new List<GraphData>();

            // Starting from the first point makes the first step measure that point against
            // itself; after that, each step adds the distance from the previous point to the
            // running total.
            GeoPoint before = Points.FirstOrDefault();
            double totalMeters = 0;

            for (int i = 0; i < Points.Length; i++)
            {
                GeoPoint geoPoint = Points[i];

                totalMeters += Geometry.CalculateDistance(before,geoPoint);
                before = geoPoint;

                double alt = Geometry.DistanceUnit == EnumDistanceUnit.Meters ? geoPoint.Altitude : Geometry.MetersToFeet(geoPoint.Altitude); // meters or feet
                double spd = Geometry.KilometersToDistance(geoPoint.Speed); // km or miles

                string dateTimeStr = Program.UserSettings.IncludeTimeZone ? geoPoint.DateTimeLocalWithUtcOffsetText : geoPoint.DateTimeLocalText;

                // Altitude and speed are rounded to whole units and distance to three decimals;
                // these rounded values are what the chart plots and what CustomPaint maps back to
                // pixels.
                GraphData gd = new GraphData(Math.Round(alt), Math.Round(spd), Math.Round(Geometry.KilometersToDistance(totalMeters), 3), geoPoint.Time, dateTimeStr, geoPoint);
                ret.Add(gd);

                // Points whose FixType is Start are kept separately and drawn as blue dots by
                // CustomPaint.
                if (geoPoint.FixType == EnumFixType.Start)
                {
                    _pointsOfInterest.Add(gd);
                }
            }

            // Speed          
            Series speedSeries = chartControl1.Series["Speed"];
            Series altSeries = chartControl1.Series["Altitude"];
            SeriesBase speedSeriesBase = speedSeries;
            SeriesBase altSeriesBase = altSeries;

            // Both series share one row list with Distance as the X argument, so a single X
            // coordinate places the marker on both lines.
            speedSeriesBase.ArgumentDataMember = "Distance";
            altSeriesBase.ArgumentDataMember = "Distance";

            speedSeriesBase.ValueDataMembers.AddRange(new string[] { "Speed" });
            altSeriesBase.ValueDataMembers.AddRange(new string[] { "Altitude" });

            speedSeries.DataSource = ret;
            altSeries.DataSource = ret;

            // Axis            
            XYDiagram diagram = (XYDiagram)chartControl1.Diagram;
            diagram.AxisY.Title.Text = "Speed (" + Geometry.DistanceSymbol + "/h)";
            diagram.SecondaryAxesY[0].Title.Text = "Altitude (" + (Geometry.DistanceUnit == EnumDistanceUnit.Meters ? "M" : "ft") + ")";
            chartControl1.RefreshData();

            chartControl1.EndInit();

            // Looks up the marker's row again in the new list, because _lastGraphData still points
            // at a row from the old data.
            MoveMarker(MarkerIndex);
        }

        private void chartControl1_MouseDown(object sender, MouseEventArgs e)
        {
            // Capturing the mouse marks a drag; while it is captured, the crosshair handler moves
            // the marker to whatever point it is showing.
            chartControl1.Capture = true;
        }

        private void chartControl1_MouseUp(object sender, MouseEventArgs e)
        {
            this.chartControl1.Refresh();
            chartControl1.Capture = false;
        }
        
        public bool PlayMode
        {
            get { return _playMode; }
            set
            {
                if (_playMode != value)
                {
                    _playMode = value;                        
                }
            }
        }
        
        private void chartControl1_CustomDrawCrosshair(object sender, CustomDrawCrosshairEventArgs e)
        {
            // Only the first group and first element are inspected, and the point's Tag is
            // expected to hold the bound GraphData row.
            CrosshairElementGroup crosshairElementGroup = (from item in e.CrosshairElementGroups select item).FirstOrDefault();
            if (crosshairElementGroup != null)
            {
                CrosshairElement crosshairElement = (from item in crosshairElementGroup.CrosshairElements select item).FirstOrDefault();
                if (crosshairElement != null)
                {
                    chartControl1.Legend.MarkerSize = new Size(20, 20);

                    SeriesPoint sPoint = crosshairElement.SeriesPoint;

                    if ((sPoint != null) && (sPoint.Tag != null))
                    {
                        _isCrossHairRendering = true;

                        GraphData graphData = sPoint.Tag as GraphData;

                        // Header
                        crosshairElementGroup.HeaderElement.Text = Program.Device.RegistrationNumber + " (" + Program.Device.Make + ")";
                        crosshairElementGroup.HeaderElement.Font =
                            new Font(crosshairElementGroup.HeaderElement.Font, FontStyle.Bold | FontStyle.Underline);

                        // Speed
                        crosshairElementGroup.CrosshairElements[0].LabelElement.Text += " " + Geometry.DistanceSymbol + "/h";
                        // Altitude
                        crosshairElementGroup.CrosshairElements[1].LabelElement.Text += " " + (Geometry.DistanceUnit == EnumDistanceUnit.Meters ? "m" : "ft");
                        
                        // Footer
                        string footerDistance = "Distance : " + Math.Round(graphData.Distance, 1) + " " + Geometry.DistanceSymbol;
                        string footerTime = "Time : " + graphData.DateTimeDisplay;
                        crosshairElementGroup.CrosshairElements[1].LabelElement.Text += Environment.NewLine + Environment.NewLine + footerDistance + Environment.NewLine + footerTime;

                        if (chartControl1.Capture)
                        {
                            // Sets the field rather than MarkerIndex so MoveMarker and Invalidate
                            // are not triggered from inside drawing. The index is found by
                            // reference in Points and comes back as -1 if the GeoPoint is not
                            // there.
                            _lastGraphData = graphData;
                            _markerIndex = Array.IndexOf(Points, _lastGraphData.GeoPoint);
                            OnPointMoved(new PointMovedEventArgs(Array.IndexOf(Points, _lastGraphData.GeoPoint)));
                        }

                        _isCrossHairRendering = false;
                    }
                }
            }
        }

        private void chartControl1_CustomPaint(object sender, CustomPaintEventArgs e)
        {            
            if (_lastGraphData != null && !_isCrossHairRendering)
            {
                // Converts the marker row's distance and speed into control pixels; its X gives
                // the vertical line and its X and Y place the car image.
                ControlCoordinates point1 = _xyDiagram.DiagramToPoint(_lastGraphData.Distance, _lastGraphData.Speed);
                ControlCoordinates point2 = _xyDiagram.DiagramToPoint(_lastGraphData.Distance, _lastGraphData.Altitude);

                PointF up = new PointF((float) point1.Point.X, 0);
                PointF down = new PointF((float) point1.Point.X, _xyDiagram.DefaultPane.SizeInPixels);

                e.Graphics.DrawLine(Pens.Red, up, down);

                // Each point of interest gets a blue circle 14 pixels across, with its top-left
                // corner offset by the radius so the circle is centred on the speed point.
                float radius = 7;
                float doubleRadius = radius*2;

                PointF pointIndicator = new PointF(point1.Point.X, (float) point1.Point.Y);
                
                if (_pointsOfInterest != null && _pointsOfInterest.Count > 0)
                {
                    foreach (GraphData interest in _pointsOfInterest)
                    {
                        ControlCoordinates interestMarkerPoint = _xyDiagram.DiagramToPoint(interest.Distance, interest.Speed);
                        PointF interestMarkerTopLeft = new PointF(interestMarkerPoint.Point.X - radius, interestMarkerPoint.Point.Y - radius);
                       
                        e.Graphics.FillEllipse(Brushes.Blue, interestMarkerTopLeft.X, interestMarkerTopLeft.Y, doubleRadius, doubleRadius);
                    }
                }

                e.Graphics.InterpolationMode = InterpolationMode.High;
                // Draws the car at half size, centred on the speed point by offsetting a quarter
                // of the full size; a 64×64 image is drawn 32×32 with its top-left at 16 pixels up
                // and left. The divisions are integer divisions.
                e.Graphics.DrawImage(picCar.Image, pointIndicator.X - picCar.Image.Width / 4, pointIndicator.Y - picCar.Image.Height / 4, picCar.Image.Width / 2, picCar.Image.Height / 2);
            }            
        }
    }

    /// <summary>
    /// One chart row per GeoPoint; the property names Distance, Speed and Altitude are the data
    /// members the series bind to.
    /// </summary>
    public class GraphData
    {
        public double Altitude { get; set; }
        public double Speed { get; set; }
        public double Distance { get; set; }
        public DateTime Time { get; set; }
        public string DateTimeDisplay { get; set; }
        public GeoPoint GeoPoint { get; set; }
        
        public GraphData(double Altitude, double Speed, double Distance, DateTime Time, string DateTimeDisplay, GeoPoint GeoPoint)
        {
            this.Altitude = Altitude;
            this.Speed = Speed;
            this.Distance = Distance;
            this.Time = Time;
            this.DateTimeDisplay = DateTimeDisplay;
            this.GeoPoint = GeoPoint;
        }
    }

    /// <summary>
    /// Position is the marker's index into Points at the moment the event was raised.
    /// </summary>
    public class PointMovedEventArgs : EventArgs
    {
        public PointMovedEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; set; }
    }
}
