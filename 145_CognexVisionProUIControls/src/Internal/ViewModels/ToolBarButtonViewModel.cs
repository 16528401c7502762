/*
 * Adds a bindable command and a list of context menu entries to the base toolbar button. Each
 * setter raises a change notification through SetBackingField.
 */
using System.Collections.Generic;
using Cognex.VisionProUI.Controls.Internal.Models;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    public class ToolBarButtonViewModel : ToolBarButtonBaseViewModel
    {
        private RelayCommand _command;
        private List<ToolBarButtonContextMenu> _contextmenu;

        public RelayCommand Command
        {
            get { return _command; }

            set
            {
                SetBackingField(ref _command, value, nameof(Command));
            }
        }

        public List<ToolBarButtonContextMenu> ContextMenu
        {
            get { return _contextmenu; }
            set
            {
                SetBackingField(ref _contextmenu, value, nameof(ContextMenu));
            }
        }

    }
}
