// Stand-in for the Topaz SigPlusNET signature pad control (a device, not served by any registry).
// No pad is attached: the signature is drawn with the mouse on the control.
using System.Drawing;
using System.Windows.Forms;

namespace Topaz
{
    /// <summary>
    /// A signing surface; GetSigImage gives what has been signed so far.
    /// </summary>
    public class SigPlusNET : Control
    {
        private Bitmap _sig = new Bitmap(1, 1);
        private Point _last;

        public SigPlusNET()
        {
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        /// <summary>
        /// The signature as a picture of the signing surface.
        /// </summary>
        public Image GetSigImage()
        {
            return new Bitmap(_sig);
        }

        /// <summary>
        /// Blanks the signing surface for the next signature.
        /// </summary>
        public void ClearTablet()
        {
            using (Graphics g = Graphics.FromImage(_sig))
                g.Clear(Color.White);
            Invalidate();
        }

        protected override void OnResize(System.EventArgs e)
        {
            Bitmap sig = new Bitmap(System.Math.Max(Width, 1), System.Math.Max(Height, 1));
            using (Graphics g = Graphics.FromImage(sig))
            {
                g.Clear(Color.White);
                g.DrawImage(_sig, 0, 0);
            }
            _sig = sig;
            base.OnResize(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _last = e.Location;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                using (Graphics g = Graphics.FromImage(_sig))
                    g.DrawLine(Pens.Black, _last, e.Location);
                _last = e.Location;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(_sig, 0, 0);
            base.OnPaint(e);
        }
    }
}
