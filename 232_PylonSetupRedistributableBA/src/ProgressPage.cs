/*
 * Drives the progress screen of an install, modify or uninstall run. Initialize subscribes to
 * install service and engine events and binds the progress bar and action label to Progress and
 * CurrentActionText. Activate then starts the run, which uninstalls legacy products one at a time
 * when required and afterwards plans and applies the bundle. Event handlers move their work onto
 * the UI thread before setting properties. Package states recorded while planning are read back
 * during execution to choose the wording. OnApplyComplete decides between exiting, asking about a
 * restart and the finish notification.
 */
namespace Pylon.Setup.Redistributable.BA
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Model;
    using Model.BundleModels;
    using Model.Engine;
    using Model.Services;
    using Pages;

    public partial class ProgressPage : Page
    {
        /// <summary>
        /// Filled by OnPlanPackageComplete with each package's requested state, and read by
        /// OnExecutePackageBegin to tell installs from removals.
        /// </summary>
        private readonly Dictionary<string, RequestState> requestPackagesDictionary =
            new Dictionary<string, RequestState>();

        private ISetupEngine setupEngine;

        /// <summary>
        /// Source of package display names, looked up by package id.
        /// </summary>
        private BootstrapperApplicationData bundleData;

        /// <summary>
        /// Backing value for Progress; the setter lets it move in only one direction, depending on
        /// the cancel and error state.
        /// </summary>
        private int progress;

        private bool isCanceling;

        private string currentPackageName;

        private string currentActionText;

        /// <summary>
        /// OR-ed across every legacy uninstall, so a single reboot-requiring result is enough to
        /// plan a restart.
        /// </summary>
        private bool legacyPylonRebootRequired;

        /// <summary>
        /// Denominator for the related-bundle percentage, taken from the begin event.
        /// </summary>
        private int relatedBundlesCount;

        /// <summary>
        /// Running count of related bundles that have finished; it is incremented before each
        /// percentage is computed.
        /// </summary>
        private int relatedBundlesRepaired;

        /// <summary>
        /// While false, the cancel button is disabled; a legacy or related-bundle uninstall clears
        /// it until that step ends.
        /// </summary>
        private bool isAvailable = true;

        public ProgressPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The handlers must be attached here, before Activate starts planning, or the early plan
        /// and execute events would be missed. The bindings make the bar and label follow Progress
        /// and CurrentActionText, so the handlers only set those properties.
        /// </summary>
        public override void Initialize(ISettingsService settingsService, IInstallService installService)
        {
            this.installService = installService;
            this.settingsService = settingsService;
            this.setupEngine = installService.SetupEngine;
            this.bundleData = new BootstrapperApplicationData();
            installService.ApplyComplete += this.OnApplyComplete;
            installService.SetupEngine.ExecuteProgress += this.OnExecuteProgress;
            installService.SetupEngine.PlanPackageComplete += this.OnPlanPackageComplete;
            installService.SetupEngine.ExecutePackageBegin += this.OnExecutePackageBegin;
            installService.RelatedBundlesUninstallBegin += this.OnRelatedBundlesUninstallBegin;
            installService.RelatedBundleUninstallBegin += this.OnRelatedBundleUninstallBegin;
            installService.RelatedBundleUninstallComplete += this.OnRelatedBundleUninstallComplete;
            installService.RelatedBundlesUninstallComplete += this.OnRelatedBundlesUninstallComplete;
            this.Progress = 0;

            this.progressBar1.DataBindings.Add(new Binding("value", this, "Progress", false, DataSourceUpdateMode.OnPropertyChanged));
            this.CurrentAction.DataBindings.Add(new Binding("text", this, "CurrentActionText", false, DataSourceUpdateMode.OnPropertyChanged));
        }

        public override void Activate()
        {
            this.Start();
        }

        private void Start()
        {
            // Only these three modes run PrepareToInstall, and an error there ends the page
            // through FinishNotify. BeginInvoke queues that call, so Activate returns first.
            if (this.installService.PlannedInstallMode.In(InstallMode.FullUninstall, InstallMode.Install, InstallMode.Modify))
            {
                this.installService.PrepareToInstall();

                if (this.installService.IsError)
                {
                    this.BeginInvoke(new Action(this.FinishNotify));
                    return;
                }
            }
            else
            {
                this.installService.PrepareInstallationPath();
            }

            // When a legacy uninstall is needed, applying the plan waits until
            // LegacyPylonUninstalled has worked through every product code.
            if (PylonBootstrapperApplication.UninstallService.IsLegacyPylonUninstallRequired)
            {
                this.UninstallLegacyPylon();
                return;
            }

            this.ApplyInstallPlan();
        }

        /// <summary>
        /// Passive mode plans with no parent window and no synchronization context. Other modes
        /// pass this page's handle and the context of the calling thread.
        /// </summary>
        private void ApplyInstallPlan()
        {
            if (this.settingsService.StartupDisplayMode == DisplayMode.Passive)
            {
                this.installService.PlanAndApply(IntPtr.Zero, null);
                return;
            }

            var hwnd = this.Handle;
            var context = SynchronizationContext.Current;

            this.installService.PlanAndApply(hwnd, context);
        }

        /// <summary>
        /// The product codes are loaded into a stack, one is popped, and the rest travel as the
        /// operation's user state. Each completion pops the next one. Example: the codes A, B, C
        /// are pushed in that order, so they are uninstalled as C, then B, then A. Cancel is
        /// disabled and the engine is marked as running until the chain ends.
        /// </summary>
        private void UninstallLegacyPylon()
        {
            var uninstallService = PylonBootstrapperApplication.UninstallService;
            if (uninstallService.IsLegacyPylonInstalled())
            {
                this.IsAvailable = false;
                this.setupEngine.IsInstallRunning = true;
                this.CurrentActionText = Model.Properties.Resources.LegacyPylonUninstallText;
                uninstallService.UninstallLegacyPylonCompleted += this.LegacyPylonUninstalled;
                var productCodes = new Stack<Guid>(uninstallService.ExistingProductCodes);
                uninstallService.UninstallLegacyPylonAsync(productCodes.Pop(), productCodes);
            }
        }

        /// <summary>
        /// On success, the handler either starts the next code or, once the stack is empty,
        /// restores the page, plans a restart if any step asked for one and queues
        /// ApplyInstallPlan. Any other state records the message as the install error and queues
        /// FinishNotify instead.
        /// </summary>
        private void LegacyPylonUninstalled(object sender, LegacyUninstallCompletedEventArgs args)
        {
            var uninstallService = PylonBootstrapperApplication.UninstallService;
            this.ExecuteOnUIThread(() =>
            {
                if (args.State == LegacyUninstallState.Success || args.State == LegacyUninstallState.SuccessReboot)
                {
                    this.setupEngine.Log(LogLevel.Verbose, args.Message);
                    this.legacyPylonRebootRequired |= args.State == LegacyUninstallState.SuccessReboot;
                    var productCodes = (Stack<Guid>)args.UserState;
                    if (productCodes.Count > 0)
                    {
                        uninstallService.UninstallLegacyPylonAsync(productCodes.Pop(), productCodes);
                        return;
                    }

                    this.IsAvailable = true;
                    this.setupEngine.IsInstallRunning = false;
                    this.CurrentActionText = string.Empty;

                    if (this.legacyPylonRebootRequired)
                    {
                        this.setupEngine.Log(LogLevel.Verbose, "Planned restart before execute.");
                        this.installService.RestartAfterProductInfoInstalled();
                    }

                    this.BeginInvoke(new Action(this.ApplyInstallPlan));
                    return;
                }

                this.setupEngine.Log(LogLevel.Error, args.Message);
                this.installService.SpecificError = args.Message;
                this.installService.IsError = true;
                this.setupEngine.IsInstallRunning = false;
                this.BeginInvoke(new Action(this.FinishNotify));
            });
        }

        /// <summary>
        /// Method is invoked when one of the page's buttons is pressed.
        /// </summary>
        /// <returns>Should return whether the page should be navigated away from on a button click.</returns>
        public override bool OnCancel(bool showGoodbyeScreen)
        {
            // A call from another thread is forwarded to the UI thread and waits there, so the
            // question box always has the UI thread as its owner. Returning true lets the caller
            // leave the page, and that happens only after the user confirms.
            if (this.InvokeRequired)
            {
                return (bool)this.Invoke((Func<bool>)(() =>
                {
                    return this.OnCancel(showGoodbyeScreen);
                }));
            }

            if (this.CancelQuestion())
            {
                // IsCancel is set before the engine is told to cancel, so progress updates that
                // arrive afterwards are already clamped downward.
                this.installService.IsCancel = true;
                this.setupEngine.CancelInstall();
                return true;
            }

            return false;
        }

        public int Progress
        {
            get
            {
                return this.progress;
            }

            set
            {
                // Normally the value can only rise; after a cancel or an error it can only fall.
                // Example: at 40, an update of 35 keeps 40 while running. After a cancel, an
                // update of 60 keeps 40 and an update of 10 gives 10. A change notice is raised
                // whenever the requested value differs, even when clamping leaves the number as it
                // was.
                if (!this.progress.Equals(value))
                {
                    if (this.installService.IsCancel || this.installService.IsError)
                    {
                        this.progress = Math.Min(value, this.progress);
                    }
                    else
                    {
                        this.progress = Math.Max(value, this.progress);
                    }

                    this.OnPropertyChanged("Progress");
                }
            }
        }

        public override string Title
        {
            get
            {
                return MessageHelper.GetTitle(this.installService);
            }
        }

        /// <summary>
        /// It is changed depending on the installation mode.
        /// </summary>
        public override string Subtitle
        {
            get
            {
                return MessageHelper.GetSubtitle(this.installService);
            }
        }

        public string CurrentPackageName
        {
            get
            {
                return this.currentPackageName;
            }

            set
            {
                if (value == this.currentPackageName)
                {
                    return;
                }

                this.currentPackageName = value;
                this.OnPropertyChanged("CurrentPackageName");
            }
        }

        public string CurrentActionText
        {
            get
            {
                return this.currentActionText;
            }

            set
            {
                // Change notices are raised only on a real change, which updates the bound label.
                if (value == this.currentActionText)
                {
                    return;
                }

                this.currentActionText = value;
                this.OnPropertyChanged("CurrentActionText");
            }
        }

        /// <summary>
        /// Hides the button in the interface.
        /// </summary>
        public override bool IsNextButtonVisible
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Hides the button in the interface.
        /// </summary>
        public override bool IsBackButtonVisible
        {
            get
            {
                return false;
            }
        }

        public bool IsCanceling
        {
            get
            {
                return this.isCanceling;
            }

            // Unlike the other properties, this raises a notice on every assignment, even when the
            // value is unchanged.
            set
            {
                this.isCanceling = value;
                this.OnPropertyChanged("IsCanceling");
            }
        }

        /// <summary>
        /// The inactive mode disables the button.
        /// </summary>
        public override bool IsCancelButtonEnabled
        {
            // Cancel is offered only while no legacy or related-bundle uninstall is running, and
            // never in Full display mode.
            get
            {
                return this.IsAvailable && this.settingsService.StartupDisplayMode != DisplayMode.Full;
            }
        }

        [DefaultValue(true)]
        private bool IsAvailable
        {
            get
            {
                return this.isAvailable;
            }

            // The notice names IsCancelButtonEnabled because that is the property derived from
            // this flag.
            set
            {
                if (this.isAvailable == value)
                {
                    return;
                }

                this.isAvailable = value;
                this.OnPropertyChanged("IsCancelButtonEnabled");
            }
        }

        /// <summary>
        /// In Full and Passive modes the application exits at once. A forced reboot is requested
        /// when the engine reports any restart and NoRestart is off. In other modes the user is
        /// asked about a restart only when one is required and no error occurred. Otherwise the
        /// finish notification is queued.
        /// </summary>
        private void OnApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            if (this.settingsService.StartupDisplayMode == DisplayMode.Full ||
                this.settingsService.StartupDisplayMode == DisplayMode.Passive)
            {
                if (this.setupEngine.Restart != ApplyRestart.None && !this.settingsService.NoRestart)
                {
                    this.setupEngine.IsForceReboot = true;
                }

                Application.Exit();
                return;
            }

            if (this.setupEngine.Restart == ApplyRestart.RestartRequired && !this.installService.IsError)
            {
                // Invoke waits until the question has been answered, and RestartQuestion exits the
                // application.
                this.Invoke(new Action(this.RestartQuestion));
                return;
            }

            this.BeginInvoke(new Action(this.FinishNotify));
        }

        private void OnExecuteProgress(object sender, ExecuteProgressEventArgs e)
        {
            // Off the UI thread, the handler reruns itself there and waits. The inner call sees
            // InvokeRequired as false and sets Progress, which applies the one-way clamp.
            if (this.InvokeRequired)
            {
                this.Invoke((Action)(() =>
                {
                    this.OnExecuteProgress(sender, e);
                    return;
                }));
                return;
            }

            this.Progress = e.OverallPercentage;
        }

        private void OnPlanPackageComplete(object sender, PlanPackageCompleteEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action)(() =>
                {
                    this.OnPlanPackageComplete(sender, e);
                    return;
                }));
                return;
            }

            // This runs on the UI thread, so the dictionary is touched from a single thread.
            this.requestPackagesDictionary.Add(e.PackageId, e.RequestState);
        }

        private void OnExecutePackageBegin(object sender, ExecutePackageBeginEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action)(() =>
                {
                    this.OnExecutePackageBegin(sender, e);
                    return;
                }));
                return;
            }

            // Packages missing from the bundle data leave the action text unchanged.
            var package = this.bundleData.Data.Packages.FirstOrDefault(x => x.Id == e.PackageId);
            if (package != null)
            {
                // A package with no recorded request is treated as an install.
                var isInstall = true;
                RequestState requestState;
                if (this.requestPackagesDictionary.TryGetValue(e.PackageId, out requestState))
                {
                    if (requestState == RequestState.Absent || requestState == RequestState.Cache)
                    {
                        isInstall = false;
                    }
                }

                // The install wording is used when isInstall equals ShouldExecute. Example: a
                // Present request with ShouldExecute true gives !(true^true) = true, so the
                // install text. An Absent request with ShouldExecute true gives !(false^true) =
                // false, so the uninstall text.
                this.CurrentActionText = string.Format(
                    !(isInstall ^ e.ShouldExecute) ? Model.Properties.Resources.PackageIsBeingInstalled : Model.Properties.Resources.PackageIsBeingUninstalled,
                    package.DisplayName);
            }
        }

        private void RestartQuestion()
        {
            // The question is shown inside a CenteredWinDialog scope tied to the parent form. The
            // application exits whatever the answer; only Yes forces a reboot.
            using (new CenteredWinDialog(this.ParentForm))
            {
                if (MessageBox.Show(
                    Model.Properties.Resources.RestartQuestion,
                    Model.Properties.Resources.Warning,
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.setupEngine.IsForceReboot = true;
                }
            }

            Application.Exit();
        }

        private bool CancelQuestion()
        {
            var result = false;

            // The wording comes from MessageHelper according to the current install state.
            var message = MessageHelper.GetCancelMessage(this.installService);

            using (new CenteredWinDialog(this.ParentForm))
            {
                // Only Yes marks the page as canceling; No returns false and the install keeps
                // running.
                if (MessageBox.Show(message, Model.Properties.Resources.CancelConfirmationCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    result = true;
                    this.IsCanceling = true;
                }
            }

            return result;
        }

        private void OnRelatedBundlesUninstallBegin(object sender, RelatedBundlesUninstallBeginEventArgs e)
        {
            this.ExecuteOnUIThread(() =>
            {
                this.Progress = 0;
                this.IsAvailable = false;
                // This count is the divisor in OnRelatedBundleUninstallComplete.
                this.relatedBundlesCount = e.BundleCount;
                this.CurrentActionText = Model.Properties.Resources.PreparingToUninstallInstalledProducts;
            });
        }

        private void OnRelatedBundleUninstallBegin(object sender, RelatedBundleUninstallBeginEventArgs e)
        {
            this.ExecuteOnUIThread(() =>
            {
                // The bundle's tag stands in when no display name was supplied.
                this.CurrentActionText = string.Format(Model.Properties.Resources.PackageIsBeingUninstalled, e.BundleDisplayName ?? e.Tag);
            });
        }

        private void OnRelatedBundleUninstallComplete(object sender, RelatedBundleUninstallCompleteEventArgs e)
        {
            // Integer percentage after the counter is incremented. Example: with 3 bundles,
            // completions give 1*100/3 = 33, then 66, then 100.
            this.ExecuteOnUIThread(() => { this.Progress = ++this.relatedBundlesRepaired * 100 / this.relatedBundlesCount; });
        }

        private void OnRelatedBundlesUninstallComplete(object sender, EventArgs e)
        {
            this.ExecuteOnUIThread(() =>
            {
                this.Progress = 100;
                this.CurrentActionText = string.Empty;
                // Pending window messages are processed so that the full bar and cleared label are
                // handled before cancel is re-enabled.
                Application.DoEvents();
                this.IsAvailable = true;
            });
        }

        /// <summary>
        /// Invoke is synchronous, so the caller's thread waits until the action has run on the UI
        /// thread.
        /// </summary>
        private void ExecuteOnUIThread(Action action)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Delegate)action);
            }
            else
            {
                action();
            }
        }
    }
}
