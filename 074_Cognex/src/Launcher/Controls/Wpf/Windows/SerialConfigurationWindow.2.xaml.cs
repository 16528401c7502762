/*
 * Window code-behind that publishes a set of string constants and disposes its view model on
 * close. Each constant holds its own field name. The Closed handler releases the DataContext only
 * when that object implements IDisposable.
 */
using System;
using System.Windows;
using Cognex.Utilities.Controls.ViewModels;
using System.Windows.Interop;
using Xceed.Wpf.Toolkit;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;

namespace Cognex.Launcher.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for SerialConfigurationWindow.xaml
    /// </summary>
    public partial class SerialConfigurationWindow : BaseViewModelWindow, IViewFor<SerialConfigurationViewModel>
    {
        /// <summary>
        /// Each value comes from nameof, so renaming a field also changes the string it holds, and
        /// anything that looks the window's elements up by that string must change with it.
        /// </summary>
        public static readonly string MainWindowAid = nameof(MainWindowAid);
        public static readonly string BaudRateSelectAid = nameof(BaudRateSelectAid);
        public static readonly string DataBitsSelectAid = nameof(DataBitsSelectAid);
        public static readonly string StopBitsSelectAid = nameof(StopBitsSelectAid);
        public static readonly string ParitySelectAid = nameof(ParitySelectAid);
        public static readonly string HandshakeSelectAid = nameof(HandshakeSelectAid);
        public static readonly string UseFixedInputLengthSelectAid = nameof(UseFixedInputLengthSelectAid);
        public static readonly string FixedInputLengthSelectAid = nameof(FixedInputLengthSelectAid);
        public static readonly string InputTerminatorSelectAid = nameof(InputTerminatorSelectAid);
        public static readonly string OutputTerminatorSelectAid = nameof(OutputTerminatorSelectAid);
        public static readonly string DescriptionTextAid = nameof(DescriptionTextAid);
        public static readonly string ModeSelectAid = nameof(ModeSelectAid);

        private void SerialConfigurationWindow_Closed(object sender, EventArgs e)
        {
            // The as cast gives null when DataContext is null or does not implement IDisposable,
            // so the check below skips disposal in both cases instead of throwing.
            var disposable = DataContext as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }
}
