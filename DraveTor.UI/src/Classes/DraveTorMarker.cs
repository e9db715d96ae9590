/*
 * A GMap.NET marker that draws its image centred on the marker's screen position, rotated by an
 * angle that MarkerPaint subscribers supply during each render. OnRender raises the event with the
 * Graphics and geographic position, keeps the angle the handlers left in the event args, then
 * draws a rotated copy scaled to the optional Width/Height or to the image's own size. With no
 * handler setting an angle, the image is drawn unrotated.
 */
using GMap.NET.WindowsForms;
using GMap.NET;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DraveTor.UI.Classes
{
    public class DraveTorMarker : GMapMarker
    {
        /// <summary>
        /// Angle taken from the most recent render's event args; 0 before the first render.
        /// </summary>
        private double _degreesOfRotation;
        private Image _markerImage;
        /// <summary>
        /// Null means the image's own pixel width is used. The four-argument constructor sets Width
        /// and Height together.
        /// </summary>
        private float? _width;
        private float? _height;

        public event MarkerPaintHandler MarkerPaint;

        protected virtual void OnMarkerPaint(MarkerPaintEventArgs e)
        {
            if (this.MarkerPaint != null)
                this.MarkerPaint(this, e);
        }

        public double DegreesOfRotation
        {
            get { return _degreesOfRotation; }
        }

        public Image MarkerImage
        {
            get { return _markerImage; }
        }

        public float? Width
        {
            get { return _width; }
        }

        public float? Height
        {
            get { return _height; }
        }
        
        public DraveTorMarker(PointLatLng Position, Image MarkerImage)
            : base(Position)
        {
            _markerImage = MarkerImage;
        }

        public DraveTorMarker(PointLatLng Position, Image MarkerImage, float Width, float Height)
            : base(Position)
        {
            _markerImage = MarkerImage;
            _width = Width;
            _height = Height;
        }

        public override void OnRender(Graphics g)
        {
            Point p = this.LocalPosition;

            MarkerPaintEventArgs args = new MarkerPaintEventArgs(g, Position);

            this.OnMarkerPaint(args);

            // Read back after handlers run. DegreesOfDirection starts at 0, so a handler that
            // leaves it unset gives no rotation.
            _degreesOfRotation = args.DegreesOfDirection;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;

            float w = _markerImage.Width;
            float h = _markerImage.Height;

            // Example: a 64x64 image built with Width 32 and Height 32 at local position (100,100)
            // is drawn in the 32x32 box starting at (84,84).
            if (this.Width.HasValue)
                w = this.Width.Value;

            if (this.Height.HasValue)
                h = this.Height.Value;

            // Centres the image on the marker's local position. RotateImage creates a new Bitmap
            // on every render and it is disposed once drawn.
            using (Bitmap rotated = RotateImage(_markerImage, _degreesOfRotation))
                g.DrawImage(rotated,
                    p.X - w / 2, p.Y - h / 2, w, h);
            
            // Clears any transform left on the shared Graphics, such as one set by a MarkerPaint
            // handler through GraphicsObject, before the base class renders.
            g.ResetTransform();
            base.OnRender(g);

        }

        /// <summary>
        /// Rotates about the image centre into a bitmap of the same size, so corners that turn
        /// outside it are clipped. The caller owns and disposes the result. Centre uses integer
        /// division: a width of 33 gives 16.
        /// </summary>
        private static Bitmap RotateImage(Image InputImage, double Angle)
        {
            Bitmap RotatedImage = new Bitmap(InputImage.Width, InputImage.Height);

            using (Graphics g = Graphics.FromImage(RotatedImage))
            {
                g.TranslateTransform(InputImage.Width / 2, InputImage.Height / 2);
                g.RotateTransform((float)Angle);
                g.TranslateTransform(-InputImage.Width / 2, -InputImage.Height / 2);
                g.DrawImage(InputImage, new Rectangle(0, 0, InputImage.Width, InputImage.Height));
            }

            return RotatedImage;
        }
    }

    /// <summary>
    /// Passes the render Graphics and position to handlers. DegreesOfDirection is the only settable
    /// member and serves as the handler's output angle.
    /// </summary>
    public class MarkerPaintEventArgs
    {
        private double _degreesOfDirection;
        private PointLatLng _currentPosition = PointLatLng.Empty;
        private Graphics _graphicsObject;

        public double DegreesOfDirection
        {
            get { return _degreesOfDirection; }
            set { _degreesOfDirection = value; }
        }

        public PointLatLng CurrentPosition
        {
            get { return _currentPosition; }
        }

        public Graphics GraphicsObject
        {
            get { return _graphicsObject; }
        }

        public MarkerPaintEventArgs(Graphics GraphicsObject, PointLatLng CurrentPosition)
        {
            _currentPosition = CurrentPosition;
            _graphicsObject = GraphicsObject;
        }
    }
}
