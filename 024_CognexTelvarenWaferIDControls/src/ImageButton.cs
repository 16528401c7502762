using System.Drawing;
using System.Windows.Forms;

namespace Cognex.Telvaren.WaferID.Controls
{
    /// <summary>
    /// A flat button that shows its image, centred, without a border: the location buttons of the
    /// file dialog (My Documents, My Computer, USB, Network, In-Sight).
    /// </summary>
    public class ImageButton : Button
    {
        public ImageButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            ImageAlign = ContentAlignment.MiddleCenter;
        }
    }
}
