/*
 * Holds one numbered element's visibility flag with a display name built from its index (index 3
 * gives "Element 3"); change notification fires only when the flag actually changes.
 */
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
  public class PinVisibilityViewModel : NotifyObject
  {
    internal const string PIN_NAME = "Element {0}";
    private bool _isVisible;

    public PinVisibilityViewModel(int index, bool isVisible)
    {
      Index = index;
      _isVisible = isVisible;
      PinName = string.Format(PIN_NAME, index);
    }
    public int Index { get; }

    public bool IsVisible
    {
      get => _isVisible;
      set
      {
        if (_isVisible == value)
          return;
        _isVisible = value;
        OnPropertyChanged(() => IsVisible);
      }
    }
    public string PinName { get; }
  }
}
