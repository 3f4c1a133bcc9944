using System.Drawing;
using System.Windows.Forms;

namespace ServiceManager
{
    /// <summary>
    /// A Panel whose BackColor may be Transparent, so the parent's background shows through.
    /// </summary>
    public class transparentpanel : Panel
    {
        public transparentpanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }
    }

    /// <summary>
    /// A PictureBox with a transparent background.
    /// </summary>
    public class transparentpicturebox : PictureBox
    {
        public transparentpicturebox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }
    }

    /// <summary>
    /// A Label with a transparent background.
    /// </summary>
    public class transparentlabel : Label
    {
        public transparentlabel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }
    }
}
