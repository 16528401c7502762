// Stands in for the setup model's services (namespace Pylon.Setup.Model.Services): the settings of the run, the
// product definition, the install service that asks the engine to detect, plan and apply, the related-bundle service
// and the legacy-uninstall service. Plain: they keep their state in memory and in the engine's variables; no legacy
// installation is looked up (this machine has no Windows Installer), so none is found.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Pylon.Setup.Engine.Burn;
using Pylon.Setup.Model.Engine;

namespace Pylon.Setup.Model.Services
{
    // The members' order is not in the sources (value not in the sources).
    public enum DisplayMode
    {
        Normal,
        Minimal,
        FullUi,
        Full,
        Passive,
        FullQuiet,
    }

    // The members' order is not in the sources (value not in the sources).
    public enum InstallMode
    {
        Install,
        InstallFresh,
        FiltersOnly,
        Update,
        Modify,
        Repair,
        Remove,
        FullUninstall,
    }

    public enum UpdateStrategy
    {
        None,
        UpdateLegacyInstaller,
    }

    public enum LegacyUninstallState
    {
        Success,
        SuccessReboot,
        Failure,
    }

    public class LegacyUninstallCompletedEventArgs : EventArgs
    {
        public LegacyUninstallCompletedEventArgs(LegacyUninstallState state, string message, object userState)
        {
            State = state;
            Message = message;
            UserState = userState;
        }

        public LegacyUninstallState State { get; }

        public string Message { get; }

        public object UserState { get; }
    }

    public class RelatedBundlesUninstallBeginEventArgs : EventArgs
    {
        public int BundleCount { get; set; }
    }

    public class RelatedBundleUninstallBeginEventArgs : EventArgs
    {
        public string BundleDisplayName { get; set; }

        public string Tag { get; set; }
    }

    public class RelatedBundleUninstallCompleteEventArgs : EventArgs
    {
    }

    public class ProductUnit
    {
        public string Id { get; set; }
    }

    public interface ISettingsService
    {
        InstallMode StartupInstallMode { get; }

        DisplayMode StartupDisplayMode { get; }

        UpdateStrategy StartupUpdateStrategy { get; }

        bool IsRebootMode { get; }

        bool IsDirty { get; }

        bool NoRestart { get; }

        IEnumerable<string> GetInstalledProductUnits(string variant);

        string GetSetting(string name);

        void SetSetting(string name, string value);
    }

    public interface IProductService
    {
        IEnumerable<ProductUnit> Units { get; }
    }

    public interface IUninstallService
    {
        bool IsLegacyPylonUninstallRequired { get; set; }

        IEnumerable<Guid> ExistingProductCodes { get; }

        event EventHandler<LegacyUninstallCompletedEventArgs> UninstallLegacyPylonCompleted;

        bool IsLegacyPylonInstalled();

        void UninstallLegacyPylonAsync(Guid productCode, object userState);
    }

    public interface IInstallService
    {
        ISetupEngine SetupEngine { get; }

        InstallMode PlannedInstallMode { get; }

        bool IsProductInstalled { get; }

        bool IsInstallationDirectoryEditable { get; }

        bool IsCancel { get; set; }

        bool IsError { get; set; }

        string SpecificError { get; set; }

        event EventHandler<DetectCompleteEventArgs> DetectComplete;

        event EventHandler<ApplyCompleteEventArgs> ApplyComplete;

        event EventHandler<RelatedBundlesUninstallBeginEventArgs> RelatedBundlesUninstallBegin;

        event EventHandler<RelatedBundleUninstallBeginEventArgs> RelatedBundleUninstallBegin;

        event EventHandler<RelatedBundleUninstallCompleteEventArgs> RelatedBundleUninstallComplete;

        event EventHandler<EventArgs> RelatedBundlesUninstallComplete;

        IEnumerable<ProductUnit> GetUnitsToInstall();

        void DetectAsync();

        void StartAutoInstall();

        void PrepareToInstall();

        void PrepareInstallationPath();

        void PlanAndApply(IntPtr hwnd, SynchronizationContext context);

        void RestartAfterProductInfoInstalled();

        void Quit(int exitCode);
    }

    /// <summary>The run's settings: the start modes from the engine's command, the rest from the engine's variables.</summary>
    public class SettingsService : ISettingsService
    {
        private readonly BurnSetupEngine engine;

        public SettingsService(ISetupEngine setupEngine)
        {
            engine = (BurnSetupEngine)setupEngine;
        }

        public InstallMode StartupInstallMode { get; internal set; }

        public DisplayMode StartupDisplayMode { get; internal set; }

        public UpdateStrategy StartupUpdateStrategy { get; internal set; }

        public bool IsRebootMode { get; internal set; }

        public bool IsDirty { get; private set; }

        public bool NoRestart { get; internal set; }

        /// <summary>The stand-in keeps no record of installed units: it installs none.</summary>
        public IEnumerable<string> GetInstalledProductUnits(string variant)
        {
            return new string[0];
        }

        public string GetSetting(string name)
        {
            string value;
            return engine.Engine.Variables.TryGetValue(name, out value) ? value : null;
        }

        public void SetSetting(string name, string value)
        {
            engine.Engine.Variables[name] = value;
            IsDirty = true;
        }
    }

    /// <summary>The product's units, read from the product definition file (its Unit elements' Id attributes; the file's
    /// form is not in the sources); none where the file is missing.</summary>
    public class ProductService : IProductService
    {
        public ProductService(string productDefinitionFile)
        {
            Units = File.Exists(productDefinitionFile)
                ? XDocument.Load(productDefinitionFile).Descendants("Unit").Select(x => new ProductUnit { Id = (string)x.Attribute("Id") }).ToList()
                : new List<ProductUnit>();
        }

        public IEnumerable<ProductUnit> Units { get; }
    }

    /// <summary>The bundles related to this one that the engine detects (the stand-in engine detects none).</summary>
    public class RelatedBundleService
    {
        public RelatedBundleService(ISetupEngine setupEngine)
        {
            SetupEngine = setupEngine;
        }

        public ISetupEngine SetupEngine { get; }
    }

    /// <summary>Legacy installations are Windows Installer products; this machine has none, so no code is found and an
    /// uninstall asked for anyway fails.</summary>
    public class UninstallService : IUninstallService
    {
        public bool IsLegacyPylonUninstallRequired { get; set; }

        public IEnumerable<Guid> ExistingProductCodes => new Guid[0];

        public event EventHandler<LegacyUninstallCompletedEventArgs> UninstallLegacyPylonCompleted;

        public bool IsLegacyPylonInstalled()
        {
            return ExistingProductCodes.Any();
        }

        public void UninstallLegacyPylonAsync(Guid productCode, object userState)
        {
            ThreadPool.QueueUserWorkItem(_ => UninstallLegacyPylonCompleted?.Invoke(this,
                new LegacyUninstallCompletedEventArgs(LegacyUninstallState.Failure, "Product " + productCode.ToString("B") + " is not installed.", userState)));
        }
    }

    /// <summary>Asks the engine to detect, plan and apply. Its events come on the synchronization context the request
    /// was made from (the window's thread), else on the engine's thread.</summary>
    public class InstallService : IInstallService
    {
        private readonly BurnSetupEngine engine;
        private readonly IProductService productService;
        private SynchronizationContext context;

        public InstallService(ISetupEngine setupEngine, IProductService productService, RelatedBundleService relatedBundleService, IUninstallService uninstallService)
        {
            engine = (BurnSetupEngine)setupEngine;
            this.productService = productService;
            engine.Engine.DetectComplete += (s, e) => Raise(() => DetectComplete?.Invoke(this, e));
            engine.Engine.PlanComplete += OnPlanComplete;
            engine.Engine.ApplyComplete += (s, e) =>
            {
                engine.IsInstallRunning = false;
                IsError |= e.Status != 0;
                Raise(() => ApplyComplete?.Invoke(this, e));
            };
        }

        public ISetupEngine SetupEngine => engine;

        public InstallMode PlannedInstallMode { get; internal set; }

        public bool IsProductInstalled { get; private set; }

        public bool IsInstallationDirectoryEditable => !IsProductInstalled;

        public bool IsCancel { get; set; }

        public bool IsError { get; set; }

        public string SpecificError { get; set; }

        public event EventHandler<DetectCompleteEventArgs> DetectComplete;

        public event EventHandler<ApplyCompleteEventArgs> ApplyComplete;

        public event EventHandler<RelatedBundlesUninstallBeginEventArgs> RelatedBundlesUninstallBegin;

        public event EventHandler<RelatedBundleUninstallBeginEventArgs> RelatedBundleUninstallBegin;

        public event EventHandler<RelatedBundleUninstallCompleteEventArgs> RelatedBundleUninstallComplete;

        public event EventHandler<EventArgs> RelatedBundlesUninstallComplete;

        public IEnumerable<ProductUnit> GetUnitsToInstall()
        {
            return productService.Units;
        }

        public void DetectAsync()
        {
            context = SynchronizationContext.Current;
            engine.Engine.Detect();
        }

        public void StartAutoInstall()
        {
            PrepareToInstall();
            PlanAndApply(IntPtr.Zero, null);
        }

        public void PrepareToInstall()
        {
            PrepareInstallationPath();
        }

        /// <summary>The chosen folder goes to the engine's variable that the packages install into.</summary>
        public void PrepareInstallationPath()
        {
            string folder;
            if (engine.Engine.Variables.TryGetValue("InstallationFolder", out folder))
            {
                engine.Engine.Variables["InstallFolder"] = folder;
            }
        }

        public void PlanAndApply(IntPtr hwnd, SynchronizationContext context)
        {
            this.context = context;
            applyWindow = hwnd;
            engine.IsInstallRunning = true;
            engine.Engine.Plan(ToAction(PlannedInstallMode));
        }

        public void RestartAfterProductInfoInstalled()
        {
            engine.IsForceReboot = true;
        }

        public void Quit(int exitCode)
        {
            engine.Engine.Quit(exitCode);
        }

        private IntPtr applyWindow;

        private void OnPlanComplete(object sender, PlanCompleteEventArgs e)
        {
            if (e.Status != 0 || engine.IsCancelRequested)
            {
                engine.IsInstallRunning = false;
                IsError |= e.Status != 0;
                Raise(() => ApplyComplete?.Invoke(this, new ApplyCompleteEventArgs(e.Status, ApplyRestart.None)));
                return;
            }
            engine.Engine.Apply(applyWindow);
        }

        private static LaunchAction ToAction(InstallMode mode)
        {
            switch (mode)
            {
                case InstallMode.Remove:
                case InstallMode.FullUninstall:
                    return LaunchAction.Uninstall;
                case InstallMode.Modify:
                    return LaunchAction.Modify;
                case InstallMode.Repair:
                    return LaunchAction.Repair;
                default:
                    return LaunchAction.Install;
            }
        }

        private void Raise(Action raise)
        {
            if (context != null)
            {
                context.Post(_ => raise(), null);
            }
            else
            {
                raise();
            }
        }
    }
}
