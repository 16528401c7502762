using System;

namespace Cognex.VisionProUI.Controls.Internal.Models
{
    /// <summary>
    /// A command on an execute and a can-execute delegate: part 117's RelayCommand under the name this library uses.
    /// </summary>
    public class RelayCommand : Cognex.Designer.UI.Utils.RelayCommand
    {
        public RelayCommand(Action<object> execute, Predicate<object> canExecute = null) : base(execute, canExecute)
        {
        }
    }
}
