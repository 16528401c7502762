/*
 * Simple editing view for a start/end frame packet splitter. Setting Value also makes the splitter
 * the DataContext for the markup. Switching from one packet format to a concrete one, meaning any
 * format except None or Advanced, turns on both deframing of incoming packets and framing of
 * outgoing ones. The Advanced button opens a dialog with the advanced view on the same splitter.
 * OK closes that dialog only once validation passes. The button does nothing until WindowManager
 * has been assigned.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.Devices;


namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors
{
    /// <summary>
    /// The view for StartEndFramePacketSplitter for simple interface.
    /// </summary>
    public partial class StartEndPacketFormatModelSimpleView : UserControl
    {
        #region Value DependencyProperty

        public StartEndFramePacketSplitter Value
        {
            get { return (StartEndFramePacketSplitter)GetValue(ValueProperty); }
            set
            {
                SetValue(ValueProperty, value);
                // Only this CLR setter updates DataContext. A value written through a binding or
                // by calling SetValue directly skips it, so DataContext keeps its old value.
                DataContext = value;
            }
        }

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value),
            typeof (StartEndFramePacketSplitter),
            typeof (StartEndPacketFormatModelSimpleView));

        #endregion

        #region WindowManager property

        private IWindowManager _windowManager;
        public IWindowManager WindowManager
        {
            get { return _windowManager; }
            internal set { _windowManager = value; }
        }

        #endregion

        #region Constructor

        public StartEndPacketFormatModelSimpleView()
        {
            InitializeComponent();
        }

        #endregion

        #region Event handlers

        private void OnControlPacketFormatSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Requiring a removed item skips the first selection made when the combo loads with
            // nothing selected, so showing an existing value does not overwrite its two flags.
            if (e.AddedItems.Count > 0 && e.RemovedItems.Count > 0)
            {
                var selectedItem = (StartEndPacketFormat)e.AddedItems[0];
                if (!selectedItem.Equals(StartEndPacketFormat.None) && !selectedItem.Equals(StartEndPacketFormat.Advanced))
                {
                    Value.ShouldDeframeIncomingPacket = true;
                    Value.ShouldFrameOutgoingPacket = true;
                }
            }
        }

        private void OnAdvancedButtonClick(object sender, RoutedEventArgs e)
        {
            if (WindowManager != null)
            {
                // The dialog receives the same splitter reference, not a copy.
                var startEndPacketFormatModelAdvancedView = new StartEndPacketFormatModelAdvancedView { Value = Value };
                var window = new Themes.Controls.DesignerDialogWindow
                {
                    Content = startEndPacketFormatModelAdvancedView,
                    Title = Strings.SpecifyPacketFormattingCritieria,
                    WindowStyle = WindowStyle.ToolWindow,
                    Owner = Window.GetWindow(this),
                    CancelButtonVisible = Visibility.Collapsed,
                    Width = 290,
                    MinWidth = 240,
                    MinHeight = 160,
                    SizeToContent = SizeToContent.Height
                };

                // The cancel button is hidden, so OK, which validates first, is the only button
                // that closes the dialog.
                window.OkButtonCommand = new RelayCommand(o => SetValue(window));

                WindowManager.ShowCenteredDialog(window);
            }
        }

        /// <summary>
        /// Because this takes a Window, overload resolution picks it over the inherited
        /// DependencyObject.SetValue methods.
        /// </summary>
        private void SetValue(Window window)
        {
            string errorMessage;
            if (!ValidationHelper.IsValid(window, out errorMessage))
            {
                // On invalid input the error is shown and the dialog stays open for correction.
                MessageBoxHelper.ShowError(errorMessage, Strings.ErrorDialogTitle);
                return;
            }

            window.DialogResult = true;
            window.Close();
        }

        #endregion
    }
}
