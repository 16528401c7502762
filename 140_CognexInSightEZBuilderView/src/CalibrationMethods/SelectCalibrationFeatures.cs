#region Using Directives

using System.Windows.Forms;
using Cognex.InSight.Controls.UI.Behavior;

#endregion // Using Directives

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    /// <summary>
    /// Provides selections for extracting calibration features.
    /// </summary>
    internal partial class SelectCalibrationFeatures : UserControl, IHaveLayoutConstraints
    {

    }
}
