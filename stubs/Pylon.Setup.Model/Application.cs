// Stands in for the setup model's bootstrapper application base (namespace Pylon.Setup.Model.Application), which the
// engine starts: it reads the engine's command into the run's settings, picks the full-UI or the silent run, runs the
// silent legacy uninstall, and at the end tells the engine the run's exit code.
using System;
using System.Collections.Generic;
using Pylon.Setup.Engine.Burn;
using Pylon.Setup.Model.Engine;
using Pylon.Setup.Model.Services;

namespace Pylon.Setup.Model.Application
{
    // Values of the framework's message box enums, which the pages convert to by number.
    public enum PylonDialogResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Abort = 3,
        Retry = 4,
        Ignore = 5,
        Yes = 6,
        No = 7,
    }

    public enum PylonMessageBoxButtons
    {
        OK = 0,
        OKCancel = 1,
        AbortRetryIgnore = 2,
        YesNoCancel = 3,
        YesNo = 4,
        RetryCancel = 5,
    }

    public enum PylonMessageBoxImage
    {
        None = 0,
        Error = 16,
        Question = 32,
        Warning = 48,
        Information = 64,
    }

    public enum PylonMessageBoxDefaultButton
    {
        Button1 = 0,
        Button2 = 256,
        Button3 = 512,
    }

    public interface ISetupBootstrapper
    {
    }

    public abstract class AbstractPylonBootstrapperApplication
    {
        protected ISetupEngine setupEngine;
        protected ISettingsService settingsService;

        public global::Pylon.Setup.Engine.Burn.Engine Engine { get; private set; }

        /// <summary>The engine's call: it hands the application the engine and runs it; returns when the run ends.</summary>
        public void Start(global::Pylon.Setup.Engine.Burn.Engine engine)
        {
            Engine = engine;
            Run();
        }

        protected abstract void Run();

        protected abstract void RunSilentInstall(IInstallService installService, IUninstallService uninstallService);

        protected abstract void RunFullUIInstall(IInstallService installService);

        protected abstract PylonDialogResult ShowSetupMessageBoxImpl(string text, string caption, PylonMessageBoxButtons buttons, PylonMessageBoxImage image,
            PylonMessageBoxDefaultButton defaultButton);

        protected abstract void ShowHelpDialog(string text);

        protected abstract void ExecuteOnUIThread(Action action);

        protected abstract void LegacyPylonUninstalled(object sender, LegacyUninstallCompletedEventArgs args);

        /// <summary>Reads the engine's command into the settings; false (after the help text) where the engine was
        /// started for help.</summary>
        protected bool Initialize(IInstallService installService, ISettingsService settingsService, IProductService productService, bool isRedistributable)
        {
            var settings = (SettingsService)settingsService;
            var install = (InstallService)installService;
            switch (Engine.Display)
            {
                case Display.None:
                    settings.StartupDisplayMode = DisplayMode.FullQuiet;
                    break;
                case Display.Passive:
                    settings.StartupDisplayMode = DisplayMode.Passive;
                    break;
                default:
                    settings.StartupDisplayMode = DisplayMode.FullUi;
                    break;
            }
            switch (Engine.Action)
            {
                case LaunchAction.Help:
                    ShowHelpDialog(Engine.CommandLine);
                    return false;
                case LaunchAction.Uninstall:
                    settings.StartupInstallMode = install.PlannedInstallMode = InstallMode.Remove;
                    break;
                case LaunchAction.Modify:
                    settings.StartupInstallMode = install.PlannedInstallMode = InstallMode.Modify;
                    break;
                case LaunchAction.Repair:
                    settings.StartupInstallMode = install.PlannedInstallMode = InstallMode.Repair;
                    break;
                default:
                    settings.StartupInstallMode = InstallMode.InstallFresh;
                    install.PlannedInstallMode = InstallMode.Install;
                    break;
            }
            return true;
        }

        /// <summary>Runs the full UI or the silent install, then tells the engine the run's exit code (1602 cancelled,
        /// 1603 failed).</summary>
        protected void StartInstallation(IInstallService installService, IUninstallService uninstallService)
        {
            if (settingsService.StartupDisplayMode == DisplayMode.Passive || settingsService.StartupDisplayMode == DisplayMode.FullQuiet)
            {
                RunSilentInstall(installService, uninstallService);
                return;
            }
            RunFullUIInstall(installService);
            if (Engine.ExitCode == null)
            {
                installService.Quit(installService.IsError ? 1603 : installService.IsCancel ? 1602 : 0);
            }
        }

        /// <summary>The silent run's legacy uninstall: one product code after the other.</summary>
        protected void UninstallLegacyPylon(IUninstallService uninstallService)
        {
            var productCodes = new Stack<Guid>(uninstallService.ExistingProductCodes);
            if (productCodes.Count == 0)
            {
                return;
            }
            uninstallService.UninstallLegacyPylonCompleted += LegacyPylonUninstalled;
            uninstallService.UninstallLegacyPylonAsync(productCodes.Pop(), productCodes);
        }

        protected void LegacyPylonUninstalledShared(LegacyUninstallCompletedEventArgs args, IInstallService installService, IUninstallService uninstallService)
        {
            if (args.State == LegacyUninstallState.Failure)
            {
                setupEngine.Log(LogLevel.Error, args.Message);
                installService.IsError = true;
                installService.Quit(1603);
                return;
            }
            var productCodes = (Stack<Guid>)args.UserState;
            if (productCodes.Count > 0)
            {
                uninstallService.UninstallLegacyPylonAsync(productCodes.Pop(), productCodes);
                return;
            }
            installService.StartAutoInstall();
        }
    }
}
