/*
 * A message dialog window paired with its own view model. The constructor stores the message text
 * in the view model, builds the layout, sets the view model as DataContext and takes the title and
 * owner. Both view-model setters raise change notifications, so setting CloseButtonText after
 * construction still reaches any binding.
 */
using System.Windows;
using Cognex.DisplacementSensorFieldCalibrator.ViewModels;

namespace Cognex.DisplacementSensorFieldCalibrator.Dialogs
{
    public class CognexMessageBoxViewModel : ViewModelBase
    {
        public string MessageBoxText 
        {
            get => messageBoxText;
            set
            {
                messageBoxText = value; 
                RaisePropertyChangedEvent("MessageBoxText");
            }
        }

        public string CloseButtonText
        {
            get => closeButtonText; 
            set
            {
                closeButtonText = value; 
                RaisePropertyChangedEvent("CloseButtonText");
            }
        }

        private string messageBoxText;
        /// <summary>
        /// Starts as "Close" until a caller sets CloseButtonText.
        /// </summary>
        private string closeButtonText = "Close";
    }

    /// <summary>
    /// Interaction logic for CognexMessageBox.xaml
    /// </summary>
    public partial class CognexMessageBox : Window
    {
        private CognexMessageBoxViewModel vm = new CognexMessageBoxViewModel();

        public CognexMessageBox(string messageBoxText, string title)
        {
            vm.MessageBoxText = messageBoxText;

            InitializeComponent();

            this.DataContext = vm;

            Title = title;

            // Parents the dialog to the application's main window; Application.Current must not be
            // null when this runs, or construction throws.
            Owner = Application.Current.MainWindow;
        }

        public string CloseButtonText
        {
            get => vm.CloseButtonText;
            // Forwards to the view model so the change raises a property notification instead of
            // being held on the window.
            set => vm.CloseButtonText = value;
        }

        private void CloseClick(object sender, RoutedEventArgs e)
        {          
            // Closes the window without setting DialogResult.
            Close();
        }
    }
}
