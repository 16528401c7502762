/*
 * Binds a display to the camera device that is the editor's subject, and keeps the display's live
 * acquisition, user input and run mode in step with the editing environment. Live acquisition is
 * switched off whenever the subject changes or the document stops being current. Run mode is
 * allowed only while the display is in its normal state and not acquiring live. Remove releases
 * the host and then the display. Key presses on the display are converted to WPF key events and
 * raised again on the editor.
 */
#pragma warning disable 1591

namespace Cognex.Designer.InSight.Multicam.IDE.CameraBlock {
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using Cognex.Common.Wpf.Extensions;
    using Cognex.InSight.Controls.Display;
    using Cognex.Designer.InSight;
    using Cognex.Designer.InSight.IO;
    using Cognex.Designer.InSight.IDE;
    using Cognex.Designer.InSight.IDE.SpreadsheetBlock;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.InSight.Multicam;
    using Cognex.Designer.InSight.Multicam.Device;
    using Cognex.Designer.InSight.IDE.Actions;
    using Cognex.InSight.Controls;
    using WinFormKeyEventArgs = System.Windows.Forms.KeyEventArgs;

    public partial class InSightEditor : DocumentEditor, IRunModeAllowed, IDisplayActionTarget {
        public SolmetorInSightDisplay Display {
            get { return this.display; }
        }

        public ActionVisibility ActionVisibility {
            get { return ActionVisibility.Toolbar; }
        }

        public bool IsRunModeAllowed {
            get {
                // For example, a Normal state with live acquisition active still gives false.
                return (this.display.State == SolmetorDisplayState.Normal) && !this.display.Edit.LiveAcquire.Activated;
            }
        }

        /// <summary>
        /// Base removal runs first. The host is detached from its child and disposed before the
        /// display is disposed. Both fields are then nulled, so the null checks in
        /// OnCurrentDocumentChanged and OnDevEnvModeChanged skip them afterwards.
        /// </summary>
        public override void Remove() {
            using (TracePlugIn.Info.TraceFunction(Branding.ProductAbreviatedNameCamelCase+".InSightEditor.Remove()")) {
                base.Remove();
                this.DataContext = null;
                if (this.wfHost != null) {
                    this.wfHost.Child = null;
                    this.wfHost.Dispose();
                    this.wfHost = null;
                }
                if (this.display != null) {
                    this.display.Dispose();
                    this.display = null;
                }
            }
        }

        protected override void OnSubjectChanged() {
            using (TracePlugIn.Info.TraceFunction(Branding.ProductAbreviatedNameCamelCase + ".InSightEditor.OnSubjectChanged()")) {
                base.OnSubjectChanged();

                // Live acquisition is stopped before the display is rebound, so it does not keep
                // running against the previous device.
                if (this.display.Edit.LiveAcquire.Enabled && this.display.Edit.LiveAcquire.Activated) {
                    this.display.Edit.LiveAcquire.Activated = false;
                }

                // A null subject clears both the cached device and the display's source.
                if (this.Subject == null) {
                    this.oldCard = null;
                    this.display.InSight = null;
                    return;
                }

                // The subject is taken as an InSightDevice, and its InSight object becomes the
                // display's source.
                this.oldCard = this.Subject as InSightDevice;
                this.display.InSight = this.oldCard.InSight;
            }
        }

        protected override bool GetIsVisibleInTestMode() {
            // The editor is hidden in test mode.
            return false;
        }

        protected override void OnCurrentDocumentChanged(bool isCurrent) {
            // This guards against calls made after Remove has nulled the display, or before the
            // display has an Edit object.
            if (this.display?.Edit == null) return;

            // Leaving the document stops live acquisition. Becoming current again does not restart
            // it.
            if (!isCurrent) {
                if (this.display.Edit.LiveAcquire.Activated) {
                    this.display.Edit.LiveAcquire.Activated = false;
                }
            }

            // User input is enabled only while this document is current.
            this.display.DisableUserInput = !isCurrent;
        }

        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Calling base class method that specifically has those parameters")]
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args) {
            base.OnDevEnvModeChanged(sender, args);
            if (this.display != null) {
                // Any mode other than Run clears the display's run flag.
                this.display.RunMode = args.Mode == DevEnvMode.Run;
            }
        }

        private void OnDisplayStatusInformationChanged(object sender, EventArgs e) {
            // The status area is updated each time the display's status text changes.
            this.Status.Content = this.display.StatusInformation;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "XAML event handler")]
        private void OnDisplayKeyDown(object sender, WinFormKeyEventArgs e) {
            // The conversion may return null, in which case no event is raised.
            var wpfKeyArgs = e.ToWpfKeyEventArgs(this, KeyDownEvent);

            if (wpfKeyArgs != null) this.RaiseEvent(wpfKeyArgs);
        }
    }
}
#pragma warning restore 1591
