using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods {
  /// <summary>
  /// A control to calibrate using a circle target
  /// </summary>
  public partial class CircleCalibrationControl : UserControl {

    #region Public Member functions

    /// <summary>
    /// Layout, captions and the unit list all come from resources.
    /// </summary>
    public CircleCalibrationControl() {
      InitializeComponent();
    }

    #endregion
  }
}
