/*
 * Paints its own progress bar: each paint clears to white, fills a share of the width with a
 * vertical white-to-BackColor gradient, outlines it in gray and centres the whole percentage as
 * text. Setting Maximum or Value only stores it and invalidates, so the bar redraws on the next
 * paint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PhotoMatch
{
    /// <summary>
    /// A painted progress bar: the filled part in BackColor with a light shine, and the percentage
    /// in the control's Font.
    /// </summary>
    public class AquaBar : Control
    {
        private int maximum = 100;
        private int value = 0;

        public AquaBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; Invalidate(); }
        }

        public int Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Value is capped at Maximum before scaling, and integer division truncates. For
            // example, Value 30 of Maximum 120 gives 3000/120 = 25. A Maximum of 0 or less shows
            // 0%.
            int percent = maximum > 0 ? Math.Min(value, maximum) * 100 / maximum : 0;
            e.Graphics.Clear(Color.White);

            Rectangle filled = new Rectangle(0, 0, Width * percent / 100, Height);
            if (filled.Width > 0)
            {
                // The gradient spans the whole control, so the shading stays fixed while the
                // filled part grows.
                using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, Width, Height),
                    Color.White, BackColor, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, filled);
                }
            }
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);

            TextRenderer.DrawText(e.Graphics, percent + "%", Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
