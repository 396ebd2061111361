using System.Drawing;
using System.Windows.Forms;

namespace FareBuilder
{
    /// <summary>
    /// Start banner laid over the communication window until Retrieve PNR is clicked: the window's
    /// title in large letters, centred.
    /// </summary>
    public class BannerControl : UserControl
    {
        public BannerControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Form form = FindForm();

            if (form == null)
            {
                return;
            }

            using (Font font = new Font(Font.FontFamily, 26f, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, form.Text, font, ClientRectangle, Color.SteelBlue,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }
    }
}
