/*
 * Code-behind for a camera setup panel that only loads its XAML; behavior comes from markup and
 * bindings.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
  /// <summary>
  /// Interaction logic for CogCameraSetup.xaml
  /// </summary>
  [ToolboxItem(false)]
  internal partial class CogCameraSetup : UserControl
  {
    #region Constructors
    public CogCameraSetup()
    {
      InitializeComponent();
    }
    #endregion Constructors
  }
}
