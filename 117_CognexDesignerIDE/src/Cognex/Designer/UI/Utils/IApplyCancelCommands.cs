using System;
using System.Windows.Input;

namespace Cognex.Designer.UI.Utils
{
    public interface IApplyCancelCommands
    {
        ICommand ApplyCommand { get; }

        ICommand CancelCommand { get; }
    }
}
