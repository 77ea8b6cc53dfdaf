using System.Drawing;
using System.Windows.Forms;

namespace IxveMex.Tests
{
    /// <summary>
    /// A small red spot over the screen, shown while drawing is on; DrawSpot centres it on a
    /// screen point.
    /// </summary>
    public class ScreenMarker : Form
    {
        private const int SpotSize = 16;

        public ScreenMarker()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.Red;
            Size = new Size(SpotSize, SpotSize);
        }

        public void StartDrawing() { Show(); }

        public void StopDrawing() { Hide(); }

        public void DrawSpot(int x, int y)
        {
            Location = new Point(x - SpotSize / 2, y - SpotSize / 2);
        }
    }
}
