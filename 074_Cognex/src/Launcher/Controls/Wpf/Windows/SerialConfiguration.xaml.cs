/*
 * Supports the serial configuration window by publishing fixed string identifiers for the window
 * and each settings control, loading the window's markup, and disposing the view model when the
 * window closes.
 */
using System;
namespace Cognex.Launcher.Controls.Wpf.Windows
{
    using System.Windows;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Controls.ViewModels;

    /// <summary>
    /// Interaction logic for SerialConfigurationWindow.xaml
    /// </summary>
    public partial class SerialConfigurationWindow : BaseViewModelWindow, IViewFor<SerialConfigurationViewModel>
    {
        /// <summary>
        /// Each identifier is a fixed public string, readable without a window instance;
        /// DescriptionTextAid has the same value as the one in AuthorizationWindow.
        /// </summary>
        public static readonly string MainWindowAid = "SerialConfigurationWindowId";
        public static readonly string BaudRateSelectAid = "BaudRateSelectId";
        public static readonly string DataBitsSelectAid = "DataBitsSelectId";
        public static readonly string ParitySelectAid = "ParitySelectId";
        public static readonly string StopBitsSelectAid = "StopBitsSelectId";
        public static readonly string HandshakeSelectAid = "HandshakeSelectId";
        public static readonly string UseFixedInputLengthSelectAid = "UseFixedInputLengthSelectId";
        public static readonly string FixedInputLengthSelectAid = "FixedInputLengthSelectId";
        public static readonly string InputTerminatorSelectAid = "InputTerminatorSelectId";
        public static readonly string OutputTerminatorSelectAid = "OutputTerminatorSelectId";
        public static readonly string ModeSelectAid = "ModeSelectId";
        public static readonly string DescriptionTextAid = "DescriptionTextId";
        public SerialConfigurationWindow()
        {
            this.InitializeComponent();
            // Hooking Closed in the constructor ties view model cleanup to the window's lifetime,
            // however the window is closed.
            this.Closed += this.OnWindowClosed;
        }

        private void OnWindowClosed(object sender, System.EventArgs e)
        {
            // ubsubscribe from notifications
            var viewModel = this.DataContext as IDisposable;
            // The cast yields null when no data context is set or it does not implement
            // IDisposable, and the null-conditional call then skips disposal.
            viewModel?.Dispose();
        }
    }
}
