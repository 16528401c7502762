/*
 * An ErrorProvider that shows a 16x16 copy of the system warning icon, with GetWarning and
 * SetWarning passing straight through to GetError and SetError.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI
{
    public class WarningProvider : System.Windows.Forms.ErrorProvider
    {
        private static readonly Icon sWarningIcon;

        static WarningProvider()
        {
            // Convert SystemIcons.Warning whose Size is 32x32 to 16x16
            using (var bmpSource = new Bitmap(SystemIcons.Warning.ToBitmap(), new Size(16, 16)))
            {
                // The icon is built once from the scaled bitmap and shared by every instance; the
                // bitmap itself is disposed straight after.
                sWarningIcon = Icon.FromHandle(bmpSource.GetHicon());
            }
        }

        public WarningProvider(IContainer components) : base(components)
        {
            this.Icon = sWarningIcon;
        }

        public string GetWarning(Control control)
        {
            return GetError(control);
        }

        public void SetWarning(Control control, string value)
        {
            SetError(control, value);
        }
    }
}
