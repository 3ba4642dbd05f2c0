using System.Drawing;
using System.Windows.Forms;

namespace JcControl
{
    /// <summary>
    /// A borderless picture in the middle of the screen while the program starts.
    /// </summary>
    public class JcFormSplash : Form
    {
        public JcFormSplash(Image image)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackgroundImage = image;
            ClientSize = image.Size;
        }
    }
}
