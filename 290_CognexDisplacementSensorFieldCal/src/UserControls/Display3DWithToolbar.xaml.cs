/*
 * A WPF user control that pairs a 3D range-image display with a status bar and toolbar buttons.
 * One toggle turns the grey-image layer of the display's range graphics on or off and records that
 * choice. Resolution buttons form a bar in which the clicked button becomes the checked one, and
 * its Tag is applied as the display resolution. Both changes are made with drawing suspended.
 */
using Cognex.VisionPro3D;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Cognex.DisplacementSensorFieldCalibrator.UserControls
{
    /// <summary>
    /// Interaction logic for Display3DWithToolbar.xaml
    /// </summary>
    public partial class Display3DWithToolbar : UserControl
    {
        public ICog3DDisplayV2 Display3D
        {
            get { return cog3DDisplay; }
        }

        public bool ShowGreyOverlay
        {
            get { return _showGreyOverlay; }
        }
        private bool _showGreyOverlay = false;

        public Display3DWithToolbar()
        {
            InitializeComponent();
            // Binds the status bar to this control's display so it reports on that viewer.
            cogDisplayStatusBar.Display = cog3DDisplay;
        }

        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            UpdateImageViewerDisplayGreyOverlay(((ToggleButton)sender).IsChecked.Value);
        }

        private void UpdateImageViewerDisplayGreyOverlay(bool enabled)
        {
            // Set only here, so ShowGreyOverlay mirrors the last toggle state and stays false
            // until the button is first used.
            _showGreyOverlay = enabled;

            Display3D.EnableDrawing = false;
            foreach (var graphic in Display3D.GetVisionDataGraphics())
            {
                Cog3DRangeImageGraphic graphic3D = graphic as Cog3DRangeImageGraphic;
                graphic3D.ShowGreyImage = enabled;
            }
            Display3D.EnableDrawing = true;
        }

        private void ResolutionButton_Click(object sender, RoutedEventArgs e)
        {
            UpdateResolution((ToggleButton)sender);
        }
        private void UpdateResolution(ToggleButton btnResolution)
        {
            // Clear toggle buttons
            foreach (UIElement e in tbResolution.Children)
            {
                // Only children whose exact type is ToggleButton are cleared, so subclasses keep
                // their state. Clearing them all before checking the clicked one makes the bar
                // behave as a single-choice group.
                if (e.GetType() == typeof(ToggleButton))
                    ((ToggleButton)e).IsChecked = false;
            }
            // Check correct toggle button
            btnResolution.IsChecked = true;

            double resolution = -1;
            double.TryParse(btnResolution.Tag.ToString(), out resolution);
            // A Tag that parses to -1 selects auto resolution. For example, a Tag of "0.5" turns
            // auto resolution off and sets Resolution to 0.5.
            var autoResolution = resolution == -1;

            Display3D.EnableDrawing = false;
            Display3D.AutoResolution = autoResolution;
            if (!autoResolution)
                Display3D.Resolution = resolution;
            Display3D.EnableDrawing = true;
        }
    }
}
