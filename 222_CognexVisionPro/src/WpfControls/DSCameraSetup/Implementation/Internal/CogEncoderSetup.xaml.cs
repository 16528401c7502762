/*
 * Code-behind for an encoder setup panel that only loads its XAML; behavior comes from markup and
 * bindings.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
  /// <summary>
  /// Interaction logic for CogEncoderSetup.xaml
  /// </summary>
  [ToolboxItem(false)]
  internal partial class CogEncoderSetup : UserControl
  {
    #region Constructors
    public CogEncoderSetup()
    {
      InitializeComponent();
    }
    #endregion Constructors
  }
}
