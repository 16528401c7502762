/*
 * Provides a small overlay of pan and reset buttons that act on an assigned UIEditor. The
 * constructor hooks the button and image events once, after the named controls have been created.
 * Assigning UIEditor raises PropertyChanged for "Zoom" so that bindings refresh. Clicking the
 * image shows or hides the button panel.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.HMI.IDE.DocumentEditors;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    /// <summary>
    /// Interaction logic for ZoomPan.xaml
    /// </summary>
    public partial class ZoomPan : INotifyPropertyChanged
    {
        private bool isInitialized;

        private bool isControlsVisible;

        private UIEditor uiEditor;

        public event PropertyChangedEventHandler PropertyChanged;

        public ZoomPan()
        {
            InitializeComponent();

            // HookEvents must run after InitializeComponent, because the named buttons and image
            // exist only after that call.
            HookEvents();
        }

        public UIEditor UIEditor
        {
            get
            {
                return uiEditor;
            }

            set
            {
                uiEditor = value;

                var propertyChanged = PropertyChanged;

                if (propertyChanged == null)
                {
                    return;
                }

                propertyChanged(this, new PropertyChangedEventArgs("Zoom"));
            }
        }

        private void HookEvents()
        {
            // The flag stops a second call from subscribing each handler twice.
            if (isInitialized)
            {
                return;
            }

            isInitialized = true;

            PanUpButton.Click += PanUpButton_Click;

            PanRightButton.Click += PanRightButton_Click;

            PanDownButton.Click += PanDownButton_Click;

            PanLeftButton.Click += PanLeftButton_Click;

            ResetButton.Click += ResetButton_Click;

            Image1.MouseDown += Image1_MouseDown;
        }

        private void Image1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The panel's visibility switches between Hidden and Visible. The flag starts false,
            // so the first click shows the panel.
            controls.Visibility = isControlsVisible ? Visibility.Hidden : Visibility.Visible;

            isControlsVisible = !isControlsVisible;
        }

        private void PanRightButton_Click(object sender, RoutedEventArgs e)
        {
            // Each pan button moves the view by a fixed step of 5 along one axis. The pan and
            // reset buttons all rely on UIEditor having been assigned first.
            UIEditor.AdjustPan(5, 0);
        }

        private void PanLeftButton_Click(object sender, RoutedEventArgs e)
        {
            UIEditor.AdjustPan(-5, 0);
        }

        private void PanDownButton_Click(object sender, RoutedEventArgs e)
        {
            UIEditor.AdjustPan(0, 5);
        }

        private void PanUpButton_Click(object sender, RoutedEventArgs e)
        {
            UIEditor.AdjustPan(0, -5);
        }

        private void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            UIEditor.ResetView();
        }
    }
}
