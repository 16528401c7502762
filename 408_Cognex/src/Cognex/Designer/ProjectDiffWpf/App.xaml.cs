using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Cognex.Diff.UI;
using Cognex.Designer.ProjectDiff;
using DiffSessions;

namespace Cognex.Designer.ProjectDiffWpf
{
    public class App : Application
    {
        public static ISplashScreen splashScreen;
        private ManualResetEvent loadingWindowShown;
        private Thread loadingWindowThread;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            var mainWindow = new MainWindow();

            var dialog = new InputDialogBox { Title = "Select project file", FileFilter = "Project files (*.vpp)|*.vpp" };
            dialog.ShowDialog();

            while (String.IsNullOrWhiteSpace(dialog.FilePath1) || String.IsNullOrWhiteSpace(dialog.FilePath2))
            {
                MessageBox.Show("No project file selected", "Project Diff", MessageBoxButton.OK, MessageBoxImage.Error);
                if (!dialog.IsLoaded) System.Environment.Exit(0);

                dialog.ShowDialog();
            }

            this.loadingWindowShown = new ManualResetEvent(initialState: false);

            this.loadingWindowThread = new Thread(this.RunLoadingWindow);
            this.loadingWindowThread.SetApartmentState(ApartmentState.STA);
            this.loadingWindowThread.IsBackground = true;
            this.loadingWindowThread.Name = "LoadingWindowThread";
            this.loadingWindowThread.Start();

            // Wait until the loading window is shown
            this.loadingWindowShown.WaitOne();
            App.splashScreen.AddMessage("Displaying project diff...");

            var progressReporter = new ProgressReporter(this);

            DiffSessionViewModel diffViewModel;
            try
            {
                diffViewModel = new DiffSessionViewModel(dialog.FilePath1, dialog.FilePath2, progressReporter);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error retreiving Diff: " + Environment.NewLine + ex.Message, "Project Diff", MessageBoxButton.OK, MessageBoxImage.Error);
                Shutdown();
                return;
            }

            EventHandler closeMainWindow = null;
            closeMainWindow = (sender, e2) =>
            {
                diffViewModel.RequestClose -= closeMainWindow;
                mainWindow.Close();
            };

            diffViewModel.RequestClose += closeMainWindow;

            mainWindow.DataContext = diffViewModel;

            App.splashScreen.LoadComplete();
            mainWindow.Show();
        }

        private void RunLoadingWindow()
        {
            LoadingWindow loadingWindow = new LoadingWindow();
            splashScreen = (ISplashScreen)loadingWindow;
            loadingWindow.Show();

            this.loadingWindowShown.Set();

            // Start a dispatcher loop so that the window stays alive
            Dispatcher.Run();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.STAThreadAttribute()]
        public static void Main()
        {
            global::Cognex.Designer.ProjectDiffWpf.App app = new global::Cognex.Designer.ProjectDiffWpf.App();
            app.Run();
        }
    }
}
