/*
 * Imports a calibration from a file in GetFileList, exposing units, the chosen file name and an
 * error string.
 */
using DisplayEasyBldr = Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public interface IImportCalibration
    {
        string FileName { get; }
        string[] GetFileList();
        DisplayEasyBldr.CalibrationUnits Units { get; set; }

        void OnImport(string fileName);

        string ErrorString { get; }
    }
}
