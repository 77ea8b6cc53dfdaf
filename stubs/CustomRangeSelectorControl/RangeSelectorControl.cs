// Stand-in for a third-party range selector control, which has no package: a bar with two thumbs
// that the mouse drags. fThumb1Point and fThumb2Point lie between 0 and fRightCol, the first never
// past the second. The designer properties are kept as given.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomRangeSelectorControl
{
    public class RangeSelectorControl : UserControl
    {
        public float fThumb1Point;
        public float fThumb2Point;
        private int _dragged;

        public RangeSelectorControl()
        {
            DoubleBuffered = true;
        }

        public string DelimiterForRange { get; set; }
        public Color DisabledBarColor { get; set; }
        public Color DisabledRangeLabelColor { get; set; }
        public uint GapFromLeftMargin { get; set; }
        public uint GapFromRightMargin { get; set; }
        public float HeightOfThumb { get; set; }
        public Color InFocusBarColor { get; set; }
        public Color InFocusRangeLabelColor { get; set; }
        public Font LabelFont { get; set; }
        public string LeftThumbImagePath { get; set; }
        public uint MiddleBarWidth { get; set; }
        public Color OutputStringFontColor { get; set; }
        public string Range1 { get; set; }
        public string Range2 { get; set; }
        public string RangeString { get; set; }
        public string RangeValues { get; set; }
        public string RightThumbImagePath { get; set; }
        public Color ThumbColor { get; set; }
        public float WidthOfThumb { get; set; }
        public string XMLFileName { get; set; }

        /// <summary>
        /// The bar's length in pixels, between the two margins.
        /// </summary>
        public float fRightCol
        {
            get { return Math.Max(1, ClientSize.Width - (float)GapFromLeftMargin - GapFromRightMargin); }
        }

        /// <summary>
        /// Picks the nearer thumb, which then follows the mouse until it is released.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            float x = e.X - (float)GapFromLeftMargin;
            _dragged = Math.Abs(x - fThumb1Point) <= Math.Abs(x - fThumb2Point) ? 1 : 2;
            MoveThumb(x);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_dragged != 0)
                MoveThumb(e.X - (float)GapFromLeftMargin);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _dragged = 0;
            base.OnMouseUp(e);
        }

        private void MoveThumb(float x)
        {
            x = Math.Max(0, Math.Min(fRightCol, x));
            if (_dragged == 1)
                fThumb1Point = Math.Min(x, fThumb2Point);
            else
                fThumb2Point = Math.Max(x, fThumb1Point);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float left = GapFromLeftMargin;
            float middle = ClientSize.Height / 2f;
            using (Pen bar = new Pen(Enabled ? InFocusBarColor : DisabledBarColor, Math.Max(1, MiddleBarWidth)))
                e.Graphics.DrawLine(bar, left + fThumb1Point, middle, left + fThumb2Point, middle);
            using (Brush thumb = new SolidBrush(ThumbColor))
            {
                foreach (float point in new[] { fThumb1Point, fThumb2Point })
                    e.Graphics.FillRectangle(thumb, left + point - WidthOfThumb / 2, middle - HeightOfThumb / 2, WidthOfThumb, HeightOfThumb);
            }
        }
    }
}
