/*
 * Code-behind for a loading window that binds to the view model passed to it and lets the user
 * drag the window by pressing the left mouse button anywhere on it.
 */
using System.Windows;
using System.Windows.Input;

namespace Cognex.VisionProUI.Controls.LoadingWindow
{
    /// <summary>
    /// Interaction logic for LoadingScreen.xaml
    /// </summary>
    public partial class LoadingScreen : Window
    {
        public LoadingScreen(LoadingScreenViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        private void LoadingScreen_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Drag window
            this.DragMove();
        }
    }
}
