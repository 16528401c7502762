/*
 * Code-behind for a setup panel that only loads its XAML; all behavior lives in markup and
 * bindings.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
  /// <summary>
  /// Interaction logic for CogAdvancedSetup.xaml
  /// </summary>
  [ToolboxItem(false)]
  internal partial class CogAdvancedSetup : UserControl
  {
    #region Constructors
    public CogAdvancedSetup()
    {
      InitializeComponent();
    }
    #endregion Constructors
  }
}
