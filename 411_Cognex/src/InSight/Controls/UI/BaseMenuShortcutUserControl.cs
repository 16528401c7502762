/*
 * A user control with its own menu shortcut manager; a hosting BaseMenuShortcutForm calls
 * ProcessShortcut before trying its own shortcuts. F1 help requests are marked handled when F1 is
 * registered here.
 */
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI
{
    public partial class BaseMenuShortcutUserControl : UserControl
    {
        public BaseMenuShortcutUserControl()
        {
            InitializeComponent();
        }

        #region Internal methods

        internal bool ProcessShortcut(Keys keyData)
        {
            // Returns true when the manager consumed the key, which stops the form's search.
            return menuShortcutManager1.ProcessShortcut(keyData);
        }

        #endregion

        #region Overrides

        protected override void OnHelpRequested(HelpEventArgs e)
        {
            // Set handled to avoid bubbling up to the ControlHub's form
            if (menuShortcutManager1.Contains(Shortcut.F1))
            {
                e.Handled = true;
            }

            base.OnHelpRequested(e);
        }
        #endregion
    }
}
