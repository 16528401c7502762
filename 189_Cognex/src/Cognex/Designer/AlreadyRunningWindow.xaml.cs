/*
 * Shows a window whose exit button closes it; the constructor hands the window to PrepareWindow,
 * loads its XAML content, then wires the button.
 */
using System.Windows;

namespace Cognex.Designer
{
    /// <summary>
    /// Interaction logic for AlreadyRunningWindow.xaml
    /// </summary>
    public partial class AlreadyRunningWindow : Window
    {
        private bool eventsConnected;

        public AlreadyRunningWindow()
        {
            PrepareWindow(this);
            InitializeComponent();
            // Must follow InitializeComponent, because btnExit is only assigned once the XAML is
            // loaded.
            ConnectEvents();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ConnectEvents()
        {
            // The flag keeps the click handler from being attached more than once.
            if (eventsConnected)
            {
                return;
            }
            eventsConnected = true;
            btnExit.Click += new RoutedEventHandler(btnExit_Click);
        }
    }
}
