using System.Windows;
using System.Windows.Controls;
using Cognex.Launcher.Controls.ViewModels.Common;

namespace Cognex.Launcher.Controls.Wpf.Controls
{
  /// <summary>
  /// A graphic to illustrate have the errors violate the constraints.
  /// </summary>
  public partial class ErrorProviderControl : UserControl
  {
    /// <summary>
    /// Takes in a <see cref="ViewModelErrorState"/>. This represents the
    /// state of the errors
    /// </summary>
    public static readonly DependencyProperty ErrorStateProperty = DependencyProperty.Register(
      "ErrorState",
      typeof(ViewModelErrorState),
      typeof(ErrorProviderControl),
      new PropertyMetadata(null));

    /// <summary>
    /// Takes in a <see cref="ViewModelErrorState"/>. This represents the
    /// state of the errors
    /// </summary>
    public ViewModelErrorState ErrorState
    {
      // The metadata default is null, so this returns null until an error state is assigned.
      get { return (ViewModelErrorState)this.GetValue(ErrorStateProperty); }
      set { this.SetValue(ErrorStateProperty, value); }
    }

    /// <summary>
    /// Instantiates a new ErrorProviderControl instance.
    /// </summary>
    public ErrorProviderControl()
    {
      // Builds the Grid named ErrorCanvas from the XAML; it must run before that element is used.
      this.InitializeComponent();
    }
  }
}
