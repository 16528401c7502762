using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Exports;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Common.Internal;
using Cognex.Designer.VisionPro.IDE.Exports;
using Cognex.Designer.VisionPro.IDE.Exports.Internal;
using Cognex.Designer.VisionPro.IDE.Internal.StartPage;
using Cognex.Designer.VisionPro.Implementation;
using Cognex.Diagnostics.Logging;
using Cognex.Diagnostics.Logging.NLog;
using Cognex.Documentation;
using Cognex.ServiceLocator;
using Startup;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using WindowManager = Cognex.Designer.Exports.WindowManager;

namespace Cognex.Designer
{
    public class App : Application
    {
        private readonly ILogger _logger;

        private readonly IdeSystemInformation _systemInformation;

        [STAThread]
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "8.0.19.0")]
        public static void Main()
        {
            App app = new App();
            app.Run();
        }

        public App()
        {
            SharedStartupInfo startupInfo = new SharedStartupInfo();
            if (startupInfo.Exists("-lcid"))
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(startupInfo.Get("-lcid"));
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(startupInfo.Get("-lcid"));
                FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
            }
            _systemInformation = new IdeSystemInformation();
            _systemInformation.ExecutingAssembly = GetType().Assembly;
            VisionProUserFolders userFolders = new VisionProUserFolders(_systemInformation);
            string assemblyDir = new FileInfo(GetType().Assembly.Location).Directory?.FullName;
            if (!string.Equals(Environment.CurrentDirectory, assemblyDir, StringComparison.OrdinalIgnoreCase))
            {
                MessageBoxHelper.ShowError(string.Format(Cognex.Designer.Properties.Resources.PleaseReopenCognexDesignerFromTheCorrectWorkingDirectory0, assemblyDir), Cognex.Designer.Properties.Resources.InvalidWorkingDirectory);
                Current.Shutdown();
                return;
            }
            try
            {
                ValidateSettingsFile();
            }
            catch (Exception exc)
            {
                MessageBoxHelper.ShowError(string.Format(Cognex.Designer.Properties.Resources.AnErrorOccurredWhileValidatingTheApplicationsUserConfigFile0, exc.Message), Cognex.Designer.Properties.Resources.ApplicationSettingsFileError);
                Current.Shutdown();
                return;
            }
            LogManager.Initialize(new LogFactory());
            BootStrapper.InitializeLogging(userFolders, null, startupInfo);
            _logger = LogManager.GetLogger(GetType());
            DispatcherUnhandledException += App_DispatcherUnhandledException;
            if (startupInfo.Exists("-sleep"))
            {
                string text = (string)startupInfo.Get("-sleep");
                int num = default(int);
                if (int.TryParse(text, out num))
                {
                    Thread.Sleep(num);
                }
                else
                {
                    _logger.Warn(string.Concat("Sleeping for ", text ?? "null", " milliseconds for debugging"));
                }
            }
            if (!VisionProDependency.CheckCompatibleVersionInstalled(out string errorMessage, out string caption))
            {
                MessageBoxHelper.ShowError(errorMessage, caption);
                Current.Shutdown();
                return;
            }
            Current.Exit += WhenExit;
            BootStrapper.LoadResources();

            MainWindow mainWindow = new MainWindow();
            this.MainWindow = mainWindow;
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            WindowManager windowManager = new WindowManager();
            IHelpSystem helpSystem = new HelpSystem();
            StartPageViewModel viewModel = new StartPageViewModel(mainWindow, _systemInformation, userFolders, windowManager, startupInfo, helpSystem);
            viewModel.ProjectChanged += StartPageViewModel_ProjectChanged;
            mainWindow.DataContext = viewModel;
            mainWindow.Content = new StartPageView
            {
                DataContext = viewModel
            };
            mainWindow.Show();

            if (startupInfo.Exists("-project"))
            {
                viewModel.LoadProject(ProjectLoadParameters.CreateFromStartupInfo(startupInfo));
            }
        }

        private void WhenExit(object sender, ExitEventArgs e)
        {
            try
            {
                if (Locator.Current is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }
            catch (Exception ex)
            {
                if (ex is InvalidOperationException && ex.Message.Contains("Failed to close the underlying process"))
                {
                    return;
                }

                _logger.WarnException("Failed to dispose.  This is a known issue that occurs more frequently when multiple VisionPro programs are running.  If it does become a blocking issue, the user should sign out before terminating the process.", ex);
            }
        }

        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            _logger.FatalException("Unhandled exception received.", e.Exception);
        }

        private void StartPageViewModel_ProjectChanged(ProjectDescriptor project)
        {
            Dispatcher.BeginInvoke(DispatcherPriority.DataBind, (Action)delegate
            {
                if (MainWindow != null)
                {
                    MainWindow.Title = $"{project.DisplayName} - {_systemInformation.Name}";
                }
            });
        }

        private static void ValidateSettingsFile()
        {
            try
            {
                System.Configuration.Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            }
            catch (ConfigurationErrorsException ex)
            {
                if (!FileHelper.TryForceDelete(ex.Filename, out string errorMessage, 1))
                {
                    throw new InvalidOperationException(errorMessage, ex);
                }
            }
        }
    }
    public abstract class AssemblyReference
    {
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
    public partial class MainWindow : Window
    {
        private bool _allowNoSave;

        private bool _isClosing;

        public bool IsClosing
        {
            get
            {
                return _isClosing;
            }
            set
            {
                _isClosing = value;
            }
        }

        public MainWindow()
        {
            InitializeComponent();
            Loaded += MainWindow_Loaded;
            Closing += HWelcomeWindow_Closing;
            Closed += HWelcomeWindow_Closed;
            DataContextChanged += MainWindow_DataContextChanged;
        }

        private void ViewModel_RequestClose(object sender, RequestCloseEventArgs e)
        {
            _allowNoSave = true;
            Close();
        }

        // Cancels closing on the dialog's Cancel, or while busy (as MainWindow.xaml.cs's OnClosing); the busy state here is the start page view model's, set while it loads a project.
        private void HWelcomeWindow_Closing(object sender, CancelEventArgs e)
        {
            if (new ApplicationClosingDialog().Result == SaveDialogResult.Cancel || (DataContext as StartPageViewModel)?.IsBusy == true)
            {
                e.Cancel = true;
            }
        }

        private void HWelcomeWindow_Closed(object sender, EventArgs e)
        {
            if (Width > 0.0 && Height > 0.0 && Top >= 0.0 && Left >= 0.0)
            {
                Cognex.Designer.Properties.Settings.Default.Save();
            }
        }

        private void MainWindow_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            object obj = e.OldValue as IRequestClose;
            if (obj != null)
            {
                ((IRequestClose)obj).RequestClose -= ViewModel_RequestClose;
            }
            IRequestClose requestClose = e.NewValue as IRequestClose;
            if (requestClose != null)
            {
                requestClose.RequestClose += ViewModel_RequestClose;
            }
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (Content is FrameworkElement frameworkElement)
            {
                Keyboard.Focus(frameworkElement);
            }
        }
    }
}
namespace Cognex.Designer.Properties
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    public class Resources
    {
        private static System.Resources.ResourceManager _resMgr;

        private static CultureInfo _resCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (_resMgr == null)
                {
                    _resMgr = new System.Resources.ResourceManager("Cognex.Designer.Properties.Resources", typeof(Resources).Assembly);
                }
                return _resMgr;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return _resCulture;
            }
            set
            {
                _resCulture = value;
            }
        }

        public static string NewLabel
        {
            get
            {
                return ResourceManager.GetString("_New", _resCulture);
            }
        }

        public static string _Open
        {
            get
            {
                return ResourceManager.GetString("_Open", _resCulture);
            }
        }

        public static string AnErrorOccurredWhileValidatingTheApplicationsUserConfigFile0
        {
            get
            {
                return (string)ResourceManager.GetString("AnErrorOccurredWhileValidatingTheApplicationsUserConfigFile0", _resCulture);
            }
        }

        public static string ApplicationSettingsFileError
        {
            get
            {
                return (string)ResourceManager.GetString("ApplicationSettingsFileError", _resCulture);
            }
        }

        public static string InvalidWorkingDirectory
        {
            get
            {
                return ResourceManager.GetString("InvalidWorkingDirectory", _resCulture);
            }
        }

        public static string New
        {
            get
            {
                return ResourceManager.GetString("New", _resCulture);
            }
        }

        public static string NewProject
        {
            get
            {
                return ResourceManager.GetString("NewProject", _resCulture);
            }
        }

        public static string OpenProject
        {
            get
            {
                return ResourceManager.GetString("OpenProject", _resCulture);
            }
        }

        public static string PleaseReopenCognexDesignerFromTheCorrectWorkingDirectory0
        {
            get
            {
                return ResourceManager.GetString("PleaseReopenCognexDesignerFromTheCorrectWorkingDirectory0", _resCulture);
            }
        }

        public static string Save_As
        {
            get
            {
                return ResourceManager.GetString("Save_As", _resCulture);
            }
        }

        public static string SaveAs
        {
            get
            {
                return ResourceManager.GetString("SaveAs", _resCulture);
            }
        }

        internal Resources()
        {
        }
    }
}
