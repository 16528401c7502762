/*
 * Hosts a VisionPro tool block edit control inside a WPF document editor through a
 * WindowsFormsHost, and adds toolbar actions for running the block, importing and exporting .vpp
 * files, editing tags, managing password protection and editing scripts. When the document subject
 * changes, it is cast to a VisionProToolBlock and stored in ToolBlock, which subscribes to
 * JobChanged, and the edit control is pointed at that wrapper's CurrentToolBlock. Each JobChanged
 * event points the control at CurrentToolBlock again. The password, tags and script handlers
 * re-read protection on every click before acting. OnClose detaches the block and disposes both
 * the control and its host.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Cognex.Designer.Core;
using Cognex.Designer.Plugin;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.Implementation;
using Cognex.Designer.VisionPro.Internal.ToolBlock;
using Cognex.Designer.Implementation.Utilities;
using Cognex.VisionPro.Core;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolBlock;
using Cognex.Designer.IDE.Internal;
using Microsoft.Win32;
using Cognex.VisionPro;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.VisionPro.Internal.Application;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    /// <summary>
    /// Interaction logic for ToolBlockEditor.xaml
    /// </summary>
    [DisplayName("ToolBlockEditor")]
    internal partial class ToolBlockEditor : DocumentEditor
    {
        /// <summary>
        /// Raises a change notification on every set so bound UI refreshes; it is updated only by
        /// the click handlers that query protection, not when the subject changes.
        /// </summary>
        public bool IsPasswordProtected
        {
            get => _isPasswordProtected;
            set
            {
                _isPasswordProtected = value;
                RaisePropertyChanged(nameof(IsPasswordProtected));
            }
        }

        private VisionProToolBlock ToolBlock
        {
            get => _toolBlock;
            // The setter locks on this instance, so concurrent swaps cannot interleave the
            // unsubscribe and subscribe steps.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The old wrapper is unsubscribed before replacement so a block that is no longer
                // shown cannot keep pushing its job changes into this editor; assigning null only
                // detaches.
                if (_toolBlock != null)
                    _toolBlock.JobChanged -= ToolBlock_JobChanged;
                _toolBlock = value;
                if (_toolBlock != null)
                    _toolBlock.JobChanged += ToolBlock_JobChanged;
            }
        }

        protected override void OnClose()
        {
            // The control and host fields are nulled below, so this guard makes a second close
            // skip the disposal instead of touching disposed objects.
            if (this.HmiCommonToolBlockedit != null)
            {
                // ToolBlock is cleared first so JobChanged is unsubscribed before the control it
                // writes to is disposed and nulled.
                this.ToolBlock = null;
                this.HmiCommonToolBlockedit.Subject = null;
                this.HmiCommonToolBlockedit.Dispose();
                this.HmiCommonToolBlockedit = null;
                this.WfHost.Dispose();
                this.WfHost = null;
            }
            base.OnClose();
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            // After close the control is null, so later subject changes are ignored rather than
            // failing.
            if (this.HmiCommonToolBlockedit != null)
            {
                if (base.Subject != null)
                {
                    this.ToolBlock = (VisionProToolBlock)base.Subject;
                    // The edit control is given the inner CurrentToolBlock, while the wrapper is
                    // kept in ToolBlock for events, import, export and execution.
                    this.HmiCommonToolBlockedit.Subject = this.ToolBlock.CurrentToolBlock;
                }
                else
                {
                    this.ToolBlock = null;
                    this.HmiCommonToolBlockedit.Subject = null;
                }
            }
        }

        public ToolBlockEditor()
        {
            InitializeComponent();
            // The WinForms edit control is created in code and placed as the host's child, which
            // is why OnClose must dispose both.
            HmiCommonToolBlockedit = new CogToolBlockEditV2();
            WfHost.Child = HmiCommonToolBlockedit;
            HookButtonEvents();
        }

        private void HookButtonEvents()
        {
            // The flag keeps each Click handler from being attached twice, which would run every
            // action twice per click.
            if (_buttonEventsHooked)
                return;
            _buttonEventsHooked = true;
            BtnRun.Click += BtnRun_Click;
            BtnImport.Click += BtnImport_Click;
            BtnExport.Click += BtnExport_Click;
            BtnEditScript.Click += BtnEditScript_Click;
            BtnEditTags.Click += BtnEditTags_Click;
            BtnPassword.Click += BtnPassword_Click;
        }

        private void ToolBlock_JobChanged(object sender, EventArgs e)
        {
            // The wrapper can swap its current tool block, so the control is rebound to whatever
            // CurrentToolBlock refers to now.
            this.HmiCommonToolBlockedit.Subject = this.ToolBlock.CurrentToolBlock;
        }

        private void BtnImport_Click(object sender, RoutedEventArgs e)
        {
            //import VPP file
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "toolblock files (*.vpp)|*.vpp";
            fileDialog.Multiselect = false;
            try
            {
                if (fileDialog.ShowDialog() == true)
                {
                    //load into new toolblock to verify it is a toolblock.
                    var loadedToolblock = CogSerializer.LoadObjectFromFile(fileDialog.FileName) as CogToolBlock;
                    // The `as` cast yields null for a file holding some other object; the
                    // exception is caught below and shown as an import error, so ToolBlock.Load is
                    // not reached.
                    if (loadedToolblock == null)
                        throw new NotSupportedException("The selected file does not hold a tool block.");
                    //Offer to disable garbage collection if enabled.
                    if (loadedToolblock.GarbageCollectionEnabled == true)
                    {
                        //Prompt to remove garbage collection
                        var result = MessageBoxHelper.ShowQuestion(Cognex.Designer.VisionPro.IDE.Properties.Resources.TheToolBlockHasGarbageCollectionEnabledItIs, 
                            Cognex.Designer.VisionPro.IDE.Properties.Resources.ApplyRecommendedChanges, 
                            MessageBoxButton.YesNoCancel);
                        // Cancel aborts the whole import, Yes imports with garbage collection
                        // turned off, and No imports the block unchanged.
                        if (result == MessageBoxResult.Cancel)
                            return;
                        else if (result == MessageBoxResult.Yes)
                        {
                            //remove garbage collection.
                            loadedToolblock.GarbageCollectionEnabled = false;
                        }
                    }
                    //overwrite existing toolblock with new settings
                    this.ToolBlock.Load(loadedToolblock);
                }
            }
            catch (Exception ex)
            {
                // Failures from the dialog, deserialization or ToolBlock.Load are shown as a
                // message instead of propagating out of the click handler.
                MessageBox.Show(string.Format(Resources.ErrorImportingToolblock0, ex.Message));
            }
        }

        private void BtnExport_Click(object sender, RoutedEventArgs e)
        {
            //Export VPP file
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = "toolblock files (*.vpp)|*.vpp";
            try
            {
                if (fileDialog.ShowDialog() == true)
                {
                    // Export runs only after the user confirms a file name; write failures land in
                    // the catch below.
                    this.ToolBlock.ExportVpp(fileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(Resources.ErrorExportingToolblock0, ex.Message));
            }
        }

        private void BtnPassword_Click(object sender, RoutedEventArgs e)
        {
            // An unprotected block opens the modal protect form centred on its parent; a protected
            // one opens the unprotect window for the same tool block instead.
            IsPasswordProtected = CogGuiProtectUtils.IsProtected(ToolBlock.CurrentToolBlock);
            if (!IsPasswordProtected)
            {
                using (var guiProtectForm = new CogGuiProtectForm())
                {
                    guiProtectForm.SetSubject(ToolBlock.CurrentToolBlock);
                    guiProtectForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    guiProtectForm.ShowDialog();
                }
            }
            else
            {
                var unprotectWindow = new UnprotectWindow();
                unprotectWindow.ToolBlock = ToolBlock.CurrentToolBlock;
                unprotectWindow.ShowCenteredDialog();
            }
        }

        private void BtnEditTags_Click(object sender, RoutedEventArgs e)
        {
            IsPasswordProtected = CogGuiProtectUtils.IsProtected(ToolBlock.CurrentToolBlock);
            if (!IsPasswordProtected)
            {
                // The tag manager gets the wrapper rather than CurrentToolBlock; on a protected
                // block the click does nothing.
                var tagsWindow = new VisionProTagManager();
                tagsWindow.Subject = ToolBlock;
                tagsWindow.ShowCenteredDialog();
                // The subject is cleared once the modal dialog returns so the closed window no
                // longer references the tool block.
                tagsWindow.Subject = null;
            }
        }

        private void BtnRun_Click(object sender, RoutedEventArgs e)
        {
            // Execution has no protection check, so protected blocks can still be run.
            this.ToolBlock.Execute();
        }

        private void BtnEditScript_Click(object sender, RoutedEventArgs e)
        {
            IsPasswordProtected = CogGuiProtectUtils.IsProtected(ToolBlock.CurrentToolBlock);
            if (!IsPasswordProtected)
            {
                // An existing script opens directly in the editor; with no script, a menu drops
                // below the button so the user can pick the script type, which the two menu item
                // handlers then create.
                if (((CogUserTool)ToolBlock.CurrentToolBlock).Script != null)
                {
                    ScriptMenu.Visibility = Visibility.Hidden;
                    ((CogUserTool)ToolBlock.CurrentToolBlock).EditExistingScript();
                }
                else
                {
                    ScriptMenu.Visibility = Visibility.Visible;
                    ScriptMenu.PlacementTarget = BtnEditScript;
                    ScriptMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                    ScriptMenu.IsOpen = true;
                }
            }
        }

        /// <summary>
        /// Creates a script with the default language enum value through the CogUserTool interface,
        /// then opens it for editing right away.
        /// </summary>
        private void MenuItem_Clicked(object sender, RoutedEventArgs e)
        {
            IsPasswordProtected = CogGuiProtectUtils.IsProtected(ToolBlock.CurrentToolBlock);
            if (!IsPasswordProtected)
            {
                ScriptMenu.Visibility = Visibility.Hidden;
                ((CogUserTool)ToolBlock.CurrentToolBlock).CreateNewScript(default(CogScriptLanguageConstants));
                ((CogUserTool)ToolBlock.CurrentToolBlock).EditExistingScript();
            }
        }

        /// <summary>
        /// Same as the handler above, but creates an Advanced script through the CogToolBlock
        /// overload before opening the editor.
        /// </summary>
        private void MenuItem_Clicked_1(object sender, RoutedEventArgs e)
        {
            IsPasswordProtected = CogGuiProtectUtils.IsProtected(ToolBlock.CurrentToolBlock);
            if (!IsPasswordProtected)
            {
                ScriptMenu.Visibility = Visibility.Hidden;
                ((CogToolBlock)ToolBlock.CurrentToolBlock).CreateNewScript(default(CogScriptLanguageConstants), CogToolBlockScriptTypeConstants.Advanced);
                ((CogUserTool)ToolBlock.CurrentToolBlock).EditExistingScript();
            }
        }

        private bool _isPasswordProtected;
        private VisionProToolBlock _toolBlock;
        /// <summary>
        /// Created in the constructor and set to null on close; every handler that touches it after
        /// close is skipped only where it is null-checked.
        /// </summary>
        private CogToolBlockEditV2 HmiCommonToolBlockedit;
        private bool _buttonEventsHooked;
    }
}
