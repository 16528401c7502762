/*
 * Hosts a Windows Forms tool block editor inside a WPF document editor and routes toolbar button
 * clicks to operations on the edited tool block: running it, running its parent task, editing
 * scripts and tags, password protection, and importing or exporting files. The constructor builds
 * the native editor and wires the buttons, OnSubjectChanged and SetToolBlock keep the wrapped tool
 * block and the native editor's subject in step, and OnJobChanged re-points the native editor when
 * the block's job changes. OnClose undoes all of this. Most handlers first re-check password
 * protection on the current tool block and stop if it is protected.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.Sequences;
    using Cognex.Designer.Sequences.IDE.Internal.Debugging;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.VisionPro.Internal.ToolBlock;
    using Cognex.Designer.VisionPro.IDE.Internal;
    using Cognex.Designer.VisionPro.IDE.Properties;
    using Cognex.Diagnostics.Logging;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation.Internal;
    using Cognex.VisionPro.ToolBlock;
    using Microsoft.Win32;

    /// <summary>
    /// The editor for a <see cref="VisionProToolBlock"/> object. This editor wraps a native <see cref="CogToolBlockEditV2"/> editor.
    /// </summary>
    [DisplayName("ToolBlockEditor")]
    internal partial class ToolBlockEditor
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(ToolBlockEditor));

        private readonly ISequenceRunnerFactory sequenceRunnerFactory;
        private readonly ITelemetryService telemetryService;
        private readonly IWindowManager windowManager;

        /// <summary>
        /// Guards AttachEventHandlers so that a second call does not subscribe the button handlers
        /// twice.
        /// </summary>
        private bool handlersAttached;

        private bool isPasswordProtected;

        private CogToolBlockEditV2 toolBlockEdit;

        /// <summary>
        /// The wrapped tool block; only SetToolBlock assigns it, so its JobChanged subscription
        /// always follows the current value.
        /// </summary>
        private VisionProToolBlock toolBlock;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolBlockEditor"/> class.
        /// </summary>
        /// <param name="modeProvider">The <see cref="IDevEnvModeProvider"/> object to use.</param>
        /// <param name="windowManager">The window manager.</param>
        /// <param name="sequenceRunnerFactory">The sequence runner factory.</param>
        public ToolBlockEditor(IDevEnvModeProvider modeProvider, IWindowManager windowManager, ISequenceRunnerFactory sequenceRunnerFactory)
            : base(modeProvider)
        {
            this.telemetryService = TelemetryServiceManager.GetInstance();
            this.windowManager = windowManager;
            this.sequenceRunnerFactory = sequenceRunnerFactory;
            this.InitializeComponent();
            this.toolBlockEdit = new CogToolBlockEditV2();
            // Enables the native editor's delegate queuing before it is hosted and its subject is
            // set.
            this.toolBlockEdit.EnableDelegateQueuing = true;
            // Hides the native editor's child control at index 2; this depends on that control
            // order.
            this.toolBlockEdit.Controls[2].Visible = false;
            // Places the Windows Forms editor inside the WPF host so it appears in the document.
            this.WfHost.Child = this.toolBlockEdit;
            this.AttachEventHandlers();
            this.IncludeParentPath = true;
            this.IconSource = AssemblyResourceLoader.GetImage("MivaNix.Tool.Cog4x4MultiColorCheckBox_img.bmp", 0);
        }

        /// <summary>
        ///  Gets or sets a value indicating whether this <see cref="ToolBlockEditor" /> object is protected by a password.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is password protected; otherwise, <c>false</c>.
        /// </value>
        public bool IsPasswordProtected
        {
            get
            {
                return this.isPasswordProtected;
            }

            set
            {
                this.isPasswordProtected = value;
                // Raises the change notification on every assignment, even when the value is
                // unchanged, because the handlers reassign it on each click.
                this.RaisePropertyChanged(nameof(this.IsPasswordProtected));
            }
        }

        private VisionProToolBlock GetToolBlock()
        {
            return this.toolBlock;
        }

        /// <summary>
        /// Synchronized locks on this instance, so concurrent calls cannot interleave the
        /// unsubscribe, assign and subscribe steps.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void SetToolBlock(VisionProToolBlock value)
        {
            // Unsubscribes from the previous block first, so that block's job changes no longer
            // re-point the native editor.
            if (this.toolBlock != null)
            {
                this.toolBlock.JobChanged -= this.OnJobChanged;
            }

            this.toolBlock = value;
            // Passing null only clears the field, which OnClose and OnSubjectChanged use to
            // release the block.
            if (this.toolBlock == null)
            {
                return;
            }

            this.toolBlock.JobChanged += this.OnJobChanged;
        }

        /// <summary>
        /// Clean up managed and unmanaged resources held by this editor.
        /// </summary>
        protected override void OnClose()
        {
            this.DetachEventHandlers();
            if (this.toolBlockEdit != null)
            {
                // Releases the tool block and clears the native editor's subject before disposal,
                // so a JobChanged event arriving during teardown has no block to act on.
                this.SetToolBlock(null);
                this.toolBlockEdit.Subject = null;
                this.toolBlockEdit.Dispose();
                this.toolBlockEdit = null;

                var windowsFormsHost = this.WfHost;
                var disposable = windowsFormsHost?.Child as IDisposable;
                disposable?.Dispose();

                // Detaches and disposes the host, then nulls the field so later code sees the
                // editor as closed.
                this.WfHost.Child = null;
                this.WfHost.Dispose();
                this.WfHost = null;
            }

            base.OnClose();
        }

        /// <summary>
        /// Called when the <see cref="DocumentEditor.Subject"/> property changes.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            // After OnClose has nulled the native editor, subject changes are ignored.
            if (this.toolBlockEdit == null)
            {
                return;
            }

            if (this.Subject == null)
            {
                this.SetToolBlock(null);
                this.toolBlockEdit.Subject = null;
                return;
            }

            // The subject must be a VisionProToolBlock; any other type makes this cast throw. The
            // native editor is given the block's CurrentToolBlock, not the wrapper.
            this.SetToolBlock((VisionProToolBlock)this.Subject);
            this.toolBlockEdit.Subject = this.GetToolBlock().CurrentToolBlock;
        }

        private void OnEditScriptClick(object sender, RoutedEventArgs e)
        {
            // Refreshes the protection flag from the current tool block on each click rather than
            // relying on a cached value.
            this.IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.GetToolBlock().CurrentToolBlock);
            if (this.IsPasswordProtected)
            {
                return;
            }

            // With an existing script the editor opens directly. Otherwise the script menu is
            // shown below the button so the user can choose a simple or an advanced script,
            // handled by OnSimpleScriptClick or OnAdvancedScriptClick.
            if (this.GetToolBlock().CurrentToolBlock.Script != null)
            {
                this.ScriptMenu.Visibility = Visibility.Hidden;
                this.GetToolBlock().CurrentToolBlock.EditExistingScript();
                return;
            }

            this.ScriptMenu.PlacementTarget = this.BtnEditScript;
            this.ScriptMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.ScriptMenu.Visibility = Visibility.Visible;
            this.ScriptMenu.IsOpen = true;
        }

        private void OnEditTagsClick(object sender, RoutedEventArgs e)
        {
            this.IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.GetToolBlock().CurrentToolBlock);
            if (this.IsPasswordProtected)
            {
                return;
            }

            // The tag manager edits the wrapper block while the modal dialog is open; its subject
            // is cleared afterwards so the dialog no longer references the block.
            var dialog = new VisionProTagManager();
            dialog.Subject = this.GetToolBlock();
            this.windowManager.ShowCenteredDialog(dialog);
            dialog.Subject = null;
        }

        private void OnExportClick(object sender, RoutedEventArgs e)
        {
            var saveFileDialog = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog.Filter = Resources.ToolBlockExportFilter;
            try
            {
                // ShowDialog returns a nullable bool; only an explicit true (a chosen file)
                // exports, while cancel or closing does nothing.
                bool? flag = saveFileDialog.ShowDialog();
                if (flag == true)
                {
                    this.GetToolBlock().ExportVpp(saveFileDialog.FileName);
                }
            }
            catch (Exception exception)
            {
                // Any export failure is reported to the user in a message box instead of
                // propagating out of the click handler.
                System.Windows.MessageBox.Show(
                    string.Format(Resources.ErrorExportingToolblock0, exception.Message));
            }
        }

        private void OnImportClick(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = Resources.ToolBlockExportFilter;
            openFileDialog.Multiselect = false;

            try
            {
                bool? flag = openFileDialog.ShowDialog();
                if (flag == true)
                {
                    // A file that loads as something other than a CogToolBlock yields null here.
                    // The exception thrown next is caught below and shown as an import error.
                    var cogToolBlock = CogSerializer.LoadObjectFromFile(openFileDialog.FileName) as CogToolBlock;
                    if (cogToolBlock == null)
                    {
                        throw new NotSupportedException("Imported scripts are not .Net/C# based.");
                    }

                    // For a block with garbage collection enabled the user is asked: Cancel aborts
                    // the import, Yes turns the setting off, and No loads the block unchanged.
                    if (cogToolBlock.GarbageCollectionEnabled)
                    {
                        MessageBoxResult oK = MessageBoxHelper.ShowQuestion(Resources.TheToolBlockHasGarbageCollectionEnabledItIs, Resources.ApplyRecommendedChanges, MessageBoxButton.YesNoCancel);
                        if (oK == MessageBoxResult.Cancel)
                        {
                            return;
                        }

                        if (oK == MessageBoxResult.Yes)
                        {
                            cogToolBlock.GarbageCollectionEnabled = false;
                        }
                    }

                    // Replaces the wrapped block's content with the loaded tool block; errors from
                    // loading or applying it are reported by the catch below.
                    this.GetToolBlock().Load(cogToolBlock);
                }
            }
            catch (Exception exception)
            {
                System.Windows.MessageBox.Show(
                    string.Format(Resources.ErrorImportingToolblock0, (object)exception.Message));
            }
        }

        private void OnPasswordClick(object sender, RoutedEventArgs e)
        {
            // A protected block opens the unprotect window. An unprotected block opens the Windows
            // Forms protect form, which the using block disposes after it closes.
            this.IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.GetToolBlock().CurrentToolBlock);
            if (this.IsPasswordProtected)
            {
                var dialog = new UnprotectWindow();
                dialog.ToolBlock = this.GetToolBlock().CurrentToolBlock;
                this.windowManager.ShowCenteredDialog(dialog);
                return;
            }

            using (var form = new CogGuiProtectForm())
            {
                form.SetSubject(this.GetToolBlock().CurrentToolBlock);
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog();
            }
        }

        private void OnRunClick(object sender, RoutedEventArgs e)
        {
            // Runs only this tool block, unlike OnRunTaskClick, which runs the whole enclosing
            // task.
            this.GetToolBlock().Execute();
        }

        private async void OnRunTaskClick(object sender, RoutedEventArgs e)
        {
            if (this.telemetryService.Enabled)
            {
                this.telemetryService.Track("ToolBlock_Run_Task", null, null);
            }

            // Walks up the component parents from the block until a Task is found; a null handle
            // or parent anywhere ends the walk with null.
            Block block = this.GetToolBlock();
            IApplicationComponent component = block.Parent;
            while (component != null && !(component is Task))
            {
                component = component.Handle?.Parent?.GetComponent();
            }

            if (component == null)
            {
                // A block that has no enclosing task is logged as a warning and nothing runs.
                Logger.Warn(string.Concat("No parent task was found for toolblock ", block.Name, "."));
                return;
            }

            var task = (Task)component;
            // The runner is disposed once the awaited run finishes or fails; run failures are
            // logged rather than shown to the user.
            using (var sequenceRunner = this.sequenceRunnerFactory.CreateSequenceRunnerFor((Sequence)task))
            {
                try
                {
                    await sequenceRunner.Run();
                }
                catch (Exception ex)
                {
                    Logger.WarnException("Failed to run toolblock.", ex);
                }
            }
        }

        private void OnSimpleScriptClick(object sender, RoutedEventArgs e)
        {
            this.IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.GetToolBlock().CurrentToolBlock);
            if (this.IsPasswordProtected)
            {
                return;
            }

            this.ScriptMenu.Visibility = Visibility.Hidden;
            // Creates a new C# script in simple form and opens it at once, replacing the choice
            // the script menu offered.
            this.GetToolBlock().CurrentToolBlock.CreateNewScript(CogScriptLanguageConstants.CSharp);
            this.GetToolBlock().CurrentToolBlock.EditExistingScript();
        }

        private void OnAdvancedScriptClick(object sender, RoutedEventArgs e)
        {
            this.IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.GetToolBlock().CurrentToolBlock);
            if (this.IsPasswordProtected)
            {
                return;
            }

            this.ScriptMenu.Visibility = Visibility.Hidden;
            // Same as the simple case, but passes the advanced script type.
            this.GetToolBlock().CurrentToolBlock.CreateNewScript(CogScriptLanguageConstants.CSharp, CogToolBlockScriptTypeConstants.Advanced);
            this.GetToolBlock().CurrentToolBlock.EditExistingScript();
        }

        private void AttachEventHandlers()
        {
            if (this.handlersAttached)
            {
                return;
            }

            this.handlersAttached = true;
            this.BtnRun.Click += this.OnRunClick;
            this.BtnRunTask.Click += this.OnRunTaskClick;
            this.BtnEditScript.Click += this.OnEditScriptClick;
            this.BtnEditTags.Click += this.OnEditTagsClick;
            this.BtnPassword.Click += this.OnPasswordClick;
            this.BtnImport.Click += this.OnImportClick;
            this.BtnExport.Click += this.OnExportClick;
        }

        private void DetachEventHandlers()
        {
            this.BtnRun.Click -= this.OnRunClick;
            this.BtnRunTask.Click -= this.OnRunTaskClick;
            this.BtnEditScript.Click -= this.OnEditScriptClick;
            this.BtnEditTags.Click -= this.OnEditTagsClick;
            this.BtnPassword.Click -= this.OnPasswordClick;
            this.BtnImport.Click -= this.OnImportClick;
            this.BtnExport.Click -= this.OnExportClick;
        }

        /// <summary>
        /// Runs when the wrapped block's job changes, so the native editor shows the block's new
        /// CurrentToolBlock. The null check skips events that arrive after OnClose.
        /// </summary>
        private void OnJobChanged(object sender, EventArgs e)
        {
            if (this.toolBlockEdit == null)
            {
                return;
            }

            this.toolBlockEdit.Subject = this.GetToolBlock().CurrentToolBlock;
        }
    }
}
