/*
 * Loads demo configuration files, given by path or dropped onto the window, and sets up the
 * emulator to match them. LoadConfiguration reads the file through DemoConfiguration.LoadFromFile
 * and shows the errors so the user can decide whether to go on. It then picks the view form type,
 * restarts the emulator if its mode must change, asks the host for the emulator device and a view,
 * and hands the result to a DemoConfigurationConfigurer. On the way, ShowErrorIfNeeded and
 * GetErrorMessage replace invalid parts of the configuration with fallback values.
 */
using System;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using Cognex.Common;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.Explorer.Demos
{
    using Cognex.Explorer.Framework;
    using Cognex.Explorer.InSight;
    using Cognex.InSight.Controls;
    using Cognex.InSight.Controls.Display;

    internal class DemoConfigurationController : IFileDragAndDrop
    {
        /// <summary>
        /// Full type names of the view forms, passed to the host both when showing and when closing
        /// views.
        /// </summary>
        private const string EasyBuilderType = "Cognex.InSight.EZBuilderView.EasyBuilderViewForm";
        private const string SpreadsheetType = "Cognex.Explorer.InSight.JobView.JobViewForm";
        private const string FileExtension = ".demo.ise";

        private readonly IDemoConfigurationHost mHost;

        public DemoConfigurationController(IDemoConfigurationHost host)
        {
            if (host == null)
            {
                throw new ArgumentNullException("host");
            }

            mHost = host;
        }

        /// <summary>
        /// Only the first dropped file is considered. It must end with ".demo.ise" in any letter
        /// case, so "Line.DEMO.ISE" is accepted and "line.ise" is not.
        /// </summary>
        public bool CanDrop(SolmetorFileDataObject fileDataObject)
        {
            return GetDemoConfigurationFilename(fileDataObject) != null;
        }

        public void DoDragDrop(SolmetorFileDataObject data)
        {
            var configFilename = GetDemoConfigurationFilename(data);
            if (configFilename != null)
            {
                LoadConfiguration(configFilename);
            }
        }

        public void LoadConfiguration(string filePath)
        {
            var configResult = DemoConfiguration.LoadFromFile(filePath);
            // Returns here when the file could not be read, the user lacks permission, or the user
            // cancelled the error dialog. Otherwise loading goes on, and invalid parts of the
            // configuration may already have been replaced.
            if (!ShowErrorIfNeeded(configResult))
            {
                return;
            }
            var config = configResult.Value;

            var shouldOpenCustomView = false;

            string viewType;
            switch (config.View)
            {
                case DemoConfiguration.ViewType.EasyBuilder:
                    viewType = EasyBuilderType;
                    break;

                // The default branch shares the CustomView handling, so any other ViewType value
                // shows the spreadsheet form with the custom view turned on.
                case DemoConfiguration.ViewType.CustomView:
                default:
                    shouldOpenCustomView = true;
                    // Special case of spreadsheet:
                    viewType = SpreadsheetType;
                    break;

                case DemoConfiguration.ViewType.Spreadsheet:
                    viewType = SpreadsheetType;
                    break;
            }

            // If we are changing the startup mode, restart the emulator
            if (!SolmetorInSightPlugin.IsRunning || InSightOptions.Options.EmulatorStartupMode != config.EmulatorModel)
            {
                // Reached when the plugin is not running or the stored startup mode differs from
                // the configured one. The new mode is stored before RestartEmulator is called.
                InSightOptions.Options.EmulatorStartupMode = config.EmulatorModel;
                SolmetorInSightPlugin.RestartEmulator(false, true);
            }

            var device = mHost.GetEmulatorDevice();

            if (device == null)
            {
                SolmetorMessageBox.Show(Resources.Explorer.EmulatorNotFound,
                                    Resources.Explorer.EmulatorNotFoundForLoadingConfiguration,
                                    SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                return;
            }
            
            var view = mHost.ShowDemoConfigurationView(device, viewType);
            if (view == null)
            {
                SolmetorMessageBox.Show(Resources.Explorer.ViewCouldNotBeLoaded,
                                   Resources.Explorer.ErrorsLoadingDemoConfiguration,
                                   SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
            else
            {
                // Changes made by GetErrorMessage take effect here. For example, a cleared
                // JobFilePath means no job is loaded, and the playback folder is then ignored as
                // well.
                var configurer = new DemoConfigurationConfigurer(view.Display, config, shouldOpenCustomView);
                configurer.Configure();
            }

            // Runs whether the view was shown or failed to show, and passes the same form type.
            mHost.CloseEmulatorViews(viewType);
        }

        private static bool ShowErrorIfNeeded(Result<DemoConfiguration, DemoConfiguration.Error> configResult)
        {
            ISolmetorConnectedUser solmetorConnectedUser = SolmetorUserAccessFactory.ISEConnectedUser;

            var hasUserControlPermission =
                solmetorConnectedUser.HasModifyPermission("ISE.CFG") &&
                solmetorConnectedUser.HasModifyPermission("ISE.CFG");// User requires ISE.CFG permission to read a demo file

            // If the user doesn't have the proper permissions,
            // ignore all other errors on the configuration
            if (!hasUserControlPermission)
            {
                // Permission is checked before any load error is looked at. A NoPermission error
                // added here makes GetErrorMessage stop loading, unless InvalidFile is also
                // present.
                configResult.AddError(DemoConfiguration.ErrorType.NoPermission);
            }
            else if(!configResult.HasError)
            {
                return true;
            }

            bool allowContinue;
            var message = GetErrorMessage(configResult, out allowContinue);

            SolmetorMessageBoxButtons solmetorMessageBoxButtons;
            SolmetorMessageBoxIcons solmetorMessageBoxIcons;

            if (allowContinue)
            {
                solmetorMessageBoxButtons = SolmetorMessageBoxButtons.OKCancel;
                solmetorMessageBoxIcons = SolmetorMessageBoxIcons.Question;
            }
            else
            {
                solmetorMessageBoxButtons = SolmetorMessageBoxButtons.OK;
                solmetorMessageBoxIcons = SolmetorMessageBoxIcons.Error;
            }

            var result = SolmetorMessageBox.Show(message, Resources.Explorer.ErrorsLoadingDemoConfiguration, solmetorMessageBoxButtons, solmetorMessageBoxIcons);

            // For errors that cannot be recovered only OK is shown, so this returns false and
            // loading stops.
            return allowContinue && result != SolmetorDialogResult.Cancel;
        }

        /// <summary>
        /// Builds the message text and decides whether going on makes sense. InvalidFile takes
        /// precedence over NoPermission, and either one stops loading. Every other error can be
        /// recovered from: each is listed, and its setting is reset to a fallback in the
        /// configuration itself. For example, a missing job clears JobFilePath and an invalid view
        /// becomes Spreadsheet.
        /// </summary>
        private static string GetErrorMessage(Result<DemoConfiguration, DemoConfiguration.Error> configResult, out bool allowContinue)
        {
            var demoConfig = configResult.Value;
            var errors = configResult.Errors;

            var sb = new StringBuilder();

            // Contains and Find match on ErrorType alone through Error's implicit conversion and
            // equality, so the exception stored in AdditionalInfo does not affect the lookup.
            if (errors.Contains(DemoConfiguration.ErrorType.InvalidFile))
            {
                var invalidFileErr = errors.Find(err => err.Equals(DemoConfiguration.ErrorType.InvalidFile));
                if (invalidFileErr.AdditionalInfo != null)
                {
                    // The format string places the resource text, a new line, the exception
                    // message and another new line.
                    sb.AppendFormat("{0}{2}{1}{2}", Resources.Explorer.DemoConfig_InvalidFile, invalidFileErr.AdditionalInfo.Message, Environment.NewLine);
                }
                else
                {
                    sb.AppendLine(Resources.Explorer.DemoConfig_InvalidFile);
                }
                allowContinue = false;
            }
            else if (errors.Contains(DemoConfiguration.ErrorType.NoPermission))
            {
                sb.AppendLine(Resources.Explorer.DemoConfig_NoPermission);
                allowContinue = false;
            }
            else
            {
                allowContinue = true;

                if (errors.Contains(DemoConfiguration.ErrorType.JobDoesNotExist))
                {
                    demoConfig.JobFilePath = null;
                    sb.AppendLine(Resources.Explorer.DemoConfig_JobDoesNotExist);
                }

                if (errors.Contains(DemoConfiguration.ErrorType.InvalidView))
                {
                    demoConfig.View = DemoConfiguration.ViewType.Spreadsheet;
                    sb.AppendLine(Resources.Explorer.DemoConfig_InvalidView);
                }

                if (errors.Contains(DemoConfiguration.ErrorType.ImageFileDoesNotExist))
                {
                    demoConfig.ImagePath = null;
                    sb.AppendLine(Resources.Explorer.DemoConfig_ImageFileDoesNotExist);
                }

                if (errors.Contains(DemoConfiguration.ErrorType.InvalidEmulator))
                {
                    demoConfig.EmulatorModel = EmulatorMode.Standard;
                    sb.AppendLine(Resources.Explorer.DemoConfig_InvalidEmulator);
                }

                // A version mismatch and an unparsable version are never both listed. These two
                // only warn and change no setting.
                if (errors.Contains(DemoConfiguration.ErrorType.VersionMismatch))
                {
                    sb.AppendLine(string.Format(Resources.Explorer.DemoConfig_VersionMismatch, demoConfig.MinimumVersion));
                }
                else if (errors.Contains(DemoConfiguration.ErrorType.InvalidVersion))
                {
                    sb.AppendLine(string.Format(Resources.Explorer.DemoConfig_InvalidVersion, demoConfig.MinimumVersion));
                }
            }

            return sb.ToString();
        }

        private static string GetDemoConfigurationFilename(SolmetorFileDataObject fileObject)
        {
            if (!fileObject.HasFiles)
            {
                return null;
            }

            // fileFormat holds the full name of the first file, not a format.
            var fileFormat = fileObject.GetFileName(0);

            if (!fileFormat.EndsWith(FileExtension, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return fileFormat;
        }
    }
}
