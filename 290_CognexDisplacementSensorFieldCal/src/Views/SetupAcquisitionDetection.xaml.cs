/*
 * Code-behind whose constructor only loads the XAML content of the SetupAcquisitionDetection view,
 * with no handlers or state of its own.
 */
using Cognex.DisplacementSensorFieldCalibrator.Models;
using System.Windows;
using Cognex.VisionPro;
using Cognex.FieldCalibrationApplication.Core;

namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    /// <summary>
    /// Interaction logic for SetupAcquisitionDetection.xaml
    /// </summary>
    public partial class SetupAcquisitionDetection
    {

        public SetupAcquisitionDetection()
        {
            InitializeComponent();
        }
    }

}
