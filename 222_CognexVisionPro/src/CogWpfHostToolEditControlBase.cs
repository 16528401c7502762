/*
 * Hosts a WPF tool editor inside a WinForms ElementHost so that it can serve as a VisionPro tool
 * edit control. The constructor builds the host, sizes itself from the hosted control's desired
 * sizes, and hands the view model the callbacks for run, reset, open, save and minimum save. It
 * then registers a wrapper that forwards multithreading state to the WPF control. Every exchange
 * with the WPF side goes by public property name through reflection helpers, which report failures
 * in a message box instead of throwing. The subject is an ICogTool whose VisionInteropTool is
 * pushed into the hosted control, and Filename tracks the file last opened or saved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Controls;

using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    /// <summary>
    /// WinForms edit control whose whole surface is a single ElementHost child; the tool subject is
    /// kept by the base class and mirrored into the hosted WPF control.
    /// </summary>
    public class CogWpfHostToolEditControlBase : CogEditControlBaseV2
    {
        #region Creation, Disposal, and Set Up

        /// <summary>
        /// Option sets passed to CogToolEditV2Helpers.SaveSubject; VersionSaveOption is OR-ed into
        /// every save, so a minimum save passes only that bit.
        /// </summary>
        private const CogSerializationOptionsConstants FullSaveOptions = (CogSerializationOptionsConstants)1793;
        private const CogSerializationOptionsConstants MinimumSaveOptions = (CogSerializationOptionsConstants)0;
        private const CogSerializationOptionsConstants VersionSaveOption = (CogSerializationOptionsConstants)2048;

        /// <summary>
        /// The order matters: the host must exist before the child is assigned, the child before
        /// its sizes and view model are read, and the delegates before the wrapper is registered.
        /// </summary>
        public CogWpfHostToolEditControlBase(System.Windows.Controls.Control hostedControl) : base(false, false)
        {
            // Creates EditControlHost; the HostedEditControl setter dereferences it, so this call
            // must come first.
            InitializeComponent();

            HostedEditControl = hostedControl ?? throw new ArgumentNullException(nameof(hostedControl));

            int width, height, minWidth, minHeight;
            // Sizes come from the hosted control's DesiredWidth, DesiredHeight, DesiredMinWidth
            // and DesiredMinHeight properties, rounded to whole pixels.
            GetHostedControlSizes(out width, out height, out minWidth, out minHeight);
            this.Width = width;
            this.Height = height;
            this.MinimumSize = new System.Drawing.Size(minWidth, minHeight);

            // Needs HostedEditControl set, because it reads the child's ViewModel property.
            HookDelegates();

            // ICogMultithreadedComponent functionality is derived from the WinForms base class,
            // but we need a custom implementation to access the correct objects within the Wpf control
            RegisterComponent(new WpfControlWrapper(HostedEditControl), true, false);
        }

        /// <summary>
        /// Child element for the element host
        /// </summary>
        protected System.Windows.Controls.Control HostedEditControl
        {
            // Yields null when the host is not yet created or its child is not a WPF Control; the
            // setter has no such guard.
            get { return this.EditControlHost?.Child as System.Windows.Controls.Control; }
            private set { this.EditControlHost.Child = value; }
        }

        #endregion

        #region ICogEditControl Implementation

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Filename
        {
            // Starts as an empty string and never holds null unless a dialog hands one back;
            // SaveTool treats an empty or whitespace-only value as "no file yet".
            get => this.FileName_;
            private set
            {
                // FilenameChanged fires only on a real change, so assigning the same path twice
                // raises one event.
                if (value != this.FileName_)
                {
                    this.FileName_ = value;
                    OnFilenameChanged(EventArgs.Empty);
                }
            }
        }
        private string FileName_ = string.Empty;

        public event EventHandler FilenameChanged;

        protected virtual void OnFilenameChanged(EventArgs e)
        {
            this.FilenameChanged?.Invoke(this, e);
        }

        #endregion

        #region Local Methods

        protected ICogTool Tool => (ICogTool)this.GetSubject();

        /// <summary>
        /// A subject replaced by reset, by loading from a file or by user code no longer matches
        /// the remembered file, so the path is cleared before the base class handles the change.
        /// </summary>
        protected override void OnSubjectChanging(EventArgs args)
        {
            if (args is CogSubjectChangeEventArgs changeArgs)
            {
                if ((changeArgs.Cause == CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.Reset)
                    || (changeArgs.Cause == CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.Persistence)
                    || (changeArgs.Cause == CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.UserDefined))
                {
                    this.Filename = string.Empty;
                }
            }

            base.OnSubjectChanging(args);
        }

        protected override void InitializeFromSubject()
        {
            // A null tool sends null to the hosted control's Subject, which detaches the editor
            // instead of leaving the previous tool's interop object in place.
            var visionInteropTool = (this.Tool is null) ? null : GetPublicProperty(this.Tool, "VisionInteropTool");
            SetPublicProperty(this.HostedEditControl, "Subject", visionInteropTool);
        }

        /// <summary>
        /// Gets sizes, and supplies default values
        /// </summary>
        /// <param name="width">Desired width of the host control</param>
        /// <param name="height">Desired height of the host control</param>
        /// <param name="minWidth">Desired minimum width of the host control</param>
        /// <param name="minHeight">Desired minimum height of the host control</param>
        private void GetHostedControlSizes(out int width, out int height, out int minWidth, out int minHeight)
        {
            // The outputs are zeroed first because C# requires every out parameter to be assigned
            // before the method returns.
            width = 0;
            height = 0;
            minWidth = 0;
            minHeight = 0;

            double rawWidth = (double)GetPublicProperty(HostedEditControl, "DesiredWidth");
            // Adding 0.5 and truncating rounds to the nearest pixel for non-negative sizes: 300.4
            // gives 300, and 300.5 gives 301.
            width = (int)(rawWidth + 0.5);
            double rawHeight = (double)GetPublicProperty(HostedEditControl, "DesiredHeight");
            height = (int)(rawHeight + 0.5);
            double rawMinWidth = (double)GetPublicProperty(HostedEditControl, "DesiredMinWidth");
            minWidth = (int)(rawMinWidth + 0.5);
            double rawMinHeight = (double)GetPublicProperty(HostedEditControl, "DesiredMinHeight");
            minHeight = (int)(rawMinHeight + 0.5);
        }

        private void HookDelegates()
        {
            // A hosted control without a view model gets no callbacks, and its buttons then cannot
            // reach this control.
            var viewModel = GetPublicProperty(this.HostedEditControl, "ViewModel");
            if (viewModel == null)
            {
                return;
            }

            // Each view-model action is bound to a private method here, so the WPF commands drive
            // the tool and the file handling without knowing about WinForms.
            SetPublicProperty(viewModel, "RunDelegate", new Action(this.RunTool));
            SetPublicProperty(viewModel, "ResetDelegate", new Action(this.ResetTool));
            SetPublicProperty(viewModel, "OpenDelegate", new Action(this.OpenTool));
            SetPublicProperty(viewModel, "SaveDelegate", new Action(this.SaveTool));
            SetPublicProperty(viewModel, "SaveAsDelegate", new Action(this.SaveToolAs));
            SetPublicProperty(viewModel, "SaveMinimumToolDelegate", new Action(this.SaveMinimumTool));
            SetPublicProperty(viewModel, "SaveMinimumToolAsDelegate", new Action(this.SaveMinimumToolAs));
        }

        private void RunTool()
        {
            if (this.Tool != null)
            {
                // Runs on the calling thread, then forces a full garbage collection; nothing
                // happens when there is no subject.
                this.Tool.Run();
                GC.Collect(); // DNC-35319 - garbage collection performance
            }
        }

        private void ResetTool()
        {
            // Builds a fresh default instance of the current tool's concrete type; if the result
            // is not an ICogTool, the existing subject is kept.
            if (CogToolEditV2Helpers.CreateNewSubject(this.Tool.GetType()) is ICogTool newTool)
            {
                ReplaceToolInternal(newTool, CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.Reset);
            }
        }

        private void OpenTool()
        {
            // Passed by reference so Browse can report a chosen format, but the value is not read
            // afterwards and loading always uses the tool's own type.
            Type serializationType = typeof(BinaryFormatter);
            OpenFileDialog dialog = new OpenFileDialog();
            string filename = this.Filename;
            if (CogToolEditV2Helpers.Browse(dialog, ref filename, ref serializationType))
            {
                // A cancelled dialog or a path to a missing file leaves both Filename and the
                // subject untouched.
                if (File.Exists(filename))
                {
                    this.Filename = filename;
                    // Filename is updated before the load, so it changes even when the loaded
                    // object is not an ICogTool and no replacement happens.
                    if (CogToolEditV2Helpers.LoadNewSubject(filename, this.Tool.GetType()) is ICogTool newTool)
                    {
                        ReplaceToolInternal(newTool, CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.Persistence);
                    }
                }
            }
        }

        private void SaveTool()
        {
            // Without a remembered path the save turns into Save As, which prompts for one;
            // otherwise the remembered file is overwritten with the full option set.
            if (string.IsNullOrWhiteSpace(this.Filename))
            {
                SaveToolAs();
            }
            else
            {
                SaveToolInternal(FullSaveOptions);
            }
        }

        private void SaveToolAs()
        {
            Type serializationType = typeof(BinaryFormatter);
            SaveFileDialog dialog = new SaveFileDialog();
            string filename = this.Filename;
            // Only a confirmed dialog updates Filename and writes the file; a cancel changes
            // nothing.
            if (CogToolEditV2Helpers.Browse(dialog, ref filename, ref serializationType))
            {
                this.Filename = filename;
                SaveToolInternal(FullSaveOptions);
            }
        }

        private void SaveMinimumTool()
        {
            // Same flow as SaveTool, but it writes with MinimumSaveOptions, so only the version
            // bit is passed.
            if (string.IsNullOrWhiteSpace(this.Filename))
            {
                SaveMinimumToolAs();
            }
            else
            {
                SaveToolInternal(MinimumSaveOptions);
            }
        }

        private void SaveMinimumToolAs()
        {
            Type serializationType = typeof(BinaryFormatter);
            SaveFileDialog dialog = new SaveFileDialog();
            string filename = this.Filename;
            // Mirrors SaveToolAs apart from the option set handed to SaveToolInternal.
            if (CogToolEditV2Helpers.Browse(dialog, ref filename, ref serializationType))
            {
                this.Filename = filename;
                SaveToolInternal(MinimumSaveOptions);
            }
        }

        private void ReplaceToolInternal(ICogTool newTool, CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants cause)
        {
            // The replacement keeps the old tool's name, so a reset or a file load does not rename
            // the tool in its container.
            newTool.Name = this.Tool.Name;
            // The cause is passed so that OnSubjectChanging can tell a reset or a load apart from
            // other subject changes.
            this.SetSubject(newTool, cause, raiseChangedEvent: true);
        }

        private void SaveToolInternal(CogSerializationOptionsConstants options)
        {
            try
            {
                // Save errors are shown to the user with the exception type and message and are
                // not rethrown, so the callers in the view model see no failure.
                CogToolEditV2Helpers.SaveSubject(this.Tool, this.Filename, typeof(BinaryFormatter), options | VersionSaveOption);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetType().FullName + ": " + ex.Message);
            }
        }

        private static object GetPublicProperty(object obj, string propertyName)
        {
            try
            {
                // Late-bound lookup of a public instance property; a missing property or a getter
                // that throws lands in the catch.
                return obj.GetType().InvokeMember(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, obj, null);
            }
            catch (Exception ex)
            {
                string innerMessage = GetInnerExceptionMessage(ex);
                // The property name goes into the message box caption, for example "Unable to get
                // the ViewModel property.", and callers receive null.
                MessageBox.Show(ex.GetType().FullName + ": " + innerMessage, $"Unable to get the {propertyName} property.");
                return null;
            }
        }

        private static void SetPublicProperty(object obj, string propertyName, object value)
        {
            try
            {
                // The value is wrapped in a one-element argument array as InvokeMember expects;
                // failures are shown and then swallowed.
                obj.GetType().InvokeMember(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty, null, obj, new[] { value });
            }
            catch (Exception ex)
            {
                string innerMessage = GetInnerExceptionMessage(ex);
                MessageBox.Show(ex.GetType().FullName + ": " + innerMessage, $"Unable to set the {propertyName} property.");
            }
        }

        private static string GetInnerExceptionMessage(Exception ex)
        {
            // Exceptions thrown inside a reflected accessor arrive wrapped, so the inner message
            // is appended, giving "outer message inner message"; when there is no inner message,
            // only the outer one is returned.
            return string.IsNullOrWhiteSpace(ex?.InnerException?.Message)
                ? ex.Message
                : ex.Message + " " + ex.InnerException.Message;
        }

        #endregion

        #region BasicEditControl Implementation (copied from BasicEditControl.cs)

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it was created; the base class then disposes the
            // host and the rest of the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Docks the host to fill the whole control and leaves its child empty until the
        /// constructor assigns the WPF editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.EditControlHost = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // EditControlHost
            // 
            this.EditControlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EditControlHost.Location = new System.Drawing.Point(0, 0);
            this.EditControlHost.Name = "EditControlHost";
            this.EditControlHost.TabIndex = 0;
            this.EditControlHost.Child = null;
            // 
            // CogWpfHostToolEditControlBase
            // 
            this.Controls.Add(this.EditControlHost);
            this.Name = "CogWpfHostToolEditControlBase";
            this.ResumeLayout(false);
        }

        #endregion
        private IContainer components;
        /// <summary>
        /// Owns the WPF child; HostedEditControl reads and writes through this field rather than
        /// keeping its own reference.
        /// </summary>
        private ElementHost EditControlHost;

        /// <summary>
        /// Wrapper to make certain Wpf control properties accessible in the WinForms environment
        /// </summary>
        private class WpfControlWrapper : ICogEditControl, ICogMultithreadedComponent
        {
            /// <summary>
            /// Keeps a direct reference to the WPF control, so the wrapper works without going
            /// through the host.
            /// </summary>
            public WpfControlWrapper(System.Windows.Controls.Control hostedEditControl)
            {
                this.HostedEditControl_ = hostedEditControl;
            }

            /// <summary>Returns true if the edit control is in use. </summary>
            public bool SubjectInUse
            {
                get
                {
                    // Read and written live on the WPF control on every access; nothing is cached
                    // in the wrapper.
                    return (bool)GetPublicProperty(HostedEditControl_, "SubjectInUse");
                }

                set
                {
                    SetPublicProperty(HostedEditControl_, "SubjectInUse", value);
                }
            }

            /// <summary>Enables/disables hover help tips for the edit control. </summary>
            public bool ShowToolTips
            {
                // Tooltip and electric-indicator state live on the view model, which is looked up
                // again on each access.
                get { return (bool)GetPublicProperty(ViewModel, "ShowToolTips"); }
                set { SetPublicProperty(ViewModel, "ShowToolTips", value); }
            }

            /// <summary>Enables/disables electrical value indicators for the edit control. </summary>
            public bool ShowElectricIndicators
            {
                get { return (bool)GetPublicProperty(ViewModel, "IsElectricModeEnabled"); }
                set { SetPublicProperty(ViewModel, "IsElectricModeEnabled", value); }
            }

            /// <summary>A method that requires a UI thread to be invoked for the edit control.  </summary>
            public System.Windows.Forms.MethodInvoker ElectricDelegate
            {
                // Neither a delegate nor an in-use flag is held for the WPF editor, so these
                // return null and ignore assignments.
                get { return null; }
                set {}
            }

            /// <summary>The edit control's delegate queuing state.</summary>
            public bool EnableDelegateQueuing
            {
                // The queuing flag and both queues belong to the WPF control, so the
                // multithreading logic in the base class works on the hosted control's state.
                get { return (bool)GetPublicProperty(HostedEditControl_, "EnableDelegateQueuing"); }
                set { SetPublicProperty(HostedEditControl_, "EnableDelegateQueuing", value); }
            }

            /// <summary>
            /// Queue of method requests invocable only outside of all event loops.
            /// In normal situations, only Queue operations are required
            /// </summary>
            public System.Collections.Queue DelegateQueue
            {
                get { return (System.Collections.Queue)GetPublicProperty(HostedEditControl_, "DelegateQueue"); }
                set { SetPublicProperty(HostedEditControl_, "DelegateQueue", value); }
            }

            /// <summary>
            /// Queue of method requests invocable in safe event loops (event loops during which a
            /// subject change would be safe).
            /// </summary>
            public System.Collections.Queue LoopSafeDelegateQueue
            {
                get { return (System.Collections.Queue)GetPublicProperty(HostedEditControl_, "LoopSafeDelegateQueue"); }
                set { SetPublicProperty(HostedEditControl_, "LoopSafeDelegateQueue", value); }
            }

            /// <summary>
            /// Provides a reference to the cog in use flag through the cog wrapper instance
            /// </summary>
            public CogInUseFlag SafeFlag
            {
                // Returns null and discards any assigned flag, in the same way as
                // ElectricDelegate.
                get { return null; }
                set { }
            }

            /// <summary> A place to keep a reference to the Wpf control. </summary>
            private System.Windows.Controls.Control HostedEditControl_;

            /// <summary> Helper to return the child control's view model </summary>
            private object ViewModel
            {
                // Resolved by reflection each time, so a view model replaced on the WPF control is
                // picked up on the next property access.
                get { return GetPublicProperty(HostedEditControl_, "ViewModel"); }
            }
        }
        #endregion


    }
}
