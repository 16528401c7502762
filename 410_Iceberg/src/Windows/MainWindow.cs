using System;
using System.Windows;
using Iceberg.ViewModel;

namespace Iceberg.Windows
{
    /// <summary>
    /// The installer's main window: its data context is the installer's view model, which it starts once
    /// loaded; it closes when the view model reports the installation finished.
    /// </summary>
    public class MainWindow : Window
    {
        private readonly InstallerViewModel _viewModel;
        private readonly IDisposable _finished;

        public MainWindow()
        {
            _viewModel = new InstallerViewModel();
            DataContext = _viewModel;
            Title = _viewModel.WindowTitle;
            Loaded += (sender, args) => _viewModel.Initialize();
            _finished = _viewModel.InstallationFinished.Subscribe(new FinishedObserver(this));
        }

        protected override void OnClosed(EventArgs e)
        {
            _finished.Dispose();
            _viewModel.Dispose();
            base.OnClosed(e);
        }

        private sealed class FinishedObserver : IObserver<System.Reactive.Unit>
        {
            private readonly Window _window;
            public FinishedObserver(Window window) => _window = window;
            public void OnNext(System.Reactive.Unit value) => _window.Dispatcher.Invoke(_window.Close);
            public void OnError(Exception error) { }
            public void OnCompleted() { }
        }
    }
}
