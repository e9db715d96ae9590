using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DraveTor.Sentient
{
    /// <summary>
    /// Shows the latest received screen image and forwards local keyboard and mouse input through
    /// the server.
    /// </summary>
    public class SentientViewer : Control, IMessageFilter
    {
        Image _lastReceivedImage;
        SentientServer _sentientServer;

        // Window message constants
        private const int WM_KEYDOWN = 0x100;

        private const int WM_KEYUP = 0x101;

        private const int WM_SYSKEYDOWN = 0x104;

        // Keep track of whether we're in the process of rendering
        private bool _isPainting;

        public SentientViewer()
        {
            // Opaque means the background is never erased, so the control relies on OnPaint
            // covering the client area; before the first image arrives nothing is drawn.
            this.SetStyle(ControlStyles.Opaque, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            _sentientServer = new SentientServer();
            _sentientServer.ImageReceived += sentientServer_ImageReceived;
            _sentientServer.InputReceived += sentientServer_InputReceived;
        }

        protected override void OnHandleCreated(EventArgs e)
        {

            Form frm;
            frm = this.TopLevelControl as Form;
            // The filter stays registered until the top-level form closes; if the control has no
            // Form parent at this point, it is never removed here.
            Application.AddMessageFilter(this);

            if (frm != null)
            {
                frm.FormClosed += (sndr, args) => Application.RemoveMessageFilter(this);
            }
            base.OnHandleCreated(e);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (msg.Msg)
            {
                case WM_KEYDOWN:
                    break;
            }
            
            return base.ProcessCmdKey(ref msg, keyData);

        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_KEYDOWN:
                    break;
            }
            return base.ProcessKeyPreview(ref m);
        }

        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_KEYDOWN:
                    break;
            }

            // Returning false lets every message continue to normal dispatch.
            return false;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Each key or mouse event is queued as its own packet with only the matching member
            // set.
            _sentientServer.AppendInput(new InputPacket() { OnKeyDown = new KeyData(e) });
            base.OnKeyDown(e);        
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            _sentientServer.AppendInput(new InputPacket() { OnKeyUp = new KeyData(e) });
            base.OnKeyUp(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            _sentientServer.AppendInput(new InputPacket() { OnMouseDoubleClick = new MouseData(e) });
            base.OnMouseDoubleClick(e);
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            _sentientServer.AppendInput(new InputPacket() { OnMouseClick = new MouseData(e) });
            base.OnMouseClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            _sentientServer.AppendInput(new InputPacket() { OnMouseMove = new MouseData(e) });
            base.OnMouseMove(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _sentientServer.AppendInput(new InputPacket() { OnMouseDown = new MouseData(e) });
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _sentientServer.AppendInput(new InputPacket() { OnMouseUp = new MouseData(e) });
            base.OnMouseUp(e);
        }


        private void sentientServer_InputReceived(Object Sender, InputReceivedEventArgs e)
        {
        }

        void sentientServer_ImageReceived(Object Sender, ImageReceivedEventArgs e)
        {
            // The reference check skips the repaint when the same image object is raised again, so
            // a reused image that was redrawn in place is not repainted here.
            if (!ReferenceEquals(this._lastReceivedImage, e.ReceivedImage))
            {
                _lastReceivedImage = e.ReceivedImage;
                // Invalidate only marks the area for repaint, so the actual drawing happens later
                // during paint processing.
                this.Invalidate();
            }
        }

        public void StartServer(int GraphicsPort, int InputPort)
        {
            _sentientServer.StartServer(GraphicsPort, InputPort);
        }

        public void StopServer()
        {
            _sentientServer.StopServer();
        }


        protected override void OnPaint(PaintEventArgs e)
        {

            // A nested paint request while a frame is being drawn is dropped; the finally block
            // clears the flag even if DrawImage throws.
            if (_isPainting)
            {
                return;
            }

            _isPainting = true;

            // Use some settings to make smoother
            e.Graphics.InterpolationMode = InterpolationMode.Low;
            e.Graphics.CompositingQuality = CompositingQuality.HighSpeed;
            // SourceCopy overwrites destination pixels, including alpha, instead of blending,
            // which suits an opaque full-window frame.
            e.Graphics.CompositingMode = CompositingMode.SourceCopy;

            try
            {
                if (_lastReceivedImage != null)
                {
                    // The image is stretched to the client rectangle, so its aspect ratio is not
                    // kept when the control size differs.
                    e.Graphics.DrawImage(_lastReceivedImage, this.ClientRectangle);
                }
            }
            finally
            {
                _isPainting = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The server is disposed and cleared regardless of the disposing flag, and the
            // null-conditional call makes a repeated Dispose harmless.
            _sentientServer?.Dispose();
            _sentientServer = null;
            base.Dispose(disposing);
        }

   }
}
