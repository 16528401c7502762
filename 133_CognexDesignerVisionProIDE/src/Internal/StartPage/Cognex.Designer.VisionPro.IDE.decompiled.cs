/*
 * Drives the start page shown before any project is open: it offers new, open, recent and sample
 * projects, help and utility shortcuts, and toasts for telemetry consent, what's new and available
 * updates. Opening a project runs OpenProject, then LoadProject, then InitializeProject, which
 * checks the project archive and password, loads plugins, boots the services, swaps the host's
 * content for the development environment and runs the extension hooks in PostServices,
 * PreDisplayed, PostDisplayed order. Update checks run on a worker thread behind one lock object
 * and compare a remote version with this assembly's file version and the last dismissed version.
 * Toast dismissals persist in application settings.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Plugin;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Utils.Project;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Common.Internal;
using Cognex.Designer.VisionPro.Implementation;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel;
using Cognex.Designer.VisionPro.IDE.Internal.Upgrader;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;
using Cognex.Designer.VisionPro.IDE.Internal.Views;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;
using Cognex.Documentation;
using Cognex.ServiceLocator;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.WindowsAPICodePack.Dialogs;
using ProjectPluginSettings = Cognex.Designer.Plugin.ProjectPluginSettings;

namespace Cognex.Designer.VisionPro.IDE.Internal.StartPage;

public class StartPageViewModel : NotifyObject, IRequestClose
{
	public delegate void ProjectChangedEventHandler(ProjectDescriptor project);

	/// <summary>
	/// Plain holder for one entry in the utilities list; its setters raise no change notification,
	/// so values must be set before the view binds, as the constructor's object initializers do.
	/// </summary>
	public class UtilityActionViewModel
	{
		private string _displayText;

		private ImageSource _icon;

		private System.Windows.Input.ICommand _runCommand;

		public string DisplayText
		{
			get
			{
				return _displayText;
			}
			set
			{
				_displayText = value;
			}
		}

		public ImageSource Icon
		{
			get
			{
				return _icon;
			}
			set
			{
				_icon = value;
			}
		}

		public System.Windows.Input.ICommand RunCommand
		{
			get
			{
				return _runCommand;
			}
			set
			{
				_runCommand = value;
			}
		}
	}

	/// <summary>
	/// The four static paths below are built once in the static constructor and used by the utility
	/// commands through StartProcess.
	/// </summary>
	private static readonly string SightlineUserGuideWindowsFileName;

	private static readonly string SightlineUserGuideLinuxFileName;

	private static readonly string SightlineReleaseNotesFileName;

	private static readonly string PDFViewerFileName;

	/// <summary>
	/// File version of this assembly; stays null if the attribute text does not parse, and is the
	/// baseline that a remote version must exceed to count as an update.
	/// </summary>
	private readonly Version _startPageAssemblyVersion;

	private readonly ContentControl _host;

	private readonly ILogger _log;

	private readonly IStartupInfo _startupInfo;

	private readonly SystemInformationBase _systemInformation;

	private readonly IWindowManager _windowManager;

	private readonly DataContractJsonSerializer _updateNotificationModelDataContractSerializer;

	private bool _areUtilitiesExpanded;

	private bool _isBusy;

	private bool _isTelemetryPromptVisible;

	private bool _isWhatsNewVisible;

	private bool _isUpdateNotificationVisible;

	/// <summary>
	/// Last notice fetched by an update check; set to null after a manual check that found nothing,
	/// which tells OpenUpdateNotification there is no link to open.
	/// </summary>
	private DesignerUpdateNotificationModel _latestReleaseInformation;

	/// <summary>
	/// Taken with Monitor.TryEnter in TryShowUpdateNotification so that only one update check fills
	/// the notification properties at a time.
	/// </summary>
	private object _updateNotificationLockObject;

	private string _updateNotificationBody;

	private string _updateNotificationTitle;

	private readonly RelayCommand _manualCheckForUpdatesCommand;

	private readonly RelayCommand _dismissTelemetryToastCommand;

	private readonly RelayCommand _dismissWhatsNewToastCommand;

	private readonly RelayCommand _openUpdateNotificationCommand;

	private readonly RelayCommand _dismissUpdateNotificationCommand;

	private HelpViewModel _helpViewModel;

	private readonly System.Windows.Input.ICommand _newProjectCommand;

	private readonly System.Windows.Input.ICommand _openProjectCommand;

	private readonly RelayCommand _openWhatsNewVideoCommand;

	private IRecentProjectsProvider _recentsProvider;

	private IProjectsProvider _samplesProvider;

	private readonly string _trademarkNotice;

	private readonly System.Windows.Input.ICommand _openMoreSamplesLinkCommand;

	private List<UtilityActionViewModel> _utilityList;

	public bool AreUtilitiesExpanded
	{
		get
		{
			return _areUtilitiesExpanded;
		}
		set
		{
			_areUtilitiesExpanded = value;
			// Raises the change notification on every assignment, even when the value is
			// unchanged, unlike the toast flags below, which go through SetBackingField.
			OnPropertyChanged(GetString(32772));
		}
	}

	public ImageSource DesignerLogo => GetImage(GetString(32816));

	public RelayCommand ManualCheckForUpdatesCommand => _manualCheckForUpdatesCommand;

	public RelayCommand DismissTelemetryToastCommand => _dismissTelemetryToastCommand;

	public RelayCommand DismissWhatsNewToastCommand => _dismissWhatsNewToastCommand;

	public RelayCommand OpenUpdateNotificationCommand => _openUpdateNotificationCommand;

	public RelayCommand DismissUpdateNotificationCommand => _dismissUpdateNotificationCommand;

	public HelpViewModel HelpViewModel
	{
		get
		{
			return _helpViewModel;
		}
		set
		{
			_helpViewModel = value;
		}
	}

	public bool IsBusy
	{
		get
		{
			return _isBusy;
		}
		set
		{
			_isBusy = value;
			OnPropertyChanged(GetString(32842));
		}
	}

	/// <summary>
	/// Both this and IsWhatsNewAvailable are fixed to false, so IsVideosAvailable and the
	/// what's-new toast currently evaluate to false.
	/// </summary>
	public bool IsGettingStartedAvailable => false;

	public bool IsTelemetryPromptVisible
	{
		get
		{
			return _isTelemetryPromptVisible;
		}
		set
		{
			SetBackingField(ref _isTelemetryPromptVisible, value, GetString(32858));
		}
	}

	public bool IsVideosAvailable
	{
		get
		{
			if (!IsGettingStartedAvailable)
			{
				return IsWhatsNewAvailable;
			}
			return true;
		}
	}

	public bool IsWhatsNewAvailable => false;

	public bool IsWhatsNewVisible
	{
		get
		{
			return _isWhatsNewVisible;
		}
		set
		{
			SetBackingField(ref _isWhatsNewVisible, value, GetString(32910));
		}
	}

	public bool IsUpdateNotificationVisible
	{
		get
		{
			return _isUpdateNotificationVisible;
		}
		set
		{
			SetBackingField(ref _isUpdateNotificationVisible, value, GetString(32948));
		}
	}

	public System.Windows.Input.ICommand NewProjectCommand => _newProjectCommand;

	public ImageSource NewProjectIcon => GetImage(GetString(33006));

	public System.Windows.Input.ICommand OpenMoreSamplesLinkCommand => _openMoreSamplesLinkCommand;

	public System.Windows.Input.ICommand OpenProjectCommand => _openProjectCommand;

	public ImageSource OpenProjectIcon => GetImage(GetString(33024));

	public RelayCommand OpenWhatsNewVideoCommand => _openWhatsNewVideoCommand;

	public IRecentProjectsProvider RecentsProvider
	{
		get
		{
			return _recentsProvider;
		}
		set
		{
			_recentsProvider = value;
		}
	}

	public IProjectsProvider SamplesProvider
	{
		get
		{
			return _samplesProvider;
		}
		set
		{
			_samplesProvider = value;
		}
	}

	public string TelemetryPromptText => Properties.Resources.TelemetryToastText;

	public string TelemetryPromptTitle => Properties.Resources.DesignerExperienceImprovementProgram;

	public string TrademarkNotice => _trademarkNotice;

	public List<UtilityActionViewModel> UtilityList
	{
		get
		{
			return _utilityList;
		}
		set
		{
			_utilityList = value;
		}
	}

	public string VersionString => string.Format(Properties.Resources.Version0, _systemInformation.DisplayVersion);

	public string WhatsNewText => string.Format(Properties.Resources.WhatsNewIn0, _systemInformation.DisplayVersion);

	public string UpdateNotificationBody
	{
		get
		{
			return _updateNotificationBody;
		}
		set
		{
			SetBackingField(ref _updateNotificationBody, value, GetString(33044));
		}
	}

	public string UpdateNotificationTitle
	{
		get
		{
			return _updateNotificationTitle;
		}
		set
		{
			SetBackingField(ref _updateNotificationTitle, value, GetString(33092));
		}
	}

	public event ProjectChangedEventHandler ProjectChanged;

	public event RequestCloseEventHandler RequestClose;

	static StartPageViewModel()
	{
		// When the environment variable is missing, the two user guide paths fall back to an empty
		// base, and Path.Combine then returns just the file part; the release notes path uses its
		// own fallback base instead.
		SightlineUserGuideWindowsFileName = Path.Combine(Environment.GetEnvironmentVariable(GetString(36050)) ?? "", GetString(36072));
		SightlineUserGuideLinuxFileName = Path.Combine(Environment.GetEnvironmentVariable(GetString(36050)) ?? "", GetString(36124));
		SightlineReleaseNotesFileName = Path.Combine(Environment.GetEnvironmentVariable(GetString(36050)) ?? GetString(36228), GetString(36258));
		PDFViewerFileName = GetString(36304);
	}

	/// <summary>
	/// Parameterless constructor for the designer only: outside design mode it throws
	/// NotSupportedException after creating the serializer and lock, so runtime code must use the
	/// full constructor.
	/// </summary>
	public StartPageViewModel()
	{
		_updateNotificationModelDataContractSerializer = new DataContractJsonSerializer(typeof(DesignerUpdateNotificationModel));
		_updateNotificationLockObject = new object();
		if (!WpfApplication.IsInDesignMode())
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Runtime constructor that wires all commands and providers, seeds missing settings and may
	/// run a blocking update check before the view appears.
	/// </summary>
	public StartPageViewModel(ContentControl host, SystemInformationBase sysInfo, IApplicationFolders appFolders, IWindowManager windowManager, IStartupInfo startupInfo, IHelpSystem helpSystem)
	{
		_updateNotificationModelDataContractSerializer = new DataContractJsonSerializer(typeof(DesignerUpdateNotificationModel));
		_updateNotificationLockObject = new object();
		_log = LogManager.GetLogger(GetType());
		_host = host;
		_systemInformation = sysInfo;
		_windowManager = windowManager;
		_startupInfo = startupInfo;
		// Settings can hold null for these collections on first run; seeding them here lets
		// DismissWhatsNewToast and the update version comparison run without null checks.
		if (Properties.Settings.Default.DismissedWhatsNewVersions == null)
		{
			Properties.Settings.Default.DismissedWhatsNewVersions = new StringCollection();
		}
		Version.TryParse(GetType().Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>().Version, out _startPageAssemblyVersion);
		if (Properties.Settings.Default.LatestDismissedUpdateNotificationVersion == null)
		{
			// Seeds the dismissed version with the current file version (or 0.0 when it did not
			// parse), so a first update check only reports versions newer than the one installed.
			Properties.Settings.Default.LatestDismissedUpdateNotificationVersion = _startPageAssemblyVersion ?? new Version();
		}
		// Cutoff is now minus 30 days in Unix seconds; for example, a notice dismissed 10 days ago
		// has a timestamp above the cutoff, so no check runs at startup, while one dismissed 40
		// days ago triggers the check.
		DateTimeOffset dateTimeOffset = DateTimeOffset.UtcNow;
		dateTimeOffset = dateTimeOffset.Subtract(TimeSpan.FromDays(30.0));
		long num = dateTimeOffset.ToUnixTimeSeconds();
		if (Properties.Settings.Default.UpdateNotificationDismissedUnixSecondsTimestamp < num)
		{
			// Runs the check on the thread pool but waits for it, so the constructor does not
			// return until the web request finishes or fails.
			Task.Run(() => TryShowUpdateNotification(false)).Wait();
		}
		IsWhatsNewVisible = IsWhatsNewAvailable && !Properties.Settings.Default.DismissedWhatsNewVersions.Contains(_systemInformation.DisplayVersion);
		_ = Properties.Settings.Default.InstallationId;
		// An empty installation id is read as consent not yet given, which shows the telemetry
		// prompt.
		IsTelemetryPromptVisible = Properties.Settings.Default.InstallationId == Guid.Empty;
		_newProjectCommand = new RelayCommand(o => CreateNewProject(appFolders));
		_openProjectCommand = new RelayCommand(BrowseForProject);
		_openMoreSamplesLinkCommand = new RelayCommand<Uri>(OpenUri);
		RecentsProvider = new RecentProjectsProvider(appFolders);
		// Recent projects open straight through OpenProject with default options; samples go
		// through OnSampleOpenRequested, which also records telemetry.
		RecentsProvider.OpenRequested += (sender, project) => OpenProject(project.FullPath.LocalPath);
		SamplesProvider = new SampleProjectsProvider(sysInfo, appFolders, _startupInfo);
		SamplesProvider.OpenRequested += OnSampleOpenRequested;
		_dismissWhatsNewToastCommand = new RelayCommand(o => DismissWhatsNewToast());
		_openWhatsNewVideoCommand = new RelayCommand(o => OpenWhatsNewVideo());
		_dismissTelemetryToastCommand = new RelayCommand(o => DismissTelemetryToast());
		_openUpdateNotificationCommand = new RelayCommand(o => OpenUpdateNotification());
		_dismissUpdateNotificationCommand = new RelayCommand(o => OnDismissUpdateNotificationRequested());
		_manualCheckForUpdatesCommand = new RelayCommand(o => CheckForUpdatesManually());
		UtilityList = new List<UtilityActionViewModel>
		{
			new UtilityActionViewModel
			{
				DisplayText = GetString(32288),
				RunCommand = new RelayCommand(o => OpenReleaseNotes()),
				Icon = GetImage(GetString(32354))
			},
			new UtilityActionViewModel
			{
				DisplayText = GetString(32392),
				RunCommand = new RelayCommand(o => OpenUserGuideLinux()),
				Icon = GetImage(GetString(32454))
			},
			new UtilityActionViewModel
			{
				DisplayText = GetString(32496),
				RunCommand = new RelayCommand(o => OpenUserGuideWindows()),
				Icon = GetImage(GetString(32522))
			},
			new UtilityActionViewModel
			{
				DisplayText = GetString(32546),
				RunCommand = new RelayCommand(o => RunProjectUtility()),
				Icon = GetImage(GetString(32604))
			},
			new UtilityActionViewModel
			{
				DisplayText = GetString(32628),
				RunCommand = new RelayCommand(o => OpenPdfViewer()),
				Icon = GetImage(GetString(32686))
			}
		};
		// Null when the assembly has no trademark attribute.
		_trademarkNotice = GetType().Assembly.GetCustomAttributes(typeof(AssemblyTrademarkAttribute), inherit: false).OfType<AssemblyTrademarkAttribute>().FirstOrDefault()?.Trademark;
		HelpViewModel = new HelpViewModel(helpSystem);
		TelemetryServiceManager.QueueTrack(GetString(32720), new Dictionary<string, object>
		{
			{
				GetString(7320),
				Properties.Settings.Default.InstallationId.ToString()
			},
			{
				GetString(32754),
				_systemInformation.DisplayVersion
			}
		}, null);
	}

	/// <summary>
	/// Validates the target folder, then loads the project behind a splash screen and shows the
	/// host window. Every failure ends with an error box or a close request, and IsBusy returns to
	/// false once the splash is gone.
	/// </summary>
	public void LoadProject(ProjectLoadParameters projectLoadParams)
	{
		// Both subfolders are checked only when they exist; if either is not writable the user is
		// asked, and a Yes hands the path to SamplesProvider.RequestOpen instead of loading it
		// here.
		string firstFolder = Path.Combine(projectLoadParams.ProjectPath, GetString(33142));
		string secondFolder = Path.Combine(projectLoadParams.ProjectPath, GetString(33160));
		if ((Directory.Exists(firstFolder) && !FileHelper.CanWriteToFolder(firstFolder)) || (Directory.Exists(secondFolder) && !FileHelper.CanWriteToFolder(secondFolder)))
		{
			if (MessageBoxHelper.ShowQuestion(string.Format(Properties.Resources.AccessToThePath0IsDenied, projectLoadParams.ProjectPath), Properties.Resources.ErrorOpeningProject) == MessageBoxResult.Yes)
			{
				SamplesProvider.RequestOpen(new ProjectDirViewModel(projectLoadParams.ProjectPath));
			}
			return;
		}
		// A blank project replaces whatever is already in the folder: the folder is force-deleted
		// and recreated empty, and a failed delete stops the load with an error.
		if (projectLoadParams.IsBlankProject && Directory.Exists(projectLoadParams.ProjectPath))
		{
			if (!FileHelper.TryForceDelete(projectLoadParams.ProjectPath, out string deleteError, 1))
			{
				MessageBoxHelper.ShowError(string.Format(Properties.Resources.AnUnexpectedErrorOccurredWhileAttemptingToDeleteOldProjectFiles0, deleteError), Properties.Resources.StartUpError);
				return;
			}
			Directory.CreateDirectory(projectLoadParams.ProjectPath);
		}
		if (!projectLoadParams.IsBlankProject)
		{
			try
			{
				// An existing project needs either its default project file or at least one
				// backup; exceptions from these lookups are shown and stop the load.
				if (!File.Exists(ProjectUtilities.GetDefaultProjectCdp(projectLoadParams.ProjectPath)) && ProjectUtilities.GetLatestBackupFile(projectLoadParams.ProjectPath) == null)
				{
					MessageBoxHelper.ShowError(Properties.Resources.NoProjectFileCanBeFound, Properties.Resources.ProjectFileMissing);
					return;
				}
			}
			catch (Exception exception)
			{
				MessageBoxHelper.ShowException(exception);
				return;
			}
		}
		using (BackgroundWaiter backgroundWaiter = new BackgroundWaiter(_windowManager))
		{
			IsBusy = true;
			// Pumps pending UI messages so the busy state is drawn before the long synchronous
			// load starts.
			WpfApplication.DoEvents();
			using (backgroundWaiter.Wait<Splash>(SetUpSplash, splash => splash.CustomClose()))
			{
				try
				{
					Stopwatch stopwatch = Stopwatch.StartNew();
					// The host is hidden while the environment is built; a host that is not a
					// Window gets the environment but then aborts startup, since it cannot be
					// shown.
					Window hostWindow = _host as Window;
					if (hostWindow != null)
					{
						hostWindow.Hide();
					}
					InitializeProject(_systemInformation, projectLoadParams);
					RecentsProvider.AddToRecent(new ProjectDirViewModel(projectLoadParams.ProjectPath));
					if (hostWindow == null)
					{
						throw new Cognex.Designer.Core.Internal.AbortStartupException(GetString(33172), true);
					}
					hostWindow.ShowInTaskbar = true;
					hostWindow.Visibility = Visibility.Visible;
					hostWindow.Show();
					// PostDisplayed hooks run only after the window is visible, completing the
					// hook order started in InitializeProject.
					RunPostDisplayedExtensions();
					stopwatch.Stop();
					_log.Info(string.Format(GetString(33222), stopwatch.Elapsed.TotalSeconds));
					TelemetryServiceManager.QueueTrack(GetString(33314), null, new Dictionary<string, double>
					{
						{
							GetString(33286),
							stopwatch.Elapsed.TotalSeconds
						}
					});
				}
				catch (Cognex.Designer.Core.Internal.AbortStartupException ex)
				{
					_log.FatalException(GetString(33350), ex);
					if (ex.ShowError)
					{
						ShowStartupError(ex);
					}
					// Both catch paths ask the owner to close with a false result;
					// AbortStartupException shows the error dialog only when its ShowError flag is
					// set.
					OnRequestClose(false);
				}
				catch (Exception ex)
				{
					_log.FatalException(GetString(33396), ex);
					ShowStartupError(ex);
					OnRequestClose(false);
				}
			}
			IsBusy = false;
		}
	}

	/// <summary>
	/// True when the archive comment exists and contains the marker text; an archive without a
	/// comment is never matched.
	/// </summary>
	internal static bool IsInSightProject(ZipFile zipFile)
	{
		if (zipFile.ZipFileComment == null)
		{
			return false;
		}
		return zipFile.ZipFileComment.Contains(GetString(33462));
	}

	/// <summary>
	/// With a comment, a known prefix means untampered; otherwise the comment must contain both
	/// marker texts, and missing either means tampered. Without a comment, the archive is
	/// untampered only if some non-directory entry has the expected name ending, so an empty
	/// archive with no comment counts as tampered.
	/// </summary>
	internal static bool IsProjectTampered(ZipFile zipFile)
	{
		if (!string.IsNullOrEmpty(zipFile.ZipFileComment))
		{
			if (zipFile.ZipFileComment.StartsWith(GetString(33522)))
			{
				return false;
			}
			if (!zipFile.ZipFileComment.Contains(GetString(33556)))
			{
				return true;
			}
			return !zipFile.ZipFileComment.Contains(GetString(33620));
		}
		foreach (ZipEntry entry in zipFile)
		{
			if (!entry.IsDirectory && entry.Name.EndsWith(GetString(33508)))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Both parameters are unused; the answer comes from the detection service registered by
	/// BootStrapper.Initialize, so this must run after it. Version 0.0 is excluded because it marks
	/// an undetected version (see HandlePreLoadUpgrades).
	/// </summary>
	internal static bool IsVersionLessThan20Project(SystemInformationBase sysInfo, ProjectLoadParameters projectLoadParameters)
	{
		Version projectApiVersion = Locator.Current.GetInstance<IProjectVersionDetectionService>(null).ProjectApiVersion;
		return projectApiVersion <= new Version(2, 0, 0) && projectApiVersion > new Version(0, 0);
	}

	protected virtual void OnRequestClose(bool? result)
	{
		this.RequestClose?.Invoke(this, new RequestCloseEventArgs(result));
	}

	/// <summary>
	/// Returns false and raises nothing when the new value equals the old by the default comparer.
	/// </summary>
	protected bool RaiseAndSetIfChanged<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
	{
		if (EqualityComparer<T>.Default.Equals(field, value))
		{
			return false;
		}
		field = value;
		OnPropertyChanged(propertyName);
		return true;
	}

	private void ShowStartupError(Exception exception)
	{
		ErrorListWindow errorListWindow = new ErrorListWindow();
		((Window)errorListWindow).Title = Properties.Resources.AbnormalErrorDuringStartUp;
		errorListWindow.ErrorMessage = Properties.Resources.AnUnexpectedErrorOccurredPleaseContactCognex;
		errorListWindow.Collection = new ErrorItem[]
		{
			new ErrorItem(Properties.Resources.PressTheButtonToSeeTheExceptionInMoreDetail, exception, exception.Message)
		};
		errorListWindow.ButtonsToUse = default(ErrorDialogButtons);
		_windowManager.ShowCenteredDialog(errorListWindow);
	}

	/// <summary>
	/// Only an explicit Yes enables the overrides; No, Cancel or closing the box disables them.
	/// </summary>
	private void AskToApplyProjectOverrides()
	{
		_log.Info(GetString(33682));
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.AppendLine(Properties.Resources.AProjectConfigurationOverrideFileHasBeenDetectedInTheDirectoryOf);
		stringBuilder.AppendLine();
		stringBuilder.AppendLine(Properties.Resources.WouldYouLikeToOverrideThisProjectsCurrentConfigurationWith);
		MessageBoxResult messageBoxResult = MessageBox.Show(stringBuilder.ToString().Trim(), Properties.Resources.ProjectConfigurationOverrideSettingsDetected, MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes, MessageBoxOptions.DefaultDesktopOnly);
		switch (messageBoxResult)
		{
		case MessageBoxResult.Yes:
			Locator.Current.GetInstance<IProjectOverrideConfiguration>(null).Enabled = true;
			break;
		default:
			Locator.Current.GetInstance<IProjectOverrideConfiguration>(null).Enabled = false;
			break;
		}
	}

	/// <summary>
	/// Loads each DLL of each plugin and calls GetExportedTypes, which forces its types to load, so
	/// a broken plugin fails here as an AbortStartupException naming the plugin, its folder and the
	/// file, instead of failing later.
	/// </summary>
	private void LoadPluginAssemblies()
	{
		foreach (PluginConfig item in PluginManager.CurrentSettings.PluginsToLoad)
		{
			_log.Info(string.Format(GetString(33764), item));
			foreach (FileInfo item2 in item.GetDllsToLoad())
			{
				try
				{
					Assembly.LoadFile(item2.FullName).GetExportedTypes();
				}
				catch (Exception ex)
				{
					throw new Cognex.Designer.Core.Internal.AbortStartupException(string.Format(Properties.Resources.AnErrorOccuredWhileLoadingThePlugin0From12CausedTheError, item, item.DirectoryPath, item2.Name), ex, true);
				}
			}
		}
	}

	private async Task<bool> CheckForUpdatesAsync(bool isManualCheck = false)
	{
		return await Task.Run(() => TryShowUpdateNotification(isManualCheck));
	}

	private bool TryShowUpdateNotification(bool ignoreVersion)
	{
		// Non-blocking: if another check holds the lock this returns false at once, which a manual
		// check reports as no update.
		if (!Monitor.TryEnter(_updateNotificationLockObject))
		{
			return false;
		}
		bool hasUpdate = TryGetUpdateNotification(ignoreVersion, out DesignerUpdateNotificationModel notification);
		if (hasUpdate)
		{
			_latestReleaseInformation = notification;
			// Fills title and body before setting the visibility flag, so the toast never shows
			// stale text; a missing description becomes an empty body.
			UpdateNotificationTitle = _latestReleaseInformation.DisplayVersion + GetString(56564);
			UpdateNotificationBody = _latestReleaseInformation.Description ?? "";
			IsUpdateNotificationVisible = true;
		}
		Monitor.Exit(_updateNotificationLockObject);
		return hasUpdate;
	}

	/// <summary>
	/// async void because it is a command handler; passing true lets a previously dismissed version
	/// appear again, but the version must still exceed the installed one.
	/// </summary>
	private async void CheckForUpdatesManually()
	{
		TelemetryServiceManager.QueueTrack(GetString(57866), null, null);
		if (!await CheckForUpdatesAsync(true))
		{
			// The fallback message reuses the update toast; clearing the release information makes
			// its open button only dismiss.
			UpdateNotificationTitle = Properties.Resources.NoUpdateAvailable;
			UpdateNotificationBody = Properties.Resources.YouAreOnTheLatestDesigner;
			_latestReleaseInformation = null;
			IsUpdateNotificationVisible = true;
		}
	}

	private void DismissTelemetryToast()
	{
		IsTelemetryPromptVisible = false;
	}

	private void DismissWhatsNewToast()
	{
		IsWhatsNewVisible = false;
		// Records each display version once and saves only when it was newly added.
		if (!Properties.Settings.Default.DismissedWhatsNewVersions.Contains(_systemInformation.DisplayVersion))
		{
			Properties.Settings.Default.DismissedWhatsNewVersions.Add(_systemInformation.DisplayVersion);
			Properties.Settings.Default.Save();
		}
	}

	private void DismissUpdateNotification()
	{
		IsUpdateNotificationVisible = false;
		DateTimeOffset dateTimeOffset = DateTimeOffset.UtcNow;
		// Storing the dismissal time restarts the 30-day quiet period checked in the constructor.
		Properties.Settings.Default.UpdateNotificationDismissedUnixSecondsTimestamp = dateTimeOffset.ToUnixTimeSeconds();
		// Only a parseable version is remembered; after a manual check that found nothing the
		// release information is null and the stored version is left as it was.
		if (Version.TryParse(_latestReleaseInformation?.Version, out var result))
		{
			Properties.Settings.Default.LatestDismissedUpdateNotificationVersion = result;
		}
		Properties.Settings.Default.Save();
	}

	private void OnDismissUpdateNotificationRequested()
	{
		TelemetryServiceManager.QueueTrack(GetString(56646), new Dictionary<string, object>
		{
			{
				GetString(34168),
				_latestReleaseInformation?.Version.ToString()
			}
		}, null);
		DismissUpdateNotification();
	}

	private BitmapImage GetImage(string imageName)
	{
		// Loads a resource image from this assembly by a fixed prefix plus the name; the as cast
		// yields null if the resource is not a BitmapImage.
		return AssemblyResourceLoader.GetImage(GetString(33804) + imageName, GetType().Assembly.GetName().Name) as BitmapImage;
	}

	/// <summary>
	/// Returns the password that opens the default project file, trying the given password as is
	/// and then with a fixed prefix, and prompting until one works. Returns null when there is no
	/// default project file path and throws if the file is missing.
	/// </summary>
	private string GetProjectPassword(ProjectLoadParameters projectLoadParameters)
	{
		string defaultProjectCdp = ProjectUtilities.GetDefaultProjectCdp(projectLoadParameters.ProjectPath);
		if (defaultProjectCdp == null)
		{
			return null;
		}
		if (!File.Exists(defaultProjectCdp))
		{
			throw new FileNotFoundException(GetString(33822), defaultProjectCdp);
		}
		string password = projectLoadParameters.Password;
		bool isFirstAttempt = true;
		while (true)
		{
			if (ZipHelper.CheckPassword(defaultProjectCdp, password))
			{
				return password;
			}
			// Each round tries both forms, so a prompt entry is accepted whether or not the user
			// typed the prefix.
			string prefixedPassword = GetString(26448) + password;
			if (ZipHelper.CheckPassword(defaultProjectCdp, prefixedPassword))
			{
				return prefixedPassword;
			}
			if (isFirstAttempt)
			{
				_log.Trace(GetString(33882));
				isFirstAttempt = false;
			}
			PasswordEntryWindow passwordEntryWindow = new PasswordEntryWindow();
			passwordEntryWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			passwordEntryWindow.Loaded += (sender, e) => WindowHelper.SetWindowToForeground(passwordEntryWindow);
			((DesignerDialogWindow)passwordEntryWindow).OkButtonClicked += (sender, e) =>
			{
				password = passwordEntryWindow.Password;
				((Window)passwordEntryWindow).DialogResult = true;
				passwordEntryWindow.Close();
			};
			bool? flag = _windowManager.ShowCenteredDialog(passwordEntryWindow);
			// Any dialog result other than true (cancel or close) aborts startup instead of
			// looping again.
			if (!flag.GetValueOrDefault())
			{
				throw new Cognex.Designer.Core.Internal.AbortStartupException(GetString(33942), true);
			}
		}
	}

	/// <summary>
	/// With no plugin folders chosen for a new project, the plugin manager's normal selection is
	/// used. Otherwise only plugins whose DirectoryPath equals one of the chosen folders by exact
	/// string comparison are loaded, each marked required.
	/// </summary>
	private Assembly[] GetPluginAssemblies(SystemInformationBase systemInformation, ProjectLoadParameters projectLoadParameters)
	{
		_log.Info(GetString(34000));
		var startupInfo = new Cognex.Designer.VisionPro.Implementation.StartupInfo();
		projectLoadParameters.InjectSettingsIntoStartupInfo(startupInfo);
		if (!projectLoadParameters.NewProjectPlugins.Any())
		{
			return PluginManager.GetPluginAssemblies(systemInformation, startupInfo).ToArray();
		}
		List<PluginConfig> list = PluginManager.GetAndUpdatePluginSettings(systemInformation, startupInfo).Plugins.Where((PluginConfig p) => projectLoadParameters.NewProjectPlugins.Any((string dir) => dir == p.DirectoryPath)).ToList();
		foreach (PluginConfig item in list)
		{
			item.IsRequired = true;
		}
		return PluginManager.LoadPluginAssemblies(startupInfo, new ProjectPluginSettings(list)).ToArray();
	}

	/// <summary>
	/// Builds load parameters, copying the plugin folder and password from startup info when
	/// present, and hands them to LoadProject.
	/// </summary>
	private void OpenProject(string projectPath, bool isBlankProject = false, IList<string> newProjectPluginPaths = null, bool disableUpgraderMethods = false)
	{
		ProjectLoadParameters projectLoadParameters = new ProjectLoadParameters(projectPath, isBlankProject, disableUpgraderMethods);
		if (_startupInfo.Exists(GetString(34034)))
		{
			projectLoadParameters.AddPluginFolder = _startupInfo.Get(GetString(34034));
		}
		if (_startupInfo.Exists(GetString(17968)))
		{
			projectLoadParameters.Password = _startupInfo.Get(GetString(17968));
		}
		if (newProjectPluginPaths != null && newProjectPluginPaths.Any())
		{
			EnumerableHelpers.AddRange(projectLoadParameters.NewProjectPlugins, newProjectPluginPaths);
		}
		LoadProject(projectLoadParameters);
	}

	private void CreateNewProject(IApplicationFolders appFolders)
	{
		NewProjectViewModel newProjectViewModel = new NewProjectViewModel(Path.Combine(appFolders.GetPublicUserDataFolder(), GetString(34068)), _systemInformation, _startupInfo);
		NewProjectWindow newProjectWindow = new NewProjectWindow();
		newProjectWindow.Title = Properties.Resources.NewProject;
		newProjectWindow.DataContext = newProjectViewModel;
		bool? flag = _windowManager.ShowCenteredDialog(newProjectWindow);
		if (!flag.GetValueOrDefault())
		{
			return;
		}
		// Only the empty project type counts as blank; for a blank project the user must confirm
		// overwriting an existing folder, and upgrader methods stay enabled only for blank
		// projects.
		bool isBlankProject = newProjectViewModel.SelectedProjectType == newProjectViewModel.EmptyProject;
		if (isBlankProject && !ProjectDialogService.ShouldOverwriteProjectAlreadyExists(newProjectViewModel.ProjectUri.LocalPath))
		{
			return;
		}
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add(GetString(11058), newProjectViewModel.SelectedProjectType.Name);
		Dictionary<string, object> allTelemetryProperties = dictionary;
		TelemetryServiceManager.QueueTrack(GetString(34088), allTelemetryProperties, null);
		OpenProject(newProjectViewModel.ProjectUri.LocalPath, isBlankProject, newProjectViewModel.NewProjectPluginPaths, !isBlankProject);
	}

	private void OpenUri(Uri uri)
	{
		Process.Start(new ProcessStartInfo(uri.AbsoluteUri));
	}

	private void OpenWhatsNewVideo()
	{
		// Watching the video also dismisses the toast, so it does not return for this version.
		HelpViewModel.OpenWhatsNewVideoCommand.Execute(null);
		DismissWhatsNewToast();
	}

	/// <summary>
	/// Opens the release link and records telemetry only when a notice exists, then always
	/// dismisses, which also saves the dismissal time and version.
	/// </summary>
	private void OpenUpdateNotification()
	{
		if (_latestReleaseInformation != null)
		{
			string eventName = GetString(34120);
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add(GetString(34168), _latestReleaseInformation.Version.ToString());
			Dictionary<string, object> allTelemetryProperties = dictionary;
			TelemetryServiceManager.QueueTrack(eventName, allTelemetryProperties, null);
			OpenUri(new Uri(_latestReleaseInformation.Link));
		}
		DismissUpdateNotification();
	}

	/// <summary>
	/// Does the project boot in a fixed order: edit mode, password and archive checks, plugin
	/// loading, service bootstrapping, version and upgrade checks, overrides, service start, host
	/// content, extension hooks and change wiring. Any step may throw AbortStartupException, which
	/// LoadProject catches.
	/// </summary>
	private void InitializeProject(SystemInformationBase systemInformation, ProjectLoadParameters projectLoadParameters)
	{
		BootStrapper.SetStartMode(RuntimeMode.Edit);
		long fileSize = 0L;
		if (!projectLoadParameters.IsBlankProject)
		{
			// The resolved password is stored back in the parameters, so the archive open below
			// and the later startup info injection use the working form.
			projectLoadParameters.Password = GetProjectPassword(projectLoadParameters);
			string defaultProjectCdp = ProjectUtilities.GetDefaultProjectCdp(projectLoadParameters.ProjectPath);
			ZipFile zipFile = null;
			try
			{
				if (!ZipHelper.TryOpenZip(defaultProjectCdp, ref zipFile, projectLoadParameters.Password))
				{
					_log.Warn(defaultProjectCdp + GetString(34210));
					throw new Cognex.Designer.Core.Internal.AbortStartupException(Properties.Resources.CorruptedProjectAskForHelp, true);
				}
				if (IsInSightProject(zipFile))
				{
					_log.Warn(GetString(34318));
					throw new Cognex.Designer.Core.Internal.AbortStartupException(Properties.Resources.InSightProjectNotSupported, true);
				}
				if (IsProjectTampered(zipFile))
				{
					_log.Info(GetString(34406));
					WarningWindowView warningWindowView = new WarningWindowView();
					warningWindowView.DataContext = new WarningWindowViewModel();
					// A tampered project only shows a modal warning; loading continues after it
					// closes.
					warningWindowView.ShowDialog();
				}
				fileSize = FileHelper.GetFileSize(defaultProjectCdp);
			}
			finally
			{
				// The archive is closed in every case, including the aborts above, before plugins
				// load.
				zipFile?.Close();
			}
		}
		Assembly[] pluginAssemblies = GetPluginAssemblies(systemInformation, projectLoadParameters);
		// Maps plugin name to folder; two plugins with the same name make ToDictionary throw,
		// which LoadProject reports as a startup error.
		Dictionary<string, string> pluginDirectories = PluginManager.CurrentSettings.PluginsToLoad.ToDictionary((PluginConfig p) => p.Name, (PluginConfig p) => p.DirectoryPath);
		// The folder map is registered before LoadPluginAssemblies so that loading plugin types
		// can find dependent assemblies in those folders.
		BootStrapper.InitializePluginAssemblyResolve(pluginDirectories);
		LoadPluginAssemblies();
		BootStrapper.Initialize(systemInformation.ExecutingAssembly, systemInformation.SystemAssemblies.ToArray(), pluginAssemblies, pluginDirectories);
		// Copies the load settings into the startup info registered by BootStrapper.Initialize,
		// since the one created in GetPluginAssemblies was only local.
		projectLoadParameters.InjectSettingsIntoStartupInfo(Locator.Current.GetInstance<IStartupInfo>(null));
		if (IsVersionLessThan20Project(systemInformation, projectLoadParameters))
		{
			_log.Warn(GetString(34460));
			throw new Cognex.Designer.Core.Internal.AbortStartupException(Properties.Resources.Designer20ProjectNotSupported, true);
		}
		// HandlePreLoadUpgrades returns false on every path, so loading always continues past this
		// check.
		if (HandlePreLoadUpgrades(systemInformation, projectLoadParameters))
		{
			return;
		}
		if (Locator.Current.GetInstance<IProjectOverrideConfiguration>(null).AllOverrides.Any())
		{
			AskToApplyProjectOverrides();
		}
		// PostServices hooks need the started services, so they run right after Start and before
		// the environment is created.
		BootStrapper.Start();
		RunPostServicesExtensions();
		_log.Info(GetString(34566));
		_host.Content = new DevEnvironment();
		if (!string.IsNullOrWhiteSpace(projectLoadParameters.ProjectPath))
		{
			RecentsProvider.AddToRecent(new ProjectDirViewModel(projectLoadParameters.ProjectPath));
		}
		((HostApplicationBase)Locator.Current.GetInstance<IHostApplication>(null)).NotifyLoaded();
		RunPreDisplayedExtensions();
		Locator.Current.GetInstance<IProjectSource>(null).ProjectChanged += OnProjectSourceChanged;
		ProjectChangedEventHandler projectChangedEventHandler = this.ProjectChanged;
		if (projectChangedEventHandler != null)
		{
			// A null project path gets a fixed display name; otherwise the name is left null for
			// the handler to derive.
			string projectName = (projectLoadParameters.ProjectPath != null) ? null : GetString(32090);
			projectChangedEventHandler(new ProjectDescriptor(projectLoadParameters.ProjectPath, projectName));
		}
		TelemetryServiceManager.QueueTrack(GetString(34724), new Dictionary<string, object>
		{
			{
				GetString(7494),
				PluginManager.CurrentSettings.PluginsToLoad.Select((PluginConfig p) => p.Name)
			},
			{
				GetString(34610),
				PluginManager.CurrentSettings.PluginsToLoad.Select((PluginConfig p) => p.VersionStr)
			},
			{
				GetString(34652),
				(!string.IsNullOrEmpty(projectLoadParameters.Password)).ToString()
			}
		}, new Dictionary<string, double>
		{
			{
				GetString(34690),
				fileSize / 1024
			}
		});
	}

	/// <summary>
	/// Forwards later project switches from the project source to ProjectChanged, using the
	/// source's current path.
	/// </summary>
	private void OnProjectSourceChanged(object sender, EventArgs e)
	{
		this.ProjectChanged?.Invoke(new ProjectDescriptor(Locator.Current.GetInstance<IProjectSource>(null).ProjectPath.LocalPath, null));
	}

	private void OnSampleOpenRequested(object sender, ProjectDirViewModel project)
	{
		OpenProject(project.FullPath.LocalPath);
		SampleProjectsProvider sampleProjectsProvider = sender as SampleProjectsProvider;
		if (sampleProjectsProvider != null && sampleProjectsProvider.SelectedProject != null)
		{
			TelemetryServiceManager.QueueTrack(GetString(56604), new Dictionary<string, object>
			{
				{
					GetString(10740),
					sampleProjectsProvider.SelectedProject.ProjectName
				}
			}, null);
		}
	}

	/// <summary>
	/// Runs PostDisplayed on every registered extension in order; the first failure is logged and
	/// rethrown as AbortStartupException, so the remaining extensions are skipped. The two methods
	/// below follow the same pattern for their hooks.
	/// </summary>
	private void RunPostDisplayedExtensions()
	{
		_log.Debug(GetString(34754));
		foreach (IDevExtension item in Locator.Current.GetInstances<IDevExtension>(null))
		{
			try
			{
				_log.Trace(GetString(34818) + item.GetType().Name);
				item.PostDisplayed();
			}
			catch (Exception exception)
			{
				string text = GetString(34892);
				_log.ErrorException(text, exception);
				throw new Cognex.Designer.Core.Internal.AbortStartupException(text, exception, true);
			}
		}
	}

	private void RunPostServicesExtensions()
	{
		_log.Debug(GetString(34966));
		foreach (IDevExtension item in Locator.Current.GetInstances<IDevExtension>(null))
		{
			try
			{
				_log.Trace(GetString(35032) + item.GetType().Name);
				item.PostServices();
			}
			catch (Exception exception)
			{
				string text = GetString(35104);
				_log.ErrorException(text, exception);
				throw new Cognex.Designer.Core.Internal.AbortStartupException(text, exception, true);
			}
		}
	}

	private void RunPreDisplayedExtensions()
	{
		_log.Debug(GetString(35180));
		foreach (IDevExtension item in Locator.Current.GetInstances<IDevExtension>(null))
		{
			try
			{
				_log.Trace(GetString(35242) + item.GetType().Name);
				item.PreDisplayed();
			}
			catch (Exception exception)
			{
				string text = GetString(35314);
				_log.ErrorException(text, exception);
				throw new Cognex.Designer.Core.Internal.AbortStartupException(text, exception, true);
			}
		}
	}

	private void BrowseForProject(object obj)
	{
		CommonOpenFileDialog commonOpenFileDialog = new CommonOpenFileDialog();
		commonOpenFileDialog.IsFolderPicker = true;
		if (commonOpenFileDialog.ShowDialog() == CommonFileDialogResult.Ok)
		{
			OpenProject(commonOpenFileDialog.FileName);
		}
	}

	private void OpenReleaseNotes()
	{
		TelemetryServiceManager.QueueTrack(GetString(56700), null, null);
		StartProcess(SightlineReleaseNotesFileName);
	}

	private void OpenUserGuideLinux()
	{
		TelemetryServiceManager.QueueTrack(GetString(56744), null, null);
		StartProcess(SightlineUserGuideLinuxFileName);
	}

	private void OpenUserGuideWindows()
	{
		TelemetryServiceManager.QueueTrack(GetString(56796), null, null);
		StartProcess(SightlineUserGuideWindowsFileName);
	}

	private void RunProjectUtility()
	{
		TelemetryServiceManager.QueueTrack(GetString(56824), null, null);
		// With a selected recent project, its path is passed as arguments wrapped between two
		// fixed strings; without one the utility starts with no arguments.
		string projectPath = RecentsProvider.SelectedProject?.FullPath.LocalPath;
		if (!string.IsNullOrEmpty(projectPath))
		{
			StartProcess(GetString(56908), "", GetString(56872) + projectPath + GetString(37584));
		}
		else
		{
			StartProcess(GetString(56908));
		}
	}

	private void OpenPdfViewer()
	{
		TelemetryServiceManager.QueueTrack(GetString(57008), null, null);
		StartProcess(PDFViewerFileName);
	}

	/// <summary>
	/// Sets a working directory only when one is given; a Win32Exception, such as a missing file,
	/// is only logged, and other exceptions reach the caller.
	/// </summary>
	private void StartProcess(string path, string workingDirectory = "", string arguments = null)
	{
		ProcessStartInfo processStartInfo = new ProcessStartInfo(path, arguments);
		if (workingDirectory != "")
		{
			processStartInfo.WorkingDirectory = workingDirectory;
		}
		try
		{
			Process.Start(processStartInfo);
		}
		catch (Win32Exception exception)
		{
			_log.TraceException(GetString(35386), exception);
		}
	}

	/// <summary>
	/// Fetches the remote notice and returns true only when its link host matches the expected host
	/// and its version is new. A version is new when it exceeds the installed version and either
	/// exceeds the last dismissed one or ignoreVersion is set; any failure in the request or
	/// parsing yields false.
	/// </summary>
	private bool TryGetUpdateNotification(bool ignoreVersion, out DesignerUpdateNotificationModel notification)
	{
		notification = null;
		HttpWebRequest webRequest = WebRequest.Create(GetString(35458)) as HttpWebRequest;
		webRequest.UserAgent = GetString(35582);
		try
		{
			using HttpWebResponse httpWebResponse = webRequest.GetResponse() as HttpWebResponse;
			if (httpWebResponse != null && httpWebResponse.StatusCode == HttpStatusCode.OK)
			{
				using Stream stream = httpWebResponse.GetResponseStream();
				notification = _updateNotificationModelDataContractSerializer.ReadObject(stream) as DesignerUpdateNotificationModel;
				if (notification == null)
				{
					return false;
				}
				bool isExpectedHost = new Uri(notification.Link).Host == GetString(35730);
				bool isNewVersion = false;
				if (Version.TryParse(notification.Version, out var result))
				{
					// For example, installed 3.1, remote 3.2 and last dismissed 3.1 gives a new
					// version; if 3.2 had been dismissed it counts only when ignoreVersion is
					// true.
					if (result > _startPageAssemblyVersion && (result > Properties.Settings.Default.LatestDismissedUpdateNotificationVersion || ignoreVersion))
					{
						isNewVersion = true;
					}
					else if (result <= _startPageAssemblyVersion)
					{
						DateTimeOffset dateTimeOffset = DateTimeOffset.UtcNow;
						Properties.Settings.Default.UpdateNotificationDismissedUnixSecondsTimestamp = dateTimeOffset.ToUnixTimeSeconds();
						Properties.Settings.Default.Save();
					}
				}
				return isExpectedHost && isNewVersion;
			}
		}
		catch (Exception exception)
		{
			_log.TraceException(GetString(35770), exception);
			return false;
		}
		return false;
	}

	/// <summary>
	/// Warns when no project version was detected and runs any pre-load upgraders; blank projects
	/// skip both. It returns false on every path.
	/// </summary>
	private bool HandlePreLoadUpgrades(SystemInformationBase systemInformation, ProjectLoadParameters projectLoadParameters)
	{
		if (projectLoadParameters.IsBlankProject)
		{
			return false;
		}
		if (Locator.Current.GetInstance<IProjectVersionDetectionService>(null).ProjectApiVersion == new Version(0, 0))
		{
			_log.Warn(GetString(35832));
		}
		IProjectUpgradeService instance = Locator.Current.GetInstance<IProjectUpgradeService>(null);
		if (instance.HasPreLoadUpgraders)
		{
			_log.Warn(GetString(35978));
			instance.RunPreLoadUpgraders();
		}
		return false;
	}

	/// <summary>
	/// Passed to the background waiter to prepare the splash with the icon and version text before
	/// it is shown.
	/// </summary>
	private void SetUpSplash(Splash splash)
	{
		((Window)splash).Icon = GetImage(GetString(36370));
		splash.Version = string.Format(Properties.Resources.Version0, _systemInformation.DisplayVersion);
		splash.SetUpSplashUpdates();
	}

	/// <summary>
	/// All fixed text in this class comes from this lookup by numeric id, delegating to L3hoFlcqP6.
	/// </summary>
	private static string GetString(int id)
	{
		return dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(id);
	}
}
