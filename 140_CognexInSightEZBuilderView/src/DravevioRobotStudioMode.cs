/*
 * Switches the application into Dravevio mode by setting static flags on the display, results
 * view, calibration and help components. It also points the add-in and license lookups at the
 * given base path and sets the help roots from it.
 */
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.EZBuilderView.Palette;
using System.IO;

namespace Cognex.InSight.EZBuilderView
{
    public static class DravevioRobotStudioMode
    {
        public static void InitializeDravevioMode(string basePath, string helpPath)
        {
            // Start IGM when editing graphics, otherwise the createGraphics scripts will hang
            SolmetorInSightDisplayInteractiveGraphics.TryStartIgmMode = true;

            EasyBuilderSystem.DravevioRobotStudioMode = true;
            CalibrationMethodControl.DisplayDeleteCalibration = true;
            DetailedResultsViewControlSettings.GotoSpreadsheetEnabled = false;
            DetailedResultsViewControlSettings.OptimizeResultsViewDependencies = true;
            DetailedResultsViewControlSettings.SingleClickActionEnabled = true;

            EasyBuilderSystem.AdditionalAddInLocation = basePath;
            SolmetorFeatureLicense.LicenseFilePath = basePath;

            // helpPath is combined with basePath. Its full path becomes the dynamic help root, and
            // its parent directory becomes the general help root.
            DirectoryInfo dynamicHelp = new DirectoryInfo(Path.Combine(basePath, helpPath));
            EasyBuilderHelpControl.RootDynamicHelpDirectory = dynamicHelp.FullName;
            EasyBuilderHelpControl.RootHelpDirectory = dynamicHelp.Parent.FullName;
        }

        public static bool IsDravevioMode
        {
            // Reflects the same flag that InitializeDravevioMode sets.
            get { return EasyBuilderSystem.DravevioRobotStudioMode;}
        }
    }
}
