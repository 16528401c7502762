using System.Windows;

namespace Cognex.Explorer.Common
{
    /// <summary>
    /// Defines an operation to be executed out-of-process and displayed in a WPF Dialog window.
    /// </summary>
    public interface IXProcDialogAction : ITargetAction
    {
        /// <summary>
        /// The type of dialog to display. ModelessDialog allows the user to access other parts of Vision Studio without
        /// closing this dialog window. ModalDialog moves focus and disables access to other parts of the parent
        /// Vision Studio window until the dialog is closed.
        /// </summary>
        DialogType DialogType { get; }

        /// <summary>
        /// An implementation of IEntryPoint
        /// </summary>
        string EntryPoint { get;   }

        /// <summary>
        /// True if this action should be launched in a 32 bit process.
        /// </summary>
        bool Is32Bit { get;  }

        /// <summary>
        /// The displayed dialog window width in RTP(real-time per one) Pixels (96 DPI) The Dialog will be scaled appropriately for the monitor display based on its assigned DPI. This does not override, but does replace the default (in WMEXRUCManaged.cfg) as explained in the user guide.
        /// </summary>
        int WindowWidth { get;  }
        /// <summary>
        /// The displayed dialog window height in RTP Pixels (96 DPI) The Dialog will be scaled appropriately for the monitor display based on its assigned DPI. This does not override, but does replace the default (in WMEXRUCManaged.cfg) as explained in the user guide.
        /// </summary>
        int WindowHeight { get; }

        /// <summary>
        /// The resizing mode to apply to this dialog window. NoResize prevents resizing at runtime.The window cannot be resized manually nor minimized or maximized.
        /// CanResize allows resizing of the window by the user, but does not provide minimize or maximize buttons on the window.
        /// CanMinimize allows resizing and provides a minimize button.
        /// </summary>
        ResizeMode ResizeMode { get; }
    }
}
