/*
 * Installs a shell-specific window strategy on WindowService when the code runs inside the shell,
 * then handles message boxes and window ownership for it. ShowMessageBox uses a WPF message box
 * owned by the window holding the origin element. If no such window is found, it maps the WPF
 * button and icon values by name to their WinForms counterparts, shows a WinForms message box
 * parented to the shell's main window handle, and maps the result back the same way. ConvertEnum
 * does every one of these name-based mappings, each with its own fallback.
 */
namespace Cognex.Designer.Spreadsheet.ViDi.IDE {
    using System;
    using System.Collections.Concurrent;
    using System.ComponentModel;
    using System.Composition;
    using System.Dynamic;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Windows;
    using System.Windows.Interop;
    using Cognex.Common.Wpf;
    using ViDi2.UI;


    public class ShellWindowService : WindowService.IWindowManagementStrategy {

        /// <summary>
        /// Outside the shell nothing is registered, so WindowService keeps whatever strategy it
        /// already had.
        /// </summary>
        public static void Initialize() {
            if (global::Cognex.Common.Wpf.DialogHelper.IsInsideShell) {
                WindowService.SetStrategy(new ShellWindowService());
            }
        }

        MessageBoxResult WindowService.IWindowManagementStrategy.ShowMessageBox(DependencyObject originElement, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon) {
            Window owner = null;
            System.Windows.Forms.MessageBoxButtons buttons;
            if ((originElement != null)) {
                owner = global::System.Windows.Window.GetWindow(originElement);
            }
            // Owner stays null both when no origin element is given and when the element is not
            // hosted in any Window; both cases take the WinForms path below.
            if ((owner != default)) {
                return MessageBox.Show(owner, messageBoxText, caption, button, icon);
            }
            // The mapping goes by enum name, so MessageBoxButton.YesNo becomes
            // MessageBoxButtons.YesNo; a name with no WinForms match falls back to OK.
            buttons = ConvertEnum<MessageBoxButton, System.Windows.Forms.MessageBoxButtons>(button, System.Windows.Forms.MessageBoxButtons.OK);
            System.Windows.Forms.MessageBoxIcon messageBoxIcon = ConvertEnum<MessageBoxImage, System.Windows.Forms.MessageBoxIcon>(icon, System.Windows.Forms.MessageBoxIcon.None);
            // The WinForms DialogResult is mapped back by name, and any result name that
            // MessageBoxResult lacks becomes None.
            return ConvertEnum<System.Windows.Forms.DialogResult, MessageBoxResult>(System.Windows.Forms.MessageBox.Show(System.Windows.Forms.NativeWindow.FromHandle(global::Cognex.Common.Wpf.DialogHelper.MainWindowHandle), messageBoxText, caption, buttons, messageBoxIcon), MessageBoxResult.None);
        }

        void WindowService.IWindowManagementStrategy.SetOwnerToApplication(Window window) {
            global::Cognex.Common.Wpf.DialogHelper.SetOwner(window);
        }

        /// <summary>
        /// Formats the source value as its name and parses that name case-insensitively into the
        /// target enum. A value with no defined name formats as its number, which TryParse also
        /// accepts, so such a value passes through as the same number and does not reach the
        /// fallback.
        /// </summary>
        private static TTarget ConvertEnum<TSource, TTarget>(TSource value, TTarget fallback)
            where TSource : struct where TTarget : struct {
            TTarget c;
            if (System.Enum.TryParse<TTarget>(value.ToString(), true, out c)) {
                return c;
            }
            return fallback;
        }
    }
}
