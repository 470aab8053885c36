using System;
using System.Drawing;
using System.Windows.Forms;

namespace PhotoMatch
{
    /// <summary>
    /// How PhotoView fits the photo into the view.
    /// </summary>
    public enum SizeMode
    {
        RatioStretch        // fit the view, keeping the photo's aspect
    }

    /// <summary>
    /// Shows the current photo, zoomed by ViewScale, with the region of interest (ROI) drawn over
    /// it. Dragging with the mouse sets a new ROI, which goes to pm.ROI_set.
    /// </summary>
    public class PhotoView : Control
    {
        public photomatch pm;
        public int resetMode = 0;       // 1: ROI_Reset makes the ROI the whole photo

        private Image image;
        private SizeMode sizeMode = SizeMode.RatioStretch;
        private double viewScale = 1;
        private PointF origin;          // where the photo's top-left corner is drawn
        private Rectangle roi;
        private Point dragStart;
        private Rectangle dragRect;
        private bool dragging = false;

        public PhotoView()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        public SizeMode ImageSizeMode
        {
            get { return sizeMode; }
            set { sizeMode = value; Invalidate(); }
        }

        /// <summary>Zoom factor; 1 fits the photo to the view.</summary>
        public double ViewScale
        {
            get { return viewScale; }
            set { viewScale = value; Invalidate(); }
        }

        /// <summary>Region of interest in photo pixels.</summary>
        public Rectangle ROI
        {
            get { return roi; }
            set
            {
                roi = value;
                if (pm != null) pm.ROI_set(roi);
                Invalidate();
            }
        }

        public void ROI_Reset()
        {
            if (resetMode == 1 && image != null)
                ROI = new Rectangle(0, 0, image.Width, image.Height);
        }

        public void CenterImage()
        {
            if (image == null) return;
            double scale = DrawScale();
            origin = new PointF((float)((ClientSize.Width - image.Width * scale) / 2),
                (float)((ClientSize.Height - image.Height * scale) / 2));
            Invalidate();
        }

        /// <summary>View pixels per photo pixel.</summary>
        private double DrawScale()
        {
            return Math.Min((double)ClientSize.Width / image.Width, (double)ClientSize.Height / image.Height) * viewScale;
        }

        /// <summary>The photo pixel under a point of the view, kept inside the photo.</summary>
        private Point ToPhoto(Point p)
        {
            double scale = DrawScale();
            return new Point((int)Math.Max(0, Math.Min(image.Width, (p.X - origin.X) / scale)),
                (int)Math.Max(0, Math.Min(image.Height, (p.Y - origin.Y) / scale)));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            CenterImage();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (image == null || e.Button != MouseButtons.Left) return;
            dragStart = ToPhoto(e.Location);
            dragRect = new Rectangle(dragStart, Size.Empty);
            dragging = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!dragging) return;
            Point p = ToPhoto(e.Location);
            dragRect = Rectangle.FromLTRB(Math.Min(p.X, dragStart.X), Math.Min(p.Y, dragStart.Y),
                Math.Max(p.X, dragStart.X), Math.Max(p.Y, dragStart.Y));
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!dragging) return;
            dragging = false;
            // A click is no drag: the search needs an ROI of at least 2x2 to cut four quarters.
            if (dragRect.Width >= 2 && dragRect.Height >= 2)
                ROI = dragRect;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            if (image == null) return;
            float scale = (float)DrawScale();
            e.Graphics.DrawImage(image, origin.X, origin.Y, image.Width * scale, image.Height * scale);

            Rectangle r = dragging ? dragRect : roi;
            using (Pen pen = new Pen(Color.Red, 2))
            {
                e.Graphics.DrawRectangle(pen, origin.X + r.X * scale, origin.Y + r.Y * scale, r.Width * scale, r.Height * scale);
            }
        }
    }
}
