/*
 * Hosts a WinForms tool-block edit control inside a WPF document editor and wires the toolbar
 * buttons around it. Each time the document subject changes, the subject is cast to a
 * VisionProToolBlock wrapper whose current tool block becomes the edit control's subject; the
 * wrapper's JobChanged event re-points the control later. Button handlers share that wrapper: most
 * first refresh IsPasswordProtected from the current block and stop when it is protected, then
 * open dialogs, import or export .vpp files, run the block in-process, or find the enclosing Task
 * and run it through a sequence runner. OnClose unhooks the buttons, drops the wrapper
 * subscription and disposes the hosted controls.
 */
using System; 
using System.Windows; 
using System.Windows.Controls; 
using System.Windows.Controls.Primitives; 
using Cognex.Designer.IDE.Documents; 
using Microsoft.Win32; 
using Cognex.VisionPro; 
using Cognex.VisionPro.ToolBlock; 
using Cognex.VisionPro.Implementation.Internal; 
using Cognex.Designer.Editor.Modes; 
using Cognex.Designer.Sequences; 
using Cognex.Diagnostics.Logging; 
using Cognex.Designer.Core; 
using Cognex.Designer.Sequences.IDE.Internal.Debugging; 
using Cognex.Designer.UI.Utils; 
using Cognex.Designer.Sequences.Internal; 
using Cognex.Designer.Core.Internal; 
using Cognex.Designer.IDE.Internal; 
using Cognex.Designer.VisionPro.IDE.Internal.Icons; 
using System.Windows.Media; 
using Cognex.Designer.VisionPro.Internal.ToolBlock; 
using Cognex.Designer.VisionPro.Internal; 
using IdeResources = Cognex.Designer.VisionPro.IDE.Properties.Resources;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents 
{
    [DisplayName("ToolBlockEditor")]
    internal partial class ToolBlockEditor : DocumentEditor
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(ToolBlockEditor));

        /// <summary>
        /// Used only by the Run Task button to build a runner for the enclosing Task.
        /// </summary>
        private readonly ISequenceRunnerFactory sequenceRunnerFactory;

        /// <summary>
        /// Fetched from the shared manager in the constructor; Run Task checks its Enabled flag
        /// before tracking.
        /// </summary>
        private readonly ITelemetryService telemetryService;

        /// <summary>
        /// Shows the tag manager and unprotect dialogs centered on the IDE.
        /// </summary>
        private readonly IWindowManager windowManager;

        /// <summary>
        /// Stops HookEvents from adding the button handlers twice; it is set once and not reset by
        /// UnhookEvents.
        /// </summary>
        private bool eventsHooked;

        private bool isPasswordProtected;

        /// <summary>
        /// Null once OnClose has run, which OnClose and OnSubjectChanged use as the closed marker.
        /// </summary>
        private CogToolBlockEditV2 toolBlockEdit;

        /// <summary>
        /// Backing field for ToolBlock; assign through the property so the JobChanged subscription
        /// moves with it.
        /// </summary>
        private VisionProToolBlock toolBlock;

        public ToolBlockEditor(IDevEnvModeProvider modeProvider, IWindowManager windowManager, ISequenceRunnerFactory sequenceRunnerFactory) : base(modeProvider)
        {
            this.telemetryService = TelemetryServiceManager.GetInstance();
            this.windowManager = windowManager;
            this.sequenceRunnerFactory = sequenceRunnerFactory;
            this.InitializeComponent();
            // The edit control is created before HookEvents and before any subject arrives, so
            // OnSubjectChanged always finds it until close.
            this.toolBlockEdit = new CogToolBlockEditV2();
            this.toolBlockEdit.EnableDelegateQueuing = true;
            // Hides the edit control's child at index 2 of its Controls collection.
            this.toolBlockEdit.Controls[2].Visible = false;
            this.WfHost.Child = this.toolBlockEdit;
            this.HookEvents();
            base.IncludeParentPath = true;
            base.IconSource = (ImageSource)AssemblyResourceLoader.GetImage("Icons/ToolBlock.png", 0);
        }

        public bool IsPasswordProtected
        {
            get
            {
                return this.isPasswordProtected;
            }
            set
            {
                // Notification is raised on every set, even when the value is unchanged; handlers
                // refresh this from the current block before acting.
                this.isPasswordProtected = value;
                this.RaisePropertyChanged("IsPasswordProtected");
            }
        }

        private VisionProToolBlock ToolBlock
        {
            get
            {
                return this.toolBlock;
            }
            // Unsubscribes from the old wrapper before subscribing to the new one, so only the
            // wrapper being edited can update the edit control and a dropped wrapper does not keep
            // this editor alive through its event.
            set
            {
                if (this.toolBlock != null)
                {
                    this.toolBlock.JobChanged -= this.ToolBlockJobChanged;
                }
                this.toolBlock = value;
                if (this.toolBlock != null)
                {
                    this.toolBlock.JobChanged += this.ToolBlockJobChanged;
                }
            }
        }

        protected override void OnClose()
        {
            // Unhooking first means no button can fire into a half-disposed editor.
            this.UnhookEvents();
            // A second close finds toolBlockEdit already null and only runs the base close.
            if (this.toolBlockEdit == null)
            {
                base.OnClose();
                return;
            }
            // Clearing the wrapper detaches ToolBlockJobChanged, which would otherwise touch the
            // edit control after it is disposed.
            this.ToolBlock = null;
            this.toolBlockEdit.Subject = null;
            this.toolBlockEdit.Dispose();
            this.toolBlockEdit = null;
            System.Windows.Forms.Control child = this.WfHost.Child;
            if (child != null)
            {
                child.Dispose();
            }
            this.WfHost.Child = null;
            this.WfHost.Dispose();
            this.WfHost = null;
            base.OnClose();
        }

        protected override void OnSubjectChanged()
        {
            // After close the edit control is null, so subject changes are ignored.
            base.OnSubjectChanged();
            if (this.toolBlockEdit != null)
            {
                if (base.Subject != null)
                {
                    // A subject that is not a VisionProToolBlock throws InvalidCastException here.
                    this.ToolBlock = (VisionProToolBlock)base.Subject;
                    // The edit control is given the wrapper's current CogToolBlock, not the
                    // wrapper itself.
                    this.toolBlockEdit.Subject = this.ToolBlock.CurrentToolBlock;
                    return;
                }
                this.ToolBlock = null;
                this.toolBlockEdit.Subject = null;
            }
        }

        private void EditScriptClicked(object sender, RoutedEventArgs e)
        {
            this.IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.ToolBlock.CurrentToolBlock);
            if (this.IsPasswordProtected)
            {
                return;
            }
            // With a script present the editor opens directly; without one a popup under the
            // button offers the simple or advanced script choice.
            if (((CogUserTool)this.ToolBlock.CurrentToolBlock).Script != null)
            {
                this.ScriptMenu.Visibility = Visibility.Hidden;
                ((CogUserTool)this.ToolBlock.CurrentToolBlock).EditExistingScript();
                return;
            }
            this.ScriptMenu.Visibility = Visibility.Visible;
            this.ScriptMenu.PlacementTarget = this.BtnEditScript;
            this.ScriptMenu.Placement = PlacementMode.Bottom;
            this.ScriptMenu.IsOpen = true;
        }

        private void EditTagsClicked(object sender, RoutedEventArgs e)
        {
            this.IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.ToolBlock.CurrentToolBlock);
            if (this.IsPasswordProtected)
            {
                return;
            }
            VisionProTagManager visionProTagManager = new VisionProTagManager();
            visionProTagManager.Subject = this.ToolBlock;
            // The subject is cleared after the dialog call returns so the tag manager no longer
            // refers to this tool block.
            this.windowManager.ShowCenteredDialog(visionProTagManager);
            visionProTagManager.Subject = null;
        }

        private void ExportClicked(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Vision Pro Toolblock | *.vpp";
            try
            {
                // ShowDialog returns a nullable bool; GetValueOrDefault turns null into false, so
                // only an explicit OK exports.
                bool? flag = saveFileDialog.ShowDialog();
                if (flag.GetValueOrDefault())
                {
                    this.ToolBlock.ExportVpp(saveFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                // Failures from the dialog or ExportVpp are reported in a message box rather than
                // propagated.
                MessageBox.Show(string.Format(IdeResources.ErrorExportingToolblock0, ex.Message));
            }
        }

        private void ImportClicked(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Vision Pro Toolblock | *.vpp";
            openFileDialog.Multiselect = false;
            try
            {
                bool? flag = openFileDialog.ShowDialog();
                if (!flag.GetValueOrDefault())
                {
                    return;
                }
                // Anything in the file that is not a CogToolBlock becomes null through the as
                // cast.
                CogToolBlock cogToolBlock = CogSerializer.LoadObjectFromFile(openFileDialog.FileName) as CogToolBlock;
                if (cogToolBlock == null)
                {
                    // Thrown inside the try, so the user sees it through the import error message
                    // box below.
                    throw new NotSupportedException("The selected file does not contain a tool block.");
                }
                if (cogToolBlock.GarbageCollectionEnabled)
                {
                    // Cancel aborts the import, Yes turns garbage collection off before loading,
                    // and No loads the block unchanged.
                    MessageBoxResult messageBoxResult = MessageBoxHelper.ShowQuestion(IdeResources.TheToolBlockHasGarbageCollectionEnabledItIs, IdeResources.ApplyRecommendedChanges, MessageBoxButton.YesNoCancel);
                    if (messageBoxResult == MessageBoxResult.Cancel)
                    {
                        return;
                    }
                    if (messageBoxResult == MessageBoxResult.Yes)
                    {
                        cogToolBlock.GarbageCollectionEnabled = false;
                    }
                }
                // Load replaces the wrapper's contents; any JobChanged it raises re-points the
                // edit control through ToolBlockJobChanged.
                this.ToolBlock.Load(cogToolBlock);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(IdeResources.ErrorImportingToolblock0, ex.Message));
            }
        }

        private void PasswordClicked(object sender, RoutedEventArgs e)
        {
            this.IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.ToolBlock.CurrentToolBlock);
            if (this.IsPasswordProtected)
            {
                // A protected block opens the unprotect window; an unprotected one opens the
                // WinForms protect form to set a password.
                UnprotectWindow unprotectWindow = new UnprotectWindow();
                unprotectWindow.ToolBlock = this.ToolBlock.CurrentToolBlock;
                this.windowManager.ShowCenteredDialog(unprotectWindow);
            }
            else
            {
                CogGuiProtectForm cogGuiProtectForm = new CogGuiProtectForm();
                cogGuiProtectForm.SetSubject(this.ToolBlock.CurrentToolBlock);
                cogGuiProtectForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                cogGuiProtectForm.ShowDialog();
                // The WinForms form is disposed after its modal ShowDialog returns.
                cogGuiProtectForm.Dispose();
            }
        }

        /// <summary>
        /// Runs the block directly in this process, without a sequence runner or telemetry.
        /// </summary>
        private void RunClicked(object sender, RoutedEventArgs e)
        {
            ((Block)this.ToolBlock).Execute();
        }

        /// <summary>
        /// Async void event handler: exceptions from runner.Run are caught and logged here, because
        /// nothing awaits this method.
        /// </summary>
        private async void RunTaskClicked(object sender, RoutedEventArgs e)
        {
            if (this.telemetryService.Enabled)
            {
                this.telemetryService.Track("run_sequence_from_toolblock", null, null);
            }
            // The walk starts at the block's parent. For a block whose parent component is not a
            // Task but whose handle's parent resolves to a Task, the second pass finds the Task
            // and runs it.
            Cognex.Designer.Core.IApplicationComponent iapplicationComponent = (Cognex.Designer.Core.IApplicationComponent)((Block)this.ToolBlock).Parent;
            while (iapplicationComponent != null)
            {
                // Task here is the application component type cast to Sequence below, not a
                // threading task.
                Task task = iapplicationComponent as Task;
                if (task != null)
                {
                    // A Task that is not a Sequence throws InvalidCastException here, outside the
                    // try.
                    ISequenceRunner runner = this.sequenceRunnerFactory.CreateSequenceRunnerFor((Sequence)task);
                    try
                    {
                        await runner.Run();
                    }
                    catch (Exception ex)
                    {
                        ToolBlockEditor.Logger.WarnException("Could not execute toolblock as an independent process. See log for details", ex);
                    }
                    finally
                    {
                        // The runner is disposed whether the run succeeds or fails.
                        if (runner != null)
                        {
                            ((IDisposable)runner).Dispose();
                        }
                    }
                    // Only the first Task found going upward is run.
                    return;
                }
                // A component without a handle, or a handle without a parent, ends the walk with
                // the warning below.
                Handle handle = iapplicationComponent.Handle;
                if (handle != null)
                {
                    Handle parent = handle.Parent;
                    iapplicationComponent = (parent != null) ? parent.GetComponent() : null;
                }
                else
                {
                    iapplicationComponent = null;
                }
            }
            ToolBlockEditor.Logger.Warn("Could not execute " + ((Block)this.ToolBlock).Name + " since its root parent is not a task.");
        }

        private void CreateSimpleScriptClicked(object sender, RoutedEventArgs e)
        {
            this.IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.ToolBlock.CurrentToolBlock);
            if (this.IsPasswordProtected)
            {
                return;
            }
            this.ScriptMenu.Visibility = Visibility.Hidden;
            ((CogUserTool)this.ToolBlock.CurrentToolBlock).CreateNewScript(0);
            ((CogUserTool)this.ToolBlock.CurrentToolBlock).EditExistingScript();
        }

        private void CreateAdvancedScriptClicked(object sender, RoutedEventArgs e)
        {
            this.IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.ToolBlock.CurrentToolBlock);
            if (this.IsPasswordProtected)
            {
                return;
            }
            this.ScriptMenu.Visibility = Visibility.Hidden;
            this.ToolBlock.CurrentToolBlock.CreateNewScript(0, CogToolBlockScriptTypeConstants.Advanced);
            ((CogUserTool)this.ToolBlock.CurrentToolBlock).EditExistingScript();
        }

        /// <summary>
        /// Called from the constructor; the flag makes repeated calls harmless.
        /// </summary>
        private void HookEvents()
        {
            if (!this.eventsHooked)
            {
                this.eventsHooked = true;
                this.BtnRunTask.Click += this.RunTaskClicked;
                this.BtnRun.Click += this.RunClicked;
                this.BtnImport.Click += this.ImportClicked;
                this.BtnExport.Click += this.ExportClicked;
                this.BtnEditScript.Click += this.EditScriptClicked;
                this.BtnEditTags.Click += this.EditTagsClicked;
                this.BtnPassword.Click += this.PasswordClicked;
            }
        }

        /// <summary>
        /// Removing a handler that was never added is a no-op for .NET events, so this is safe to
        /// call without the flag.
        /// </summary>
        private void UnhookEvents()
        {
            this.BtnRunTask.Click -= this.RunTaskClicked;
            this.BtnRun.Click -= this.RunClicked;
            this.BtnImport.Click -= this.ImportClicked;
            this.BtnExport.Click -= this.ExportClicked;
            this.BtnEditScript.Click -= this.EditScriptClicked;
            this.BtnEditTags.Click -= this.EditTagsClicked;
            this.BtnPassword.Click -= this.PasswordClicked;
        }

        /// <summary>
        /// Keeps the edit control on the block the wrapper currently holds after the wrapper's job
        /// changes.
        /// </summary>
        private void ToolBlockJobChanged(object sender, EventArgs e)
        {
            this.toolBlockEdit.Subject = this.ToolBlock.CurrentToolBlock;
        }
    }
}
