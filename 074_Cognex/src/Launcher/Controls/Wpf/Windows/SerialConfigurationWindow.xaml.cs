using System;
using System.Windows;
using Cognex.Mvvm.Wpf;
using Cognex.Utilities.Controls.ViewModels;


namespace Cognex.Launcher.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for SerialConfigurationWindow.xaml
    /// </summary>
    public partial class SerialConfigurationWindow : global::Cognex.Mvvm.Wpf.BaseViewModelWindow, 
        global::Cognex.Mvvm.Wpf.Views.IViewFor<SerialConfigurationViewModel>
    {
        /// <summary>
        /// AID for the window itself, as well as naming conventions for automation where needed.
        /// </summary>
        public static readonly string MainWindowAid = "SerialConfigurationWindow";

        /// <summary>
        /// AID for baud rate selection dropdown
        /// </summary>
        public static readonly string BaudRateSelectAid = "BaudRateSelectAid";

        /// <summary>
        /// AID for data bits selection dropdown
        /// </summary>
        public static readonly string DataBitsSelectAid = "DataBitsSelectAid";

        /// <summary>
        /// AID for stop bits selection dropdown
        /// </summary>
        public static readonly string StopBitsSelectAid = "StopBitsSelectAid";

        /// <summary>
        /// AID for parity selection dropdown
        /// </summary>
        public static readonly string ParitySelectAid = "ParitySelectAid";

        /// <summary>
        /// AID for handshake selection dropdown
        /// </summary>
        public static readonly string HandshakeSelectAid = "HandshakeSelectAid";

        /// <summary>
        /// AID for "use fixed input packect length" checkbox
        /// </summary>
        public static readonly string UseFixedInputLengthSelectAid = "UseFixedInputLengthSelectAid";

        /// <summary>
        /// AID for input terminating packet length 
        /// </summary>
        public static readonly string FixedInputLengthSelectAid = "FixedInputLengthSelectAid";

        /// <summary>
        /// AID for input terminating characters selection dropdown
        /// </summary>
        public static readonly string InputTerminatorSelectAid = "InputTerminatorSelectAid";

        /// <summary>
        /// AID for output terminating characters selection dropdown
        /// </summary>
        public static readonly string OutputTerminatorSelectAid = "OutputTerminatorSelectAid";

        /// <summary>
        /// AID for description text
        /// </summary>
        public static readonly string DescriptionTextAid = "DescriptionTextAid";

        /// <summary>
        /// AID for mode selection
        /// </summary>
        public static readonly string ModeSelectAid = "ModeSelectAid";

        /// <summary>
        /// Releases the view model when the window closes, since the window is its last user. Only
        /// a DataContext that implements IDisposable is released; a null or non-disposable
        /// DataContext is left as it is. Handling Closed rather than Closing means this runs once
        /// the close can no longer be cancelled, so a view model is never disposed while the window
        /// stays open. Any binding still reading the view model after this point sees a disposed
        /// object.
        /// </summary>
        private void Window_OnClosed(object sender, System.EventArgs eventArgs)
        {
            if (DataContext is IDisposable disposable)
            {
                // Called once per close; the window cannot be reopened after Closed, so a second
                // dispose does not come from here.
                disposable.Dispose();
            }
        }
    }
}
