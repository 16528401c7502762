#pragma warning disable 1591

namespace Cognex.Designer.ProjectDiff {
    using System;
    using System.Threading;
    using System.Windows;

    /// <summary>
    /// App
    /// </summary>
    public class App : System.Windows.Application {
        
        public static Cognex.Diff.UI.ISplashScreen splashScreen;
        private System.Threading.ManualResetEvent startupCompleted;
        
        private System.Threading.Thread startupThread;
        
        /// <summary>
        /// Application Entry Point.
        /// </summary>
        [System.STAThreadAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.3.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static void Main() {
            Cognex.Designer.ProjectDiff.App app = new Cognex.Designer.ProjectDiff.App();
            app.Run();
        }

        public App() {
        }

        protected override void OnStartup(System.Windows.StartupEventArgs e) {
            string password1 = null;
            string password2 = null;
            base.OnStartup(e);

            var mainWindow = new MainWindow();

            var dialog = new Cognex.Diff.UI.InputDialogBox { Title = "Project Comparison" };
            dialog.FileFilter = "Project | *.json";

            dialog.ShowDialog();
            while (string.IsNullOrWhiteSpace(dialog.FilePath1) || string.IsNullOrWhiteSpace(dialog.FilePath2)) {
                MessageBox.Show("No file has been selected", "Cognex VisionPro Designer Project Comparison", MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                if (!dialog.IsLoaded)
                    Environment.Exit(0);
                dialog.ShowDialog();
            }

            if (Cognex.Designer.Utils.IO.ZipHelper.RequiresPassword(dialog.FilePath1) && !IsTestRelease(dialog.FilePath1)) {
                var dialog2 = new Designer.UI.Utils.PasswordEntryWindow();

                dialog2.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                dialog2.Width = 400;
                dialog2.Title = "Unlock Archive " + System.IO.Path.GetFileName(dialog.FilePath1);

                if (dialog2.ShowDialog() == true) {
                    password1 = dialog2.Password;
                }
            }

            if (Cognex.Designer.Utils.IO.ZipHelper.RequiresPassword(dialog.FilePath2) && !IsTestRelease(dialog.FilePath2)) {
                var dialog3 = new Designer.UI.Utils.PasswordEntryWindow();

                dialog3.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                dialog3.Width = 400;
                dialog3.Title = "Unlock Archive " + System.IO.Path.GetFileName(dialog.FilePath2);

                if (dialog3.ShowDialog() == true) {
                    password2 = dialog3.Password;
                }
            }

            startupCompleted = new ManualResetEvent(false);
            startupThread = new Thread(StartupThreadProcess);
            startupThread.SetApartmentState(ApartmentState.STA);
            startupThread.IsBackground = true;
            startupThread.Name = "SplashScreenThread";
            startupThread.Start();
            startupCompleted.WaitOne();

            splashScreen.AddMessage("Loading projects...");

            var projectHost = new global::Bootstrap.ProjectHost(this);

            global::DiffTreeView.DiffTreeViewModel comparisonProvider;
            try {
                comparisonProvider = new global::DiffTreeView.DiffTreeViewModel(
                    dialog.FilePath1, password1, dialog.FilePath2, password2, projectHost);
            }
            catch (Exception ex) {
                MessageBox.Show(
                    "Could not extract file archive:" + Environment.NewLine + ex.Message,
                    "Cognex VisionPro Designer Project Comparison", MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                Shutdown();
                return;
            }

            EventHandler closeHandler = null;
            comparisonProvider.RequestClose += closeHandler = (sender, eventArgs) => {
                comparisonProvider.RequestClose -= closeHandler;
                mainWindow.Close();
            };
            
            mainWindow.DataContext = comparisonProvider;

            splashScreen.LoadComplete();
            mainWindow.Show();
            
        }

        bool IsTestRelease(string filePath)
        {
            var password = "testversion";
            var returnValue = Cognex.Designer.Utils.IO.ZipHelper.CheckPassword(filePath, password);
            return returnValue;
        }


        private void StartupThreadProcess()
        {
            splashScreen = new Cognex.Diff.UI.LoadingWindow();
            splashScreen.Show();
            startupCompleted.Set();

            System.Windows.Threading.Dispatcher.Run();
        }
    }
}

#pragma warning restore 1591
