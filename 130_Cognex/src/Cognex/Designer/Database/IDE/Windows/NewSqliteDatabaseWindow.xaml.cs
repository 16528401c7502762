/*
 * Dialog for choosing the file path of a new SQLite database and an unsafe-mode flag, both held in
 * a view model that serves as the window's data context. The constructor fetches the project
 * source from the service locator and proposes a default path inside the project folder. Path and
 * UnsafeMode only forward to the view model, and OK accepts any non-empty path.
 */
using System.IO;
using System.Windows;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Database.IDE.Windows.ViewModel;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Database.IDE.Windows
{
    /// <summary>
    /// Interaction logic for NewSqliteDatabaseWindow.xaml
    /// </summary>
    internal partial class NewSqliteDatabaseWindow
    {
        private readonly NewSqliteDatabaseWindowViewModel _viewModel;
        private bool _eventHandlerSetup;

        public NewSqliteDatabaseWindow()
        {
            InitializeComponent();
            _viewModel = new NewSqliteDatabaseWindowViewModel();
            this.DataContext = _viewModel;

            var projectSource = Locator.Current.GetInstance<IProjectSource>();
            // Requires an IProjectSource to be registered with the locator when the window is
            // built; for example a project at C:\Proj gives C:\Proj\Data\Configuration.sdf.
            _viewModel.Path = System.IO.Path.Combine(projectSource.ProjectPath.LocalPath, "Data", "Configuration.sdf");

            this.SetupEventHandlers();
        }

        public string Path
        {
            get
            {
                return this._viewModel.Path;
            }

            set
            {
                this._viewModel.Path = value;
            }
        }

        public bool UnsafeMode
        {
            get
            {
                return _viewModel.UnsafeMode;
            }

            set
            {
                _viewModel.UnsafeMode = value;
            }
        }

        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            // Only emptiness is checked here; whether the folder exists or the file can be written
            // is not tested.
            if (string.IsNullOrEmpty(_viewModel.Path))
            {
                MessageBoxHelper.ShowError(Properties.Resources.NoPathSelected, Properties.Resources.NoPath);
                return;
            }

            this.DialogResult = true;
        }

        /// <summary>
        /// The flag keeps repeated calls from attaching OnOkButtonClicked more than once.
        /// </summary>
        private void SetupEventHandlers()
        {
            if (_eventHandlerSetup)
            {
                return;
            }

            _eventHandlerSetup = true;
            this.OkButtonClicked += this.OnOkButtonClicked;
        }
    }
}
