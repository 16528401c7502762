/*
 * A plain settable data holder for one context menu item: its icon, category, header, tooltip,
 * enabled flag and the command it runs.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
    public class ContextMenuEntry
    {
        #region Public Properties

        public ImageSource Icon { get; set; }

        public string Category { get; set; }

        public string Header { get; set; }

        public string Tooltip { get; set; }

        public bool IsEnabled { get; set; }

        public ICommand Command { get; set; }
        #endregion

    }
}
