/*
 * Hosts the VisionPro tool block edit control (ToolBlockEditV2, inside WfHost) in a document
 * editor and connects the toolbar buttons to actions on the edited tool block. When the document
 * subject changes, it is cast to VisionProToolBlock and stored through CogToolBlock, which moves
 * the JobChanged subscription. The edit control is then pointed at that block's CurrentToolBlock,
 * and each JobChanged re-points it. The script, tag and script-menu handlers re-read password
 * protection first and do nothing while protected. Import and export go through file dialogs and
 * show any failure in a message box. Closing detaches and disposes the edit control and its host.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Forms.Integration;
    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.VisionPro.Internal;
    using Cognex.Designer.VisionPro.Internal.ToolBlock;
    using Cognex.VisionPro.Implementation.Internal;
    using Microsoft.Win32;
    using Cognex.Designer.UI.Utils;    

    [DisplayName("ToolBlockEditor")]
    internal partial class ToolBlockEditor : DocumentEditor
    {
        /// <summary>
        /// Handlers refresh this from CogGuiProtectUtils before acting, and the setter raises
        /// PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public bool IsPasswordProtected
        {
            get
            {
                return this.isPasswordProtected;
            }
            set
            {
                this.isPasswordProtected = value;
                RaisePropertyChanged("IsPasswordProtected");
            }
        }

        private VisionProToolBlock CogToolBlock
        {
            get
            {
                return this.Tool;
            }
            // The setter locks on the editor instance, so one thread's unhook, assign and rehook
            // cannot interleave with another's. Assigning the same block again unhooks and rehooks
            // it, which still leaves exactly one subscription.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The old block is unsubscribed before being replaced, so it stops calling
                // Tools_JobChanged on this editor.
                if (this.Tool != null)
                {
                    this.Tool.JobChanged -= this.Tools_JobChanged;
                }

                this.Tool = value;

                if (this.Tool != null)
                {
                    this.Tool.JobChanged += this.Tools_JobChanged;
                }
            }
        }

        /// <summary>
        /// Only runs its cleanup while the edit control exists. The fields are nulled afterwards,
        /// so a second close skips the block.
        /// </summary>
        protected override void OnClose()
        {
            if (ToolBlockEditV2 != null)
            {
                // Clearing CogToolBlock first drops the JobChanged subscription, so no event can
                // reach the control after it is disposed. The control's subject is detached before
                // Dispose.
                this.CogToolBlock = null;
                ToolBlockEditV2.Subject = null;
                ToolBlockEditV2.Dispose();
                ToolBlockEditV2 = null;
                WfHost.Dispose();
                WfHost = null;
            }

            base.OnClose();
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // If the edit control does not exist yet, nothing is updated, not even CogToolBlock.
            if (this.ToolBlockEditV2 != null)
            {
                if (this.Subject == null)
                {
                    this.CogToolBlock = null;
                    this.ToolBlockEditV2.Subject = null;
                }
                else
                {
                    // The cast throws InvalidCastException when the subject is not a
                    // VisionProToolBlock.
                    this.CogToolBlock = (VisionProToolBlock)this.Subject;
                    this.ToolBlockEditV2.Subject = this.CogToolBlock.CurrentToolBlock;
                }
            }
        }

        /// <summary>Event handler for Edit button click.</summary>
        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            // A protected block makes the click return silently. Otherwise an existing script
            // opens directly, and with no script the menu of script kinds opens under the button.
            IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.CogToolBlock.CurrentToolBlock);
            if (this.IsPasswordProtected)
            {
                return;
            }

            if (this.CogToolBlock.CurrentToolBlock.Script != null)
            {
                ScriptMenu.Visibility = Visibility.Hidden;
                this.CogToolBlock.CurrentToolBlock.EditExistingScript();
            }
            else
            {
                ScriptMenu.Visibility = Visibility.Visible;

                // Without showing the contextMenu control, the context menu will appear
                // at the mouse cursor instead of the currently-configured location.
                ScriptMenu.PlacementTarget = BtnEditScript;
                // Anchors the menu directly below BtnEditScript.
                ScriptMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                ScriptMenu.IsOpen = true;
            }
        }

        private void Run_Click(object sender, RoutedEventArgs e)
        {
            // Runs the block without a protection check, unlike the other handlers.
            this.CogToolBlock.Execute();
        }

        /// <summary>Event handler for Edit Tags button click.</summary>
        private void EditTags_Click(object sender, RoutedEventArgs e)
        {
            IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.CogToolBlock.CurrentToolBlock);
            if (IsPasswordProtected)
            {
                return;
            }

            // The tag manager works on the VisionProToolBlock wrapper, not on CurrentToolBlock.
            // Its Subject is cleared once the modal dialog closes.
            VisionProTagManager tagManager = new VisionProTagManager();
            tagManager.Subject = this.CogToolBlock;
            DesignerUtil.ShowCenteredDialog(tagManager);
            tagManager.Subject = null;
        }

        /// <summary>Event handler for Export Toolblock click.</summary>
        private void BtnExport_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = Designer.VisionPro.IDE.Properties.Resources.VisionProToolBlockFilter;
            // The try covers both the dialog and the export, so any failure is shown with its
            // message in the formatted resource text instead of propagating.
            try
            {
                bool? DialogResults = saveFileDialog.ShowDialog();
                if (DialogResults == true)
                {
                    this.CogToolBlock.ExportVpp(saveFileDialog.FileName);
                }
            }
            catch (Exception message)
            {
                MessageBox.Show(string.Format(Designer.VisionPro.IDE.Properties.Resources.ErrorExportingToolblock0, message.Message));
            }
        }

        /// <summary>Event handler for Import Toolblock click.</summary>
        private void ImportTBClick(object sender, RoutedEventArgs e)
        {
            Cognex.VisionPro.ToolBlock.CogToolBlock toolBlock;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = Properties.Resources.VisionProToolBlockFilter;
            openFileDialog.Multiselect = false;
            try
            {
                bool? DialogResults = openFileDialog.ShowDialog();
                if (DialogResults == true)
                {
                    // The `as` cast yields null when the file holds an object that is not a
                    // CogToolBlock. The exception thrown below is then caught by this method's own
                    // catch and shown as an error message.
                    toolBlock = Cognex.VisionPro.CogSerializer.LoadObjectFromFile(openFileDialog.FileName) as Cognex.VisionPro.ToolBlock.CogToolBlock;
                    if (toolBlock == null)
                    {
                        throw new NotSupportedException(Cognex.Designer.VisionPro.IDE.Properties.Resources.NotSupportedToolblockToImportIsAV1);
                    }

                    // Cancel aborts the import. Yes turns garbage collection off before loading.
                    // No loads the block unchanged.
                    if (toolBlock.GarbageCollectionEnabled)
                    {
                        MessageBoxResult result = MessageBoxHelper.ShowQuestion(
                                                    Cognex.Designer.VisionPro.IDE.Properties.Resources.TheToolBlockHasGarbageCollectionEnabledItIs,
                                                    Cognex.Designer.VisionPro.IDE.Properties.Resources.ApplyRecommendedChanges,
                                                    MessageBoxButton.YesNoCancel);

                        if (result == MessageBoxResult.Cancel)
                        {
                            return;
                        }

                        if (result == MessageBoxResult.Yes)
                        {
                            toolBlock.GarbageCollectionEnabled = false;
                        }
                    }

                    // Reached only after a file was chosen and any prompt was answered with Yes or
                    // No.
                    this.CogToolBlock.Load(toolBlock);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(Cognex.Designer.VisionPro.IDE.Properties.Resources.ErrorImportingToolblock0, ex.Message));
            }
        }

        /// <summary>Event handler for Move Password click.</summary>
        private void BtnPassword_Click(object sender, RoutedEventArgs e)
        {
            // A protected block opens the unprotect window. An unprotected one opens the modal
            // protect form, centered on its parent and disposed once it closes.
            IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.CogToolBlock.CurrentToolBlock);
            if (IsPasswordProtected == true)
            {
                UnprotectWindow unprotectWindow = new UnprotectWindow();
                unprotectWindow.ToolBlock = this.CogToolBlock.CurrentToolBlock;
                DesignerUtil.ShowCenteredDialog(unprotectWindow);
            }
            else
            {
                Cognex.VisionPro.Implementation.Internal.CogGuiProtectForm cogGuiProtectForm = new Cognex.VisionPro.Implementation.Internal.CogGuiProtectForm();
                cogGuiProtectForm.SetSubject(this.CogToolBlock.CurrentToolBlock);
                cogGuiProtectForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                cogGuiProtectForm.ShowDialog();
                cogGuiProtectForm.Dispose();
            }
        }

        /// <summary>
        /// Creates a new script in the default language enum value, then opens it in the script
        /// editor.
        /// </summary>
        private void ForceScriptMenu(object sender, RoutedEventArgs e)
        {
            IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.CogToolBlock.CurrentToolBlock);
            if (IsPasswordProtected)
            {
                return;
            }

            ScriptMenu.Visibility = Visibility.Hidden;
            this.CogToolBlock.CurrentToolBlock.CreateNewScript(default(CogScriptLanguageConstants));
            this.CogToolBlock.CurrentToolBlock.EditExistingScript();
        }

        private void EditExistingScript(object sender, RoutedEventArgs e)
        {
            IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.CogToolBlock.CurrentToolBlock);
            if (IsPasswordProtected)
            {
                return;
            }

            ScriptMenu.Visibility = Visibility.Hidden;
            // Creates a new script of the Advanced type, then opens it in the script editor.
            this.CogToolBlock.CurrentToolBlock.CreateNewScript(default(CogScriptLanguageConstants), Cognex.VisionPro.ToolBlock.CogToolBlockScriptTypeConstants.Advanced);
            this.CogToolBlock.CurrentToolBlock.EditExistingScript();
        }

        private void HookEvents()
        {
            // The guard keeps repeated calls from adding the handlers again, which would make one
            // click run a handler several times.
            if (this.eventsHooked == true)
            {
                return;
            }

            this.eventsHooked = true;
            this.BtnEditScript.Click += this.Edit_Click;
            this.BtnRun.Click += this.Run_Click;
            this.BtnEditTags.Click += this.EditTags_Click;
            this.BtnExport.Click += this.BtnExport_Click;
            this.BtnImport.Click += this.ImportTBClick;
            this.BtnPassword.Click += this.BtnPassword_Click;
        }

        /// <summary>
        /// Re-points the edit control to whatever CurrentToolBlock is after the job change, so it
        /// does not keep showing the previous block.
        /// </summary>
        private void Tools_JobChanged(object sender, EventArgs e)
        {
            ToolBlockEditV2.Subject = this.CogToolBlock.CurrentToolBlock;
        }
    }
}
