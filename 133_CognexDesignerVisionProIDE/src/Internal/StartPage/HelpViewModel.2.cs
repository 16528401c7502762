/*
 * Exposes five commands for the start page's help area, each built once in the constructor as a
 * RelayCommand and returned by a read-only property. Two commands open user guides, one through
 * the injected help system and one through a Start Menu shortcut found on disk, and both log and
 * display an error if an exception occurs. Two more launch videos, and the last records a
 * telemetry event and opens a support page, passing a quoted text that includes the product
 * version.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.Documentation;

namespace Cognex.Designer.VisionPro.IDE.Internal.StartPage
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public class HelpViewModel
    {
        private readonly ILogger _logger = LogManager.GetLogger<HelpViewModel>();
        private readonly ICommand _openUserGuideCommand;
        private readonly ICommand _openVisionProUserGuideCommand;
        private readonly ICommand _openWhatsNewVideoCommand;
        private readonly ICommand _openGettingStartedVideoCommand;
        private readonly ICommand _reportProblemCommand;

        public HelpViewModel(IHelpSystem helpSystem)
        {
            _openUserGuideCommand = new RelayCommand(o =>
            {
                try
                {
                    helpSystem.ShowHelp();
                }
                catch (Exception e)
                {
                    // Exceptions from ShowHelp are logged as warnings and then shown in an error
                    // box rather than escaping the command.
                    _logger.WarnException("Problem launching Cognex Designer User Guide", e);
                    MessageBoxHelper.ShowError(Resources.ErrorOpeningCognexDesignerUserGuide, Resources.Error);
                }
            });

            _openVisionProUserGuideCommand = new RelayCommand(o =>
            {
                try
                {
                    // Expands the ProgramData variable, searches that Start Menu folder and all
                    // its subfolders for a shortcut whose name ends with the guide's title, and
                    // starts the first match; a missing folder raises an exception that the catch
                    // below reports.
                    Process.Start(new ProcessStartInfo(Directory.EnumerateFiles(Environment.ExpandEnvironmentVariables(@"%Programdata%\Microsoft\Windows\Start Menu\Programs\Cognex\VisionPro\"), "*Cognex VisionPro User's Guide.lnk", SearchOption.AllDirectories).FirstOrDefault()));
                }
                catch (Exception e)
                {
                    _logger.WarnException("Problem launching Cognex VisionPro User Guide", e);
                    MessageBoxHelper.ShowError(Resources.ErrorOpeningMivaNixProUserGuide, Resources.Error);
                }
            });

            _openGettingStartedVideoCommand = new RelayCommand(o =>
            {
                System.Diagnostics.Process.Start(new ProcessStartInfo(@"https://vimeo.com/367083892"));
            });

            _openWhatsNewVideoCommand = new RelayCommand(o =>
            {
                System.Diagnostics.Process.Start(new ProcessStartInfo("https://vimeo.com/367083412"));
            });

            // The version is read once, when the view model is built, from the entry assembly's
            // informational version attribute, and is then embedded in every support request text.
            var assemblyVersion = Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;

            _reportProblemCommand = new RelayCommand(o =>
            {
                TelemetryServiceManager.QueueTrack("Report Problem Button Used", null, null);
                // The second ProcessStartInfo argument becomes the arguments string, wrapped in
                // literal double quotes so that it is passed as a single argument.
                System.Diagnostics.Process.Start(new ProcessStartInfo("https://portal.cognex.com/support/support-cases?utm_medium=CDCT&utm_source=CDCT", @"""Cognex Designer v" + assemblyVersion + @" support"""));
            });
        }

        public ICommand OpenUserGuideCommand
        {
            get { return _openUserGuideCommand; }
        }       
        
        public ICommand OpenVisionProUserGuideCommand
        {
            get { return _openVisionProUserGuideCommand; }
        }

        public ICommand OpenWhatsNewVideoCommand
        {
            get { return _openWhatsNewVideoCommand; }
        }

        public ICommand OpenGettingStartedVideoCommand
        {
            get { return _openGettingStartedVideoCommand; }
        }

        public ICommand ReportProblemCommand
        {
            get { return _reportProblemCommand; }
        }
    }
}
