/*
 * Supplies an accept command for a warning window: run with the window as its parameter, it sets
 * DialogResult to true and then closes that window.
 */
using Cognex.Designer.UI.Utils;
using System.ComponentModel;
using System.Windows.Input;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
  internal class WarningWindowViewModel
  {
    public ICommand AcceptCommand => _acceptCommand ?? (_acceptCommand = new RelayCommand<System.Windows.Window>(AcceptAction));

    private ICommand _acceptCommand;

    private void AcceptAction(System.Windows.Window wind)
    {
      wind.DialogResult = true;
      wind.Close();
    }
  }
}
