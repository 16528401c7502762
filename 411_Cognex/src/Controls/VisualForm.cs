/*
 * Provides a base form that takes its background color from the current theme and uses a default
 * dialog icon. It sends each command key to a MenuShortcutManager first, and keys the manager
 * handles never reach normal form processing. Derived forms register menu shortcuts through
 * SetShortcut.
 */
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Theme;
using Cognex.Controls.Theming;
using Cognex.InSight.Controls;

namespace Cognex.Controls
{
    public class VisualForm : Form
    {
        private MenuShortcutManager mMenuShortcutManager;

        public VisualForm()
        {
            // Set this in the code and not in our default window style so it can be overridden in user code
            this.BackColor = ThemeManager.CurrentTheme.GetColorFor(ThemeColorId.FormBackgroundColor);
            Icon = DialogIconProvider.DefaultIcon;
            mMenuShortcutManager = new MenuShortcutManager();
        }

        protected void SetShortcut(Telerik.WinControls.UI.RadMenuItem item, Shortcut shortcut)
        {
            // Registration happens through the shared manager that ProcessCmdKey consults.
            mMenuShortcutManager.SetShortcut(item, shortcut);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null check and reset make a second Dispose call skip the manager.
                if (mMenuShortcutManager != null)
                {
                    mMenuShortcutManager.Dispose();
                    mMenuShortcutManager = null;
                }
            }

            base.Dispose(disposing);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true marks the key as handled, so the base form and its controls do not
            // process it.
            if (mMenuShortcutManager.ProcessShortcut(keyData))
                return true;

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
