namespace Cognex.VisionProUI.Controls.Internal.Controls
{
    using System.Windows;
    using System.Windows.Interop;

    /// <summary>
    /// The helpers function to set the window owner relevant with WindowInteropHelper class.
    /// </summary>
    public static class WindowOwnerUtils
    {
        /// <summary>
        /// Sets the owner of one window. WindowInteropHelper. Although this function is recommended by MS to set the window
        /// owner, the Owner has not been set if the dialog is displayed by WindowsFormsHost class,
        /// in this case the window ownership relationship may be wrong.
        /// </summary>
        /// <param name="dialog">The dialog.</param>
        /// <param name="window">The window.</param>
        /// <param name="visual">The visual.</param>
        public static void SetWindowOwner(Window dialog, Window window, System.Windows.Media.Visual visual)
        {
            // A WPF window becomes the owner only while it is active. Without a window, the dialog
            // is owned through the handle of the Windows Forms form that hosts the visual. It
            // stays unowned if no such form is found.
            if (window != null)
            {
                if (window.IsActive)
                {
                    dialog.Owner = window;
                }
            }
            else
            {
                WindowInteropHelper helper = new(dialog);
                System.Windows.Forms.Form parentForm = FindForm(visual);

                if (parentForm != null)
                {
                    helper.Owner = parentForm.Handle;
                }
            }
        }

        /// <summary>
        /// Returns null when the visual is not yet in an HwndSource, or when its window is not
        /// inside an ElementHost.
        /// </summary>
        public static System.Windows.Forms.Form FindForm(System.Windows.Media.Visual element)
        {
            if (PresentationSource.FromVisual(element) is not HwndSource source)
                return null;
            return ((System.Windows.Forms.Control.FromChildHandle(source.Handle) as System.Windows.Forms.Integration.ElementHost)?.FindForm());
        }
    }
}
