using MainWindow = Cognex.Designer.ProjectDiff.MainWindow;

using uMG09jf9i6unQfvBsn;
using System;
using System.Threading;
using System.Windows;
using Cognex.Diff.UI;
using Cognex.Diff.ProjectDiffLib;
using System.Windows.Documents;
using Cognex.Diff.UI.ReflectionRecord;
namespace Cognex.Designer.ProjectDiff
{
    public class App : System.Windows.Application
    {
        public static ISplashScreen splashScreen;
        private ManualResetEvent _splashScreenHostingThreadResetEvent;
        private Thread _splashScreenHostingThread;
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            MainWindow mainWindow = new MainWindow();

            InputDialogBox inputDialog = new InputDialogBox
            {
                Title = StringTables.ResourceStrings.TIEfSXtFi0(0)
            };
            inputDialog.FileFilter = StringTables.ResourceStrings.TIEfSXtFi0(98);

            inputDialog.ShowDialog();
            while (true)
            {
                if (string.IsNullOrWhiteSpace(inputDialog.FilePath1) || string.IsNullOrWhiteSpace(inputDialog.FilePath2))
                {
                    MessageBox.Show(StringTables.ResourceStrings.TIEfSXtFi0(162), StringTables.ResourceStrings.TIEfSXtFi0(274),
                        MessageBoxButton.OK, MessageBoxImage.Hand);

                    if (!inputDialog.IsLoaded)
                        Environment.Exit(0);

                    inputDialog.ShowDialog();
                    continue;
                }
                break;
            }


            this._splashScreenHostingThreadResetEvent = new ManualResetEvent(false);
            this._splashScreenHostingThread = new Thread(new ThreadStart(this.SplashScreenStart));
            this._splashScreenHostingThread.SetApartmentState(ApartmentState.STA);
            this._splashScreenHostingThread.IsBackground = true;
            this._splashScreenHostingThread.Name = StringTables.ResourceStrings.TIEfSXtFi0(314);
            this._splashScreenHostingThread.Start();

            this._splashScreenHostingThreadResetEvent.WaitOne();
            splashScreen.AddMessage(StringTables.ResourceStrings.TIEfSXtFi0(344));

            var callback = new PluginHosting.PluginHost(this);
            uMG09jf9i6unQfvBsn.wHqQa8rEOpXOX06Ltf viewModel;
            try
            {
                viewModel = new uMG09jf9i6unQfvBsn.wHqQa8rEOpXOX06Ltf(inputDialog.FilePath1, inputDialog.FilePath2, callback);
            }
            catch (Exception ex)
            {
                MessageBox.Show(StringTables.ResourceStrings.TIEfSXtFi0(406) + Environment.NewLine + ex.Message, StringTables.ResourceStrings.TIEfSXtFi0(274),
                    MessageBoxButton.OK, MessageBoxImage.Hand);
                Shutdown();
                return;
            }


            EventHandler requestCloseHandler = null;
            requestCloseHandler = (sender, args) =>
            {
                viewModel.RequestClose -= requestCloseHandler;
                mainWindow.Close();
            };
            viewModel.RequestClose += requestCloseHandler;

            mainWindow.DataContext = viewModel;

            splashScreen.LoadComplete();
            mainWindow.Show();
        }

        private void SplashScreenStart()
        {

            var loadingWindow = new Cognex.Diff.UI.LoadingWindow();
            splashScreen = loadingWindow;
            loadingWindow.Show();
            _splashScreenHostingThreadResetEvent.Set();
            System.Windows.Threading.Dispatcher.Run();
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "8.0.19.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.STAThreadAttribute()]
        public static void Main()
        {
            App app = new App();
            app.Run();
        }

    }
}
