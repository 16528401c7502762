/*
 * Shows the feature-access view, using the view model passed to its constructor as its data
 * context.
 */
using System.Windows;

namespace Cognex.InSight.Controls.Wpf.SharedControls
{
  /// <summary>
  /// Interaction logic for FeatureAccessDialog.xaml
  /// </summary>
  public partial class FeatureAccessDialog
  {
    public FeatureAccessDialog( FeatureAccessViewModel viewModel )
    {
      this.InitializeComponent();
      this.DataContext = viewModel;
    }
  }
}
