/*
 * Edits a start/end frame packet splitter's basic settings and opens the advanced view in a
 * dialog. Value holds the splitter and, when assigned through its property, also becomes the
 * DataContext. Switching the packet format turns framing of outgoing and deframing of incoming
 * packets back on, except for the write-read and variable-length formats. The Advanced button does
 * nothing until WindowManager has been supplied.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.Devices;

namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors
{
    public partial class StartEndPacketFormatModelSimpleView : UserControl
    {
        public static readonly DependencyProperty ValueProperty;
        public StartEndFramePacketSplitter Value
        {
            get { return (StartEndFramePacketSplitter)GetValue(ValueProperty); }
            set
            {
                SetValue(ValueProperty, value);
                // Only assignments through this setter update DataContext; bindings and direct
                // SetValue calls bypass it.
                DataContext = value;
            }
        }
        /// <summary>
        /// Supplied by the type editor from the service locator; stays null if the view is created
        /// without one.
        /// </summary>
        IWindowManager _windowManager;
        public IWindowManager WindowManager
        {
            get { return _windowManager; }
            internal set { _windowManager = value; }
        }

        static StartEndPacketFormatModelSimpleView()
        {
            ValueProperty = DependencyProperty.Register("Value", typeof(StartEndFramePacketSplitter), typeof(StartEndPacketFormatModelSimpleView));
        }
        public StartEndPacketFormatModelSimpleView()
        {
            this.InitializeComponent();
        }

        private void PacketFormat_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                // Requiring a removed item skips the first selection, so only a change away from
                // an earlier format resets the flags.
                if (e.RemovedItems.Count > 0)
                {
                    var packetFormat = (StartEndPacketFormat)e.AddedItems[0];

                    if (packetFormat == StartEndPacketFormat.WriteReadPacket)
                        return;
                    if (packetFormat == StartEndPacketFormat.VariableLength)
                        return;
                    Value.ShouldDeframeIncomingPacket = true;
                    Value.ShouldFrameOutgoingPacket = true;
                }
            }
        }

        private void Advanced_Click(object sender, RoutedEventArgs e)
        {
            if (WindowManager != null)
            {
                // The dialog receives the same splitter object, so it works on this view's value
                // directly.
                var editorView = new StartEndPacketFormatModelAdvancedView { Value = Value };
                var window = new DesignerDialogWindow
                {
                    Title = "settings",
                    WindowStyle = WindowStyle.ToolWindow,
                    Owner = Window.GetWindow(this),
                    CancelButtonVisible = Visibility.Collapsed,
                    Width = 290,
                    MinWidth = 240,
                    MinHeight = 160,
                    SizeToContent = SizeToContent.Height,
                    Content = editorView
                };

                // OK closes the dialog only after validation passes.
                window.OkButtonCommand = new RelayCommand((o) => SaveDialog(window));
                WindowManager.ShowCenteredDialog(window);
            }
        }

        private void SaveDialog(Window window)
        {
            string message;
            // On failure the dialog stays open and the validation message is shown in an error
            // box.
            if (ValidationHelper.IsValid(window, out message))
            {
                window.DialogResult = true;
                window.Close();
            }
            else
                MessageBoxHelper.ShowError(message, "Packet format settings");
        }
    }
}
