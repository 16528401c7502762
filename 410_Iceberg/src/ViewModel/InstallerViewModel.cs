/*
 * Drives an installer wizard's view. A state machine built in CreateStateMachine decides which
 * page follows each Next, Back or completion action, and entry handlers for some states start the
 * real work through the installer service. Prerequisite installation and the main installation run
 * on background tasks. They report progress through two subjects that the constructor subscribes
 * to in order to feed ProgressViewModel, and they post their outcome back as a state-machine
 * action. Initialize must be called once after construction to enter the first state.
 * EnableButtons, toggled around each long step, gates the Next and Back commands, and a shared
 * cancellation token lets Cancel interrupt the main installation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;
using Cognex.ServiceLocator;
using Iceberg.Data;
using Iceberg.Enums;
using Iceberg.Installation;
using Iceberg.InstallerConfigurations.Generated;
using Iceberg.InstallSource;
using Iceberg.Localization;
using Iceberg.Model;
using Iceberg.Services;
using Iceberg.Utils;
using Iceberg.Utils.Commands;
using Iceberg.UserControls.MessageBoxes;
using Application = System.Windows.Application;

namespace Iceberg.ViewModel
{
    /// <summary>
    /// Exposes CurrentState, result text, progress and commands for a view, and owns the
    /// subscriptions and cancellation source that Dispose releases.
    /// </summary>
    public class InstallerViewModel : ViewModelBase, IDisposable
    {
        private readonly IInstallerService _installerService;
        private readonly IProgramUtils _programUtils;

        /// <summary>
        /// Shared by InstallConfiguration, which passes its token to the installation, and Cancel,
        /// which signals it; the token's state afterwards decides whether the result is
        /// Interrupted.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private readonly IDisposable _progressSubscription;
        private readonly IDisposable _mainProgressSubscription;
        private readonly IDisposable _stateChangedSubscription;
        private IEnumerable<PostInstallerViewModel> _postInstallers;
        private StateMachine<InstallerState, InstallerActions> _installerStateMachine;
        /// <summary>
        /// Holds root features only. It stays null until SelectComponents is first entered, and a
        /// non-null value tells CreateFeatureSelectorAsync the tree is already built.
        /// </summary>
        private IEnumerable<Feature> _features;
        private ObservableCollection<FeatureViewModel> _featureSelectionTree;
        /// <summary>
        /// Location returned by the service; when non-null it replaces InstallLocation and disables
        /// BrowseCommand.
        /// </summary>
        private string _presetLocation;

        private string _installLocation = ProductConstants.DefaultInstallLocation;
        private bool _enableButtons = true;
        /// <summary>
        /// Starts true, so browsing is allowed before components are loaded; set in
        /// CreateFeatureSelectorAsync and read by the SelectComponents Next transitions.
        /// </summary>
        private bool _hasAnytingToInstall = true;
        private InstallerState _currentState;
        private InstallationResult _installationResult;
        private string _installResultString;
        private bool _isCancelled;
        private bool _componentsExtracting;

        /// <summary>
        /// Fine-grained progress, throttled before it reaches ProgressViewModel.
        /// </summary>
        private Subject<Progress> _progressSubject = new Subject<Progress>();
        /// <summary>
        /// Overall progress, fed by both the prerequisite and the main installation steps.
        /// </summary>
        private Subject<Progress> _mainProgressSubject = new Subject<Progress>();
        /// <summary>
        /// Emits once per FinishInstallation click; exposed read-only as InstallationFinished.
        /// </summary>
        private Subject<Unit> _intallationFinishedSubject = new Subject<Unit>();
        /// <summary>
        /// Names of prerequisites the service currently lists; rebuilt by UpdatePrerequisiteStatus.
        /// </summary>
        public ObservableCollection<string> Prerequisites { get; } = new ObservableCollection<string>();

        public InstallerViewModel()
        {
            // Services come from the global locator, so they must be registered before this view
            // model is created.
            _installerService = Locator.Current.GetInstance<IInstallerService>();
            _programUtils = Locator.Current.GetInstance<IProgramUtils>();
            
            ProgressViewModel = new InstallationProgressViewModel();
            // The machine must exist before its State stream is subscribed below; it is not
            // started until Initialize.
            _installerStateMachine = CreateStateMachine();

            _stateChangedSubscription = _installerStateMachine.State.Subscribe(x =>
            {
                // InstallingPrerequisites is shown as Prerequisites, so the view keeps the
                // prerequisites page while they install; every other state passes through
                // unchanged.
                CurrentState = x != InstallerState.InstallingPrerequisites ? x : InstallerState.Prerequisites;
            });
            // Throttle forwards a value only after 20 ms pass with no newer one, so a burst of
            // updates collapses into its last value.
            _progressSubscription = _progressSubject
                .Throttle(TimeSpan.FromMilliseconds(20))
                .Subscribe(ProgressViewModel.UpdateProgess);

            // Marshalled onto the dispatcher because the handler rewrites the Prerequisites
            // collection as well as the main progress; each tick re-reads the prerequisite list
            // from the service.
            _mainProgressSubscription = _mainProgressSubject
                .ObserveOnDispatcher()
                .Subscribe(mainProgress =>
                {
                    UpdatePrerequisiteStatus();
                    ProgressViewModel.UpdateMainProgress(mainProgress);
                });
        }

        /// <summary>
        /// True when there is a language choice or any listed prerequisite;
        /// UpdatePrerequisiteStatus raises its change notification.
        /// </summary>
        public bool IsLanguageOrPrerequisitePageSupported => IsLanguagePageSupported || Prerequisites.Any();
        public IObservable<Unit> InstallationFinished => _intallationFinishedSubject;
        /// <summary>
        /// Fills the {ProductName} placeholder of the translated title template with a fixed
        /// product name.
        /// </summary>
        public string WindowTitle => LocalizationManager.Translate("ProductNameSetup").Replace("{ProductName}", "Cognex In-Sight 24.1.0");

        public InstallationProgressViewModel ProgressViewModel { get; }

        public IEnumerable<PostInstallerViewModel> PostInstallers
        {
            get => _postInstallers;
            set => Set(ref _postInstallers, value);
        }

        public ObservableCollection<FeatureViewModel> FeatureSelectionTree
        {
            get => _featureSelectionTree;
            private set => Set(ref _featureSelectionTree, value);
        }

        /// <summary>
        /// Comma-joined display names of the products that root features replace; for root features
        /// replacing products A and B, this gives "A, B". Empty until features load, and
        /// CreateFeatureSelectorAsync raises its change notification after loading.
        /// </summary>
        public string UninstallProductList =>
            _features != null
                ? string.Join(", ", _features.SelectMany(f => f.ProductsToReplace.Select(p => p.DisplayName)))
                : "";

        public string InstallLocation
        {
            get => _installLocation;
            set => Set(ref _installLocation, value);
        }

        public InstallerState CurrentState
        {
            get => _currentState;
            set => Set(ref _currentState, value);
        }

        public InstallationResult InstallationResult
        {
            get => _installationResult;
            set
            {
                Set(ref _installationResult, value);
                // Every assignment refreshes InstallResultString, and that refresh throws for a
                // value outside the handled cases.
                UpdateInstallationResultString();
            }
        }

        public string InstallResultString
        {
            get => _installResultString;
            set => Set(ref _installResultString, value);
        }

        public bool EnableButtons
        {
            get => _enableButtons;
            set => Set(ref _enableButtons, value);
        }

        public bool IsCancelled
        {
            get => _isCancelled;
            set => Set(ref _isCancelled, value);
        }

        /// <summary>
        /// True only while CreateFeatureSelectorAsync is loading features and the preset location.
        /// </summary>
        public bool CompnentsExtracting
        {
            get => _componentsExtracting;
            set => Set(ref _componentsExtracting, value);
        }

        /// <summary>
        /// A language page is offered only when more than one language is supported.
        /// </summary>
        public bool IsLanguagePageSupported => ProductConstants.SupportedLanguages.Count() > 1;

        /// <summary>
        /// A new command is built on each read. Its CanExecute follows EnableButtons, which
        /// SetButtonsState refreshes through CommandManager.
        /// </summary>
        public ICommand NextClick =>
            new RelayCommand(() => { _installerStateMachine.ProcessAction(InstallerActions.Next); },
                () => EnableButtons);

        public ICommand BackClick => new RelayCommand(() => { _installerStateMachine.ProcessAction(InstallerActions.Back); }, () => EnableButtons);
        /// <summary>
        /// Disabled once Cancel has set IsCancelled, so a confirmed cancellation cannot be
        /// repeated.
        /// </summary>
        public ICommand CancelInstall => new RelayCommand(Cancel, () => !IsCancelled);
        public ICommand ExitInstallerWithConfirm => new RelayCommand(ExitIntent.Check);
        /// <summary>
        /// Browsing is blocked when the service supplies a preset location or when nothing is to be
        /// installed.
        /// </summary>
        public ICommand BrowseCommand => new RelayCommand(BrowseInstallationFolder, () => _presetLocation == null && _hasAnytingToInstall);
        public ICommand FinishInstallation => new RelayCommand(Exit);

        /// <summary>
        /// Only signals subscribers of InstallationFinished; closing anything is left to them.
        /// </summary>
        private void Exit()
        {
            _intallationFinishedSubject.OnNext(Unit.Default);
        }

        /// <summary>
        /// Acts only after a successful main installation: it asks about version conflicts, copies
        /// feature choices into the service's post-installers, then installs the confirmed ids. Any
        /// other result skips straight to the PostInstallersInstalled action, which leads to
        /// InstallationFinished.
        /// </summary>
        public AsyncCommand<Unit> InstallAdditionalComponents => new AsyncCommand<Unit>(async token =>
        {
            if (InstallationResult == InstallationResult.Success)
            {
                // Confirmation happens before attributes are updated, and only the returned ids
                // are installed.
                var postInstallersIds = AskConfirmationForPostInstallers();
                UpdateActivePostInstallersAttributesIfNeededBasedOnViewModel();
                await _installerService.InstallPostInstallItemsAsync(false, postInstallersIds);
            }
            _installerStateMachine.ProcessAction(InstallerActions.PostInstallersInstalled);
            return Unit.Default;
        });
        
        /// <summary>
        /// For each selected or indeterminate post-installer view model, finds the service's
        /// post-installers with the same Id. When both sides have FeaturesToInstall, it copies the
        /// view model's value if it differs and lets the service refresh placeholders in the
        /// arguments. When either side is null, nothing is copied or refreshed.
        /// </summary>
        private void UpdateActivePostInstallersAttributesIfNeededBasedOnViewModel()
        {
            foreach (var postInstallerViewModel in PostInstallers.Where(IsPostInstallerSelectedOrNull))
            {
                foreach (var postInstaller in _installerService.GetPostInstallersToInstall().Where(p => p.Id == postInstallerViewModel.Id))
                {
                    if (postInstallerViewModel.FeaturesToInstall != null && postInstaller.FeaturesToInstall != null)
                    {
                        if (!postInstaller.FeaturesToInstall.Equals(postInstallerViewModel.FeaturesToInstall))
                        {
                            postInstaller.FeaturesToInstall = postInstallerViewModel.FeaturesToInstall;
                        }
                        _installerService.UpdateThePlaceHolderInArguments(postInstaller);
                    }
                }
            }
        }

        /// <summary>
        /// Must be called once after construction; entering Initialize runs OnEnteringInitialize,
        /// which immediately moves on.
        /// </summary>
        public void Initialize()
        {
            _installerStateMachine.Start(InstallerState.Initialize);
        }

        /// <summary>
        /// The forward path is Initialize, optional LanguageSelector, optional Prerequisites and
        /// InstallingPrerequisites, Welcome, LicenseAgreement, SelectComponents, then StartInstall
        /// or NothingToInstall, InstallationProgress, optional PostInstallers and
        /// InstallationFinished. Where one state and action have several targets, their conditions
        /// are mutually exclusive: for Initialize the three cover language page, prerequisites
        /// only, and neither. Back is defined only from Prerequisites, Welcome, LicenseAgreement,
        /// SelectComponents and StartInstall. It reaches LanguageSelector only when that page is
        /// supported.
        /// </summary>
        private StateMachine<InstallerState, InstallerActions> CreateStateMachine()
        {
            return new StateMachine<InstallerState, InstallerActions>()
                .WithTransition(InstallerState.Initialize, InstallerActions.InitCompleted, InstallerState.LanguageSelector, () => IsLanguagePageSupported)
                .WithTransition(InstallerState.Initialize, InstallerActions.InitCompleted, InstallerState.Prerequisites, () => !IsLanguagePageSupported && HasAnyPrerequisite())
                .WithTransition(InstallerState.Initialize, InstallerActions.InitCompleted, InstallerState.Welcome, () => !IsLanguagePageSupported && !HasAnyPrerequisite())
                .WithTransition(InstallerState.LanguageSelector, InstallerActions.Next, InstallerState.Prerequisites, HasAnyPrerequisite)
                .WithTransition(InstallerState.LanguageSelector, InstallerActions.Next, InstallerState.Welcome, () => !HasAnyPrerequisite())
                .WithTransition(InstallerState.Prerequisites, InstallerActions.Next, InstallerState.InstallingPrerequisites)
                .WithTransition(InstallerState.InstallingPrerequisites, InstallerActions.PrerequisitesInstalled, InstallerState.Welcome)
                .WithTransition(InstallerState.InstallingPrerequisites, InstallerActions.PrerequisiteInstallationFailed, InstallerState.InstallationFinished)
                .WithTransition(InstallerState.Welcome, InstallerActions.Next, InstallerState.LicenseAgreement)
                .WithTransition(InstallerState.LicenseAgreement, InstallerActions.Next, InstallerState.SelectComponents)
                .WithTransition(InstallerState.SelectComponents, InstallerActions.Next, InstallerState.StartInstall, () => _hasAnytingToInstall)
                .WithTransition(InstallerState.SelectComponents, InstallerActions.Next, InstallerState.NothingToInstall, () => !_hasAnytingToInstall)
                .WithTransition(InstallerState.StartInstall, InstallerActions.Next, InstallerState.InstallationProgress)
                .WithTransition(InstallerState.InstallationProgress, InstallerActions.InstallationSuccessful, InstallerState.PostInstallers, HasAnyPostInstallers)
                .WithTransition(InstallerState.InstallationProgress, InstallerActions.InstallationSuccessful, InstallerState.InstallationFinished, () => !HasAnyPostInstallers())
                .WithTransition(InstallerState.PostInstallers, InstallerActions.PostInstallersInstalled, InstallerState.InstallationFinished)
                .WithTransition(InstallerState.InstallationProgress, InstallerActions.InstallationFailed, InstallerState.InstallationFinished)
                .WithTransition(InstallerState.Prerequisites, InstallerActions.Back, InstallerState.LanguageSelector, () => IsLanguagePageSupported)
                .WithTransition(InstallerState.Welcome, InstallerActions.Back, InstallerState.LanguageSelector, () => IsLanguagePageSupported)
                .WithTransition(InstallerState.LicenseAgreement, InstallerActions.Back, InstallerState.Welcome)
                .WithTransition(InstallerState.SelectComponents, InstallerActions.Back, InstallerState.LicenseAgreement)
                .WithTransition(InstallerState.StartInstall, InstallerActions.Back, InstallerState.SelectComponents)
                .OnEnteringState(InstallerState.Initialize, OnEnteringInitialize)
                .OnEnteringState(InstallerState.InstallingPrerequisites, InstallPrerequisites)
                .OnEnteringState(InstallerState.SelectComponents, async () => await CreateFeatureSelectorAsync())
                .OnEnteringState(InstallerState.NothingToInstall, () => { InstallationResult = InstallationResult.NothingInstalled;})
                .OnEnteringState(InstallerState.InstallationProgress, InstallConfiguration);
        }

        /// <summary>
        /// Both query the service on every call, so transition conditions see its current lists.
        /// </summary>
        private bool HasAnyPrerequisite() => _installerService.GetPrerequisitesToInstall().Any();
        private bool HasAnyPostInstallers() => _installerService.GetPostInstallersToInstall().Any();
        /// <summary>
        /// Ids of checked leaf features, copied into a list at the moment of reading; parent nodes
        /// are not included.
        /// </summary>
        private IEnumerable<string> SelectedFeatures => FeatureSelectionTree.GetLeaves().Where(x => x.IsChecked).Select(x => x.FeatureId).ToList();

        /// <summary>
        /// Extraction is started and the prerequisite list filled before InitCompleted is
        /// processed; post-installer view models are built after the transition.
        /// </summary>
        private void OnEnteringInitialize()
        {
            _installerService.StartExtractingResources();
            UpdatePrerequisiteStatus();
            _installerStateMachine.ProcessAction(InstallerActions.InitCompleted);
            UploadPostInstallerViewModel();
        }

        /// <summary>
        /// Runs the prerequisite installation on a background task that is not awaited, so the
        /// entry handler returns at once. Any exception counts as failure, which sets
        /// HasPrerequisiteError and takes the PrerequisiteInstallationFailed path to
        /// InstallationFinished. Buttons are re-enabled before the action is processed.
        /// </summary>
        private void InstallPrerequisites()
        {
            SetButtonsState(false);
            Task.Factory.StartNew(async () =>
            {
                bool prerequisitesSucceeded;
                try
                {
                    var prerequisiteInstallationResult = await _installerService.InstallPrerequisitesAsync(false, _mainProgressSubject);
                    prerequisitesSucceeded = prerequisiteInstallationResult.IsSuccessful;
                }
                catch (Exception)
                {
                    prerequisitesSucceeded = false;
                }

                if (!prerequisitesSucceeded)
                {
                    InstallationResult = InstallationResult.HasPrerequisiteError;
                }

                SetButtonsState(true);

                _installerStateMachine.ProcessAction(prerequisitesSucceeded
                    ? InstallerActions.PrerequisitesInstalled
                    : InstallerActions.PrerequisiteInstallationFailed);
            });
        }

        /// <summary>
        /// Builds the feature tree once, so later visits to SelectComponents keep the existing tree
        /// and its check states. Feature and preset lookups run on the thread pool through StartNew
        /// plus Unwrap, which awaits the inner async work and not just its start.
        /// </summary>
        private async Task CreateFeatureSelectorAsync()
        {
            if (_features != null)
            {
                return;
            }

            SetButtonsState(false);
            CompnentsExtracting = true;
            await Task.Factory.StartNew(async () =>
            {
                var all = await _installerService.GetFeaturesAsync();
                // Only root features are kept, and the tree is built from these.
                _features = all.Where(x => x.Parent == null).ToArray();
            }).Unwrap();

            FeatureSelectionTree = new ObservableCollection<FeatureViewModel>();
            CreateSelectionTree(_features);

            OnPropertyChanged(nameof(UninstallProductList));

            // Computed from the initial check states of the new tree, then used by the
            // SelectComponents transitions and BrowseCommand.
            _hasAnytingToInstall = await _installerService.HasAnythingToInstallAsync(SelectedFeatures);
            
            foreach (var leaf in FeatureSelectionTree.GetLeaves())
            {
                // Each leaf's IsChecked change re-raises FeatureSelectionValid.
                leaf.PropertyChanged += HandleFeaturePropertyChanged;
            }

            await Task.Factory.StartNew(async () =>
            {
                _presetLocation = await _installerService.GetPresetLocationAsync();
            }).Unwrap();
            if (_presetLocation != null)
            {
                InstallLocation = _presetLocation;
            }

            CompnentsExtracting = false;
            SetButtonsState(true);
        }

        /// <summary>
        /// Starts the main installation on a background task that is not awaited. The result is
        /// Interrupted whenever cancellation was requested, even if the call reported success;
        /// otherwise it is Success or HasError, and an exception counts as HasError. Only Success
        /// produces InstallationSuccessful. Interrupted and HasError both take InstallationFailed
        /// to InstallationFinished.
        /// </summary>
        private void InstallConfiguration()
        {
            SetButtonsState(false);
            Task.Factory.StartNew(async () =>
            {
                bool installationSucceed;
                try
                {
                    installationSucceed = await _installerService.InstallConfigurationAsync(SelectedFeatures, InstallLocation, false, _mainProgressSubject, _progressSubject, _cancellationTokenSource.Token);
                }
                catch (Exception)
                {
                    installationSucceed = false;
                }
                InstallationResult = !_cancellationTokenSource.Token.IsCancellationRequested ? installationSucceed ? InstallationResult.Success : InstallationResult.HasError : InstallationResult.Interrupted;
                SetButtonsState(true);
                _installerStateMachine.ProcessAction(InstallationResult == InstallationResult.Success ? InstallerActions.InstallationSuccessful : InstallerActions.InstallationFailed);

            }, _cancellationTokenSource.Token);
        }

        /// <summary>
        /// Builds one view model per post-installer the service lists. It fills {ProductName} in
        /// the launch caption and description and passes the negation of
        /// SkipPostInstallationByDefault.
        /// </summary>
        private void UploadPostInstallerViewModel()
        {
            PostInstallers = _installerService.GetPostInstallersToInstall().Select(x => new PostInstallerViewModel(
                x.Id,
                LocalizationManager.Translate("LaunchProductNameInstaller").Replace("{ProductName}", x.NameWithVersion),
                x.LocalizedDescription.Replace("{ProductName}", "Cognex In-Sight 24.1.0"),
                !x.SkipPostInstallationByDefault,
                x.ProductCodes,
                x.DisplayVersion,
                x.FeaturesToInstall)).ToList();
        }

        /// <summary>
        /// Adds each root feature to the tree as a FeatureViewModel through AddOrUpdate.
        /// </summary>
        private void CreateSelectionTree(IEnumerable<Feature> features)
        {
            foreach (var feature in features)
            {
                FeatureSelectionTree.AddOrUpdate(new FeatureViewModel(feature));
            }
        }

        private void HandleFeaturePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FeatureViewModel.IsChecked))
            {
                OnPropertyChanged(nameof(FeatureSelectionValid));
            }
        }

        /// <summary>
        /// Opens the folder dialog at the current location and stores the chosen folder only when
        /// the user confirms with OK.
        /// </summary>
        private void BrowseInstallationFolder()
        {
            var dialog = new FolderBrowserDialog
            {
                SelectedPath = InstallLocation
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Trailing separators are removed; for example, "D:\Apps\Tool\" becomes
                // "D:\Apps\Tool". A drive root keeps its separator.
                var selectedPath = dialog.SelectedPath.TrimEnd('/', '\\');
                // TrimEnd turns "D:\" into "D:", so a path ending in a colon gets its separator
                // back and becomes "D:\" again.
                InstallLocation = selectedPath.EndsWith(":") ? selectedPath + "\\" : selectedPath;
            }
        }

        /// <summary>
        /// True when no leaf can be selected at all; otherwise at least one checked leaf must be
        /// installable alone. For example, leaf X (installable alone) unchecked and leaf Y (not
        /// alone) checked gives false, and checking X makes it true.
        /// </summary>
        public bool FeatureSelectionValid
        {
            get
            {
                var leaves = FeatureSelectionTree.GetLeaves();
                if (!leaves.Any(x => x.CanSelectInstallation))
                {
                    return true;
                }

                return leaves.Any(x => x.CanBeInstalledAlone && x.IsChecked);
            }
        }

        /// <summary>
        /// Returns whether the window may close. During InstallationProgress it never closes
        /// directly: it starts the confirmed cancellation and returns false. In other states
        /// outside the two finished ones, the user must confirm through ExitIntent.
        /// </summary>
        public bool TryClose()
        {
            var isCloseAllowed = CurrentState == InstallerState.InstallationFinished || CurrentState == InstallerState.NothingToInstall; // special case: when the installer is in the state - InstallationFinished/NothingToInstall - then it is safe to exit with no warning dialog.
            if (CurrentState == InstallerState.InstallationProgress)
            {
                Cancel();
                return false;
            }

            if (!isCloseAllowed && !ExitIntent.WantToExit())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds Prerequisites from the service; called at initialization and on each
        /// main-progress update, on the dispatcher in the latter case.
        /// </summary>
        private void UpdatePrerequisiteStatus()
        {
            Prerequisites.Clear();
            foreach (var prereq in _installerService.GetPrerequisitesToInstall().Select(x => x.Name))
            {
                Prerequisites.Add(prereq);
            }

            OnPropertyChanged(nameof(IsLanguageOrPrerequisitePageSupported));
        }

        /// <summary>
        /// HasPrerequisiteError and HasError share one message, and any unlisted value throws.
        /// </summary>
        private void UpdateInstallationResultString()
        {
            switch (InstallationResult)
            {
                case InstallationResult.Success:
                    InstallResultString = LocalizationManager.Translate("TheInstallationFinishedSuccessfully");
                    break;
                case InstallationResult.Interrupted:
                    InstallResultString = LocalizationManager.Translate("TheInstallationHasBeenInterrupted");
                    break;
                case InstallationResult.HasPrerequisiteError:
                case InstallationResult.HasError:
                    InstallResultString = LocalizationManager.Translate("TheInstallationCompletedButWithErrors");
                    break;
                case InstallationResult.NothingInstalled:
                    InstallResultString = LocalizationManager.Translate("NothingInstalled");
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// IsSelected is nullable; null, the indeterminate state, counts as selected.
        /// </summary>
        private bool IsPostInstallerSelectedOrNull(PostInstallerViewModel viewModel)
        {
            return viewModel.IsSelected == true || viewModel.IsSelected == null;
        }

        /// <summary>
        /// Handles each selected or indeterminate post-installer. One not installed is included
        /// without asking. An installed newer version asks about downgrading and an older one about
        /// upgrading, and either is included only on Yes. An equal version produces no message, and
        /// that installer is left out. For installed 3.0 against installer 2.5, the downgrade
        /// prompt shows both versions.
        /// </summary>
        private string[] AskConfirmationForPostInstallers()
        {
            var confirmedPostInstallers = new List<string>();
            foreach (var installer in PostInstallers.Where(IsPostInstallerSelectedOrNull))
            {
                var currentVersion = _programUtils.GetInstalledVersionBasedOn(installer.ProductCodes);
                if (currentVersion is null)
                {
                    confirmedPostInstallers.Add(installer.Id);
                }
                else
                {
                    string message = null;
                    if (currentVersion > installer.Version)
                    {
                        message = LocalizationManager.Translate("ANewerVersionIsAlreadyInstalledDoYouWantToDowngradeIt").Replace("{ProductName}", installer.DisplayName).Replace("{NewerVersion}", $"{currentVersion}").Replace("{NewVersionFromInstaller}", $"{installer.Version}");
                    }
                    else if (currentVersion < installer.Version)
                    {
                        message = LocalizationManager.Translate("APreviousVersionIsAlreadyInstalledDoYouWantToUpgradeIt").Replace("{ProductName}", installer.DisplayName).Replace("{OldVersion}", $"{currentVersion}").Replace("{NewVersionFromInstaller}", $"{installer.Version}");
                    }

                    if (message != null)
                    {
                        // Dispatcher.Invoke runs the dialog synchronously on the UI thread, so the
                        // choice is recorded before the loop continues, whatever thread runs this
                        // method.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            if (ConfirmBox.Show(LocalizationManager.Translate("Confirmation"), message, Decide.Yes))
                            {
                                confirmedPostInstallers.Add(installer.Id);
                            }
                        }));
                    }
                }
            }

            return confirmedPostInstallers.ToArray();
        }

        /// <summary>
        /// Also called from background tasks, so the requery that makes commands re-check
        /// CanExecute is sent through the dispatcher.
        /// </summary>
        private void SetButtonsState(bool enable)
        {
            EnableButtons = enable;
            Application.Current.Dispatcher.Invoke((Action)delegate { CommandManager.InvalidateRequerySuggested(); });
        }

        /// <summary>
        /// Dispose(false) releases nothing. Subscriptions, the cancellation source and
        /// post-installer view models are released only through Dispose().
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            _progressSubscription.Dispose();
            _stateChangedSubscription?.Dispose();
            _mainProgressSubscription.Dispose();
            _cancellationTokenSource.Dispose();
            if (_postInstallers != null)
            {
                foreach (var postInstaller in _postInstallers)
                {
                    postInstaller.Dispose();
                }
            }
        }

        /// <summary>
        /// Does nothing unless the user confirms exit. Then it blocks CancelInstall, disables the
        /// wizard buttons and signals the token given to InstallConfigurationAsync, which makes
        /// InstallConfiguration report Interrupted.
        /// </summary>
        private void Cancel()
        {
            if (!ExitIntent.WantToExit())
            {
                return;
            }

            IsCancelled = true;
            SetButtonsState(false);
            Application.Current.Dispatcher.Invoke((Action)delegate { CommandManager.InvalidateRequerySuggested(); });
            _cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Releases everything through Dispose(true) and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
