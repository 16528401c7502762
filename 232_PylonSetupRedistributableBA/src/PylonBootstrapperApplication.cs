using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Pylon.Setup.Engine.Burn;
using Pylon.Setup.Model.Application;
using Pylon.Setup.Model.Engine;
using Pylon.Setup.Model.Properties;
using Pylon.Setup.Model.Services;

namespace Pylon.Setup.Redistributable.BA
{
    /// <summary>
    /// The bootstrapper GUI entry point class.
    /// Checks the type of the setup (GUI or silent) and decides
    /// which GUI or non-GUI service to run.
    /// </summary>
    public class PylonBootstrapperApplication : AbstractPylonBootstrapperApplication, ISetupBootstrapper
    {
        /// <summary>
        /// Static so other classes can reach it through UninstallService. It stays null until Run
        /// assigns it.
        /// </summary>
        private static IUninstallService uninstallService;
        private IProductService productService;
        private IInstallService installService;
        private PageHost pageHost;

        public static IUninstallService UninstallService
        {
            get
            {
                return uninstallService;
            }
        }

        protected override void Run()
        {
            // Created first because the install service below receives it, and both silent and UI
            // paths use the same instance.
            uninstallService = new UninstallService();

            // Create the Burn wrapper.
            setupEngine = new BurnSetupEngine(this);
            // Create the settings section.
            settingsService = new SettingsService(setupEngine);

            // CodeBase is a file URI. Its Path part is percent-escaped, so a folder with a space
            // reads as "%20" until unescaped on the next line. The product XML is expected next to
            // this assembly.
            var uriFact = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            var productDefinitionFile = Path.GetDirectoryName(Uri.UnescapeDataString(uriFact.Path)) + "\\InstallationProduct.xml";
            productService = new ProductService(productDefinitionFile);
            installService = new InstallService(setupEngine, productService, new RelatedBundleService(setupEngine), uninstallService);

            // Load command line parameters into the settings section.
            // Find out as early as possible the type of the run and branch to the right service.
            if (!this.Initialize(installService, settingsService, productService, true))
            {
                // When Initialize fails, the detect handler is never registered and no
                // installation starts.
                return;
            }

            // Register the event that is raised when the detection is complete.
            installService.DetectComplete += OnDetectComplete;

            // The DetectComplete handler is attached before starting, so a detection that finishes
            // early still reaches it.
            this.StartInstallation(installService, uninstallService);
        }


        /// <summary>
        /// Only one of the two is started here: the legacy uninstall when required, otherwise the
        /// automatic install.
        /// </summary>
        protected override void RunSilentInstall(IInstallService installService, IUninstallService uninstallService)
        {
            if (uninstallService.IsLegacyPylonUninstallRequired)
            {
                UninstallLegacyPylon(uninstallService);
            }
            else
            {
                installService.StartAutoInstall();
            }
        }

        protected override void RunFullUIInstall(IInstallService installService)
        {
            try
            {
                // SetCompatibleTextRenderingDefault throws InvalidOperationException once any
                // window exists, so both calls stay ahead of creating PageHost.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Start the UI by displaying the first page.
                pageHost = new PageHost(settingsService, installService);
                pageHost.Text = string.Format(Resources.AppTitle, setupEngine.ProductVariant, setupEngine.BundleVersion);
                // Blocks until the page host closes.
                Application.Run(pageHost);
            }
            catch (Exception ex)
            {
                // Exceptions from the UI loop are logged and not rethrown, so Run still returns
                // normally.
                installService.SetupEngine.Log(LogLevel.Error, "{0} was thrown with the message: {1}", ex.GetType().FullName, ex.Message);
            }
        }

        protected override PylonDialogResult ShowSetupMessageBoxImpl(string text, string caption, PylonMessageBoxButtons buttons, PylonMessageBoxImage image,
            PylonMessageBoxDefaultButton defaultButton)
        {
            try
            {
                // Convert the parameters for the WinForms enums.
                var icon = (MessageBoxIcon)Convert.ToInt32(image);
                var btns = (MessageBoxButtons)Convert.ToInt32(buttons);
                var defBtn = (MessageBoxDefaultButton)Convert.ToInt32(defaultButton);

                return (PylonDialogResult)Convert.ToInt32(MessageBox.Show(pageHost, text, caption, btns, icon, defBtn));
            }
            catch (Exception ex)
            {
                // Catching all the exceptions if anything goes wrong.
                installService.SetupEngine.Log(LogLevel.Error, "{0} was thrown with the message: {1}", ex.GetType().FullName, ex.Message);
                // 0 equals DialogResult.None in the WinForms enum the result is cast from.
                return 0;
            }
        }

        protected override void ShowHelpDialog(string text)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            HelpForm helpForm = new HelpForm();
            helpForm.Message = text;
            helpForm.ShowDialog();
        }

        /// <summary>
        /// Engine callbacks can arrive off the UI thread. Invoke runs the action on the page host's
        /// thread and waits for it. With no page host (silent run), or when already on that thread,
        /// the action runs inline.
        /// </summary>
        protected override void ExecuteOnUIThread(Action action)
        {
            if (pageHost != null && pageHost.InvokeRequired)
            {
                pageHost.Invoke(action);
            }
            else
            {
                action();
            }
        }

        protected override void LegacyPylonUninstalled(object sender, LegacyUninstallCompletedEventArgs args)
        {
            base.LegacyPylonUninstalledShared(args, installService, uninstallService);
        }

        /// <summary>
        /// Quits when the legacy check declines. The legacy question is settled here, after
        /// detection and before any plan or apply step.
        /// </summary>
        private void OnDetectComplete(object sender, DetectCompleteEventArgs e)
        {
            if (!ConfirmLegacyPylonUninstall())
            {
                installService.Quit(1638);
            }
        }

        /// <summary>
        /// This routine will determine whether to remove the Legacy Pylon Setups.
        /// </summary>
        private bool ConfirmLegacyPylonUninstall()
        {
            // if install mode is uninstall or modify, we do no confirmation
            if (settingsService.StartupInstallMode != InstallMode.InstallFresh)
            {
                return true;
            }

            // Returns false only on a fresh install with a legacy installation present and no
            // removal agreed yet. That happens when an unattended run lacks UpdateLegacyInstaller,
            // or when the user answers No. An uninstall that is already required skips the
            // question.
            if (!uninstallService.IsLegacyPylonUninstallRequired && uninstallService.IsLegacyPylonInstalled())
            {
                // Passive and silent runs cannot ask, so only the UpdateLegacyInstaller strategy
                // allows removal.
                if (settingsService.StartupDisplayMode != DisplayMode.FullUi)
                {
                    if (settingsService.StartupUpdateStrategy == UpdateStrategy.UpdateLegacyInstaller)
                    {
                        uninstallService.IsLegacyPylonUninstallRequired = true;
                    }
                    else
                    {
                        // if we do a passive or silent setup and the UpdateStategy is not set the UpdateLegacyInstaller -> cancel the setup
                        setupEngine.Log(LogLevel.Error, Properties.Resources.LegacyInstallerUpgradeWarning);
                        return false;
                    }
                }
                else
                {
                    var result = MessageBox.Show(Properties.Resources.LegacyInstallerDetectedMessage, Resources.LegacyInstallerDetectedCaption,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    if (result != DialogResult.Yes)
                    {
                        setupEngine.Log(LogLevel.Standard, Resources.LegacyPylonUninstallCanceledText);
                        // Marks the run as cancelled and clears the flag, so no legacy uninstall
                        // follows.
                        installService.IsCancel = true;
                        uninstallService.IsLegacyPylonUninstallRequired = false;
                        return false;
                    }
                    else
                    {
                        uninstallService.IsLegacyPylonUninstallRequired = true;
                    }
                }
            }

            return true;
        }
    }
}
