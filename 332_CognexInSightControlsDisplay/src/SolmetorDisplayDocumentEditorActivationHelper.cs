using System;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Cognex.Common.Wpf.Extensions;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using Cognex.Reflection;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// THIS CLASS IS A WORK IN PROGRESS, USE AT YOUR OWN RISK!
    /// </summary>
    /// <remarks>
    /// This is intended to address ESS-1238.
    ///
    /// The camera image when hosted by an 
    /// <see cref="Cognex.InSight.Controls.Presentation.SolmetorInSightDisplay"/>
    /// inside a WPF host process.  If we add mouse activation handling, to allow
    /// window activation when left clicked (if not already active) the 
    /// <see cref="DocumentEditor"/> does not activate appropriately.
    ///
    /// It is believed that when clicking on something inside a 
    /// <see cref="WindowsFormsHost"/> componet, the Windows Forms portion does not
    /// properly handle the mouse activation and thus the WPF portion (the Document Editor)
    /// doesn't activate.
    /// 
    /// Adding support for mouse activation to the SolmetorInSightDisplay, while also hosting
    /// in the shell (thus being activatable), apparently causes the mouse activation
    /// event to be received twice.  On the second event it accurately knows that the
    /// shell window is already active and thus it will never cause the Document Editor
    /// to activate.
    /// </remarks>
    internal static class SolmetorDisplayDocumentEditorActivationHelper
    {
        /// <summary>
        /// Full type name of the Windows Forms Integration adapter, matched by string because the
        /// type is not public; used both to recognise the root control and to look the type up by
        /// reflection.
        /// </summary>
        private const string WinFormsAdapterTypeName = "System.Windows.Forms.Integration.WinFormsAdapter";

        /// <summary>
        /// Handles the mouse activation event under circumstances where window listening to the event
        /// does not properly forward the event to its parent.
        /// </summary>
        /// <param name="display">The activatable display object.</param>
        /// <param name="m">The window message of the event we are processing.</param>
        public static void TryHandleMouseActivate(SolmetorInSightDisplay display, ref Message m)
        {
            // Only when the activation message's WParam differs from the main window handle does
            // this method stop here; otherwise it goes on to activate the editor itself.
            if (IsRunningInTheShell(m))
            {
                // Do not handle the event when in the shell, the shell will naturally call the activate
                // properly.  Otherwise we will be activating twice and not in the right order.
                return;
            }

            // Null when the display's root control is not the adapter or the private host field
            // cannot be read, so every step after this is null-conditional and does nothing in a
            // plain Windows Forms host.
            var wpfHost = FindWpfHost(display); 
            var documentEditor = wpfHost?.FindAncestor<DocumentEditor>();

            // Causes the ImageDisplay document editor to become active (and thus have focus)
            documentEditor?.Activate();
        }

        /// <summary>
        /// Determines if we are currently running inside the Designer shell process upon receiption of
        /// the specified message.
        /// </summary>
        /// <param name="m">The message received, regarding an event.</param>
        /// <returns>True if we are running in the shell process, and false otherwise.</returns>
        private static bool IsRunningInTheShell(Message m)
        {
            // Returns true when WParam is not the main window handle, and false when it equals it.
            return m.WParam != WindowUtils.MainWindowHandle;
        }

        /// <summary>
        /// Walks Parent up to the top-level control and returns it only if it is the adapter,
        /// otherwise null; the loop body is empty because the walk is all in the loop header.
        /// </summary>
        private static Control FindWinFormsAdapterControl(Control control)
        {
            for (; control.Parent != null; control = control.Parent)
            { }
            var winFormsAdapterType = control.GetType();

            if (winFormsAdapterType.FullName != WinFormsAdapterTypeName)
            {
                return null;
            }

            return control;
        }
        
        /// <summary>
        /// Reads the adapter's private host field by reflection to reach the WindowsFormsHost that
        /// wraps this display.
        /// </summary>
        private static WindowsFormsHost FindWpfHost(SolmetorInSightDisplay display)
        {
            var winFormsAdapterControl = FindWinFormsAdapterControl(display);

            if (winFormsAdapterControl == null)
            {
                return null;
            }

            // The cast assumes the private field holds a WindowsFormsHost; a field of another type
            // would throw here.
            var currentDocumentEditor = (WindowsFormsHost)GetPrivateHostField(winFormsAdapterControl)?.GetValue(winFormsAdapterControl);

            return currentDocumentEditor;
        }

        /// <summary>
        /// Cached once per process; stays null if the lookup fails, so the lookup is retried on
        /// every later call.
        /// </summary>
        private static FieldInfo _winformAdapterPrivateHostField;

        private static FieldInfo GetPrivateHostField(Control control)
        {
            if (_winformAdapterPrivateHostField == null)
            {
                // Resolved from the control's own assembly so the lookup matches whichever Windows
                // Forms Integration assembly is loaded.
                var winformsAssembly = control.GetType().Assembly;

                var winformAdapterType = winformsAssembly.GetType(WinFormsAdapterTypeName);

                if (winformAdapterType == null)
                {
                    return null;
                }

                var reflector = Reflector.ForType(winformAdapterType);
                // The result is ignored; when no field of that name exists the cache is left null
                // and this method returns null.
                reflector.TryGetFieldInfo("_host", out _winformAdapterPrivateHostField);
            }

            return _winformAdapterPrivateHostField;
        }
    }
}
