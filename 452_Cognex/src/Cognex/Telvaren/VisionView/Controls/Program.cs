/*
 * Starts the desktop application: it sets the global property configuration, then refuses to run a
 * second copy by bringing any other process with the same name to the front. Otherwise it builds
 * the platform from a fixed list of feature requirements and a license controller. One presenter
 * object is registered under three service interfaces, along with the settings service, and the
 * platform then runs the main container with that presenter. Any exception raised inside the try
 * block is shown in a message box and logged, not rethrown.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using Cognex.Telvaren;
using Cognex.Telvaren.VisionView.Controls;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls;

using Cognex.VisionView.Platform;
using Cognex.VisionView.Platform.Services;
using Cognex.VisionView.Platform.PC;
using Cognex.VisionView.Platform.PC.Licensed;
using System.Runtime.InteropServices;
using Cognex.VisionView.Common;

namespace Cognex.Telvaren.VisionView.Controls
{
    static class Program
    {
        /// <summary>
        /// Native call into user32; its return value is ignored below, so a failed activation goes
        /// unnoticed.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main(string[] args)
        {
            // This runs before the try block, so an exception here bypasses the message box and
            // logging at the end of Main.
            TelvarenApplication.Configuration = new TelvarenDefaultPropertyConfiguration(System.Globalization.CultureInfo.CurrentUICulture, UIType.Developer, ApplicationType.Client);
            try
            {
                Process[] processes = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
                // The lookup by name also finds this process, so a count of one means no other
                // copy is running; a count of two means one other instance exists.
                if (processes.Length != 1)
                {
                    foreach (Process process in processes)
                    {
                        // Skips the current process so that only other instances are asked to come
                        // to the foreground.
                        if (process.Id != Process.GetCurrentProcess().Id)
                        {
                            SetForegroundWindow(process.MainWindowHandle);
                        }
                    }
                    // Exits before the splash screen, platform or presenter are created.
                    return;
                }

                FeatureRequirement[] featureRequirements;
                // Several entries share the key TELVAREN with different values; the whole array
                // goes unchanged to the platform constructor.
                featureRequirements = new FeatureRequirement[]
                    {
                        new FeatureRequirement("VisionViewType", "PC"),
                        new FeatureRequirement("Licensed", "true"),
                        
                        new FeatureRequirement("TELVAREN", "3.3"),
                        new FeatureRequirement("TELVAREN", "3.4"),
                        new FeatureRequirement("TELVAREN", "3.5"),
                        new FeatureRequirement("TELVAREN", "3.6"),
                        
                        new FeatureRequirement("TELVAREN", "3.8"),
                        new FeatureRequirement("TELVAREN", "3.8.2"),
                        new FeatureRequirement("TELVAREN", "3.8.3"),
                        new FeatureRequirement("TELVAREN", "3.8.4"),

                        new FeatureRequirement("DotNet", "3.5"),

                        new FeatureRequirement("VisionViewVersion", "1.6.5"),
                        
                        new FeatureRequirement("Platform", "x86"),
                        new FeatureRequirement("CogPlatformVersion", "1.0"),
                    };
                Cognex.VisionView.Platform.SplashScreen.ShowSplash();
                // Upper-casing makes the test case-insensitive, and it searches the whole command
                // line, so "app.exe /vnc" gives true.
                bool virtualNetworkComputing = Environment.CommandLine.ToUpper().Contains("/VNC");
                LicenseControllerPC licenseController = new LicenseControllerPC();
                Cognex.VisionView.Platform.PC.Platform application = new Cognex.VisionView.Platform.PC.Platform(featureRequirements, licenseController);
                // This single instance becomes the screen-mode presenter, the licensed application
                // service and the application presenter, so all three registrations below resolve
                // to the same object.
                TelvarenVVPCLicensedSystemPresenter screenModePresenter = new TelvarenVVPCLicensedSystemPresenter(
                    virtualNetworkComputing,
                    application.EnvironmentService,
                    TelvarenVisionViewSettings.CurrentSettings,
                    application.DisplayResolutionService,
                    application.LicenseService,
                    licenseController
                );
                // Copied from the platform after construction, because the presenter constructor
                // does not take it.
                screenModePresenter.Emulation = application.Emulation;
                TelvarenPlatformServices platform = TelvarenPlatformServices.GetPlatform();
                platform.RegisterService(typeof(ITelvarenScreenModePresenter), screenModePresenter);
                platform.RegisterService(typeof(ILicensedApplicationService), screenModePresenter);
                platform.RegisterService(typeof(ITelvarenApplicationPresenter), screenModePresenter);
                // The same settings object given to the presenter is registered here, so both
                // share one instance.
                platform.RegisterService(typeof(IPlatformSettingsService), TelvarenVisionViewSettings.CurrentSettings);
                
                TelvarenVisionView container = new TelvarenVisionView();

                application.Run(container, screenModePresenter);

            }
            catch (Exception exception)
            {
                // Only the message text is shown to the user; the full exception is passed to the
                // critical log.
                System.Windows.Forms.MessageBox.Show("A serious failure occurred at startup: " + exception.Message, "VisionView", System.Windows.Forms.MessageBoxButtons.OK);
                TelvarenApplication.LogCriticalException("Main", exception);
            }            
        }
    }
}
