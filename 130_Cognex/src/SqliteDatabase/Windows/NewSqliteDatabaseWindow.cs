using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.Database.IDE.Windows.ViewModel;
using Cognex.Designer.UI.Utils;

namespace SqliteDatabase.Windows
{
    internal class NewSqliteDatabaseWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        internal System.Windows.Controls.TextBox _txtDirectory;

        internal System.Windows.Controls.TextBox _txtFileName;

        internal System.Windows.Controls.Button _txtSelectPath;

        internal System.Windows.Controls.CheckBox chkUnsafeWrite;

        internal System.Windows.Controls.Button _btnConnectStr;

        internal System.Windows.Controls.Button _btnCancelStr;

        bool _eventsAttached;

        bool _contentLoaded;

        NewSqliteDatabaseWindowViewModel _viewModel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NewSqliteDatabaseWindow()
        {
            InitializeComponent();
            _viewModel = new NewSqliteDatabaseWindowViewModel();
            DataContext = _viewModel;
            _viewModel.Path = System.IO.Path.Combine(HostEnvironment.LocalDatabasePath, "local.sqlite");
            AttachEventHandlers();
        }

        public string Path
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _viewModel.Path;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _viewModel.Path = value;
            }
        }

        public bool UnsafeMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _viewModel.UnsafeMode;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _viewModel.UnsafeMode = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnConnectClick(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(Path))
            {
                MessageBoxHelper.ShowError("No_database_file_selected", "Database");
                return;
            }

            DialogResult = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AttachEventHandlers()
        {
            if (_eventsAttached)
            {
                return;
            }

            _eventsAttached = true;
            _btnConnectStr.Click += OnConnectClick;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerNonUserCode()]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;

            var resourceLocater = new System.Uri("/Cognex.Designer.Database.IDE;component/windows/wizards/dboutputpage/b9u3fsncnqwiugnkbn.xa" +
                    "ml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    _txtDirectory = ((System.Windows.Controls.TextBox)(target));
                    return;

                case 2:
                    _txtFileName = ((System.Windows.Controls.TextBox)(target));
                    return;

                case 3:
                    _txtSelectPath = ((System.Windows.Controls.Button)(target));
                    return;

                case 4:
                    chkUnsafeWrite = ((System.Windows.Controls.CheckBox)(target));
                    return;

                case 5:
                    _btnConnectStr = ((System.Windows.Controls.Button)(target));
                    return;

                case 6:
                    _btnCancelStr = ((System.Windows.Controls.Button)(target));
                    return;
            }

            _contentLoaded = true;
        }
    }
}
