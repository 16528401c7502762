/*
 * Edits a VisionProToolBlock document through a hosted Windows Forms tool block edit control, with
 * toolbar buttons to run, import, export, script, tag and password-protect the block.
 * OnSubjectChanged casts the document subject to VisionProToolBlock and stores it through the
 * ToolBlock setter, which moves the JobChanged subscription to it. It then hands the block's
 * CurrentToolBlock to the edit control, and ToolBlock_JobChanged does the same refresh whenever
 * the job changes. The script, tag and password handlers first refresh IsPasswordProtected from
 * CogGuiProtectUtils. OnClose detaches the buttons, clears the subject references, then disposes
 * the edit control, the hosted child and the host in that order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolBlock;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.VisionPro.ToolGroup;

using System.Windows.Forms.Integration;
using Cognex.Designer.Sequences;
using Cognex.Designer.UI.Utils;
using Microsoft.Win32;
using Cognex.Designer.VisionPro.Internal.ToolBlock;
using Cognex.Designer.VisionPro.Internal.Commands;


namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    /// <summary>
    /// Interaction logic for ToolBlockEditor.xaml
    /// </summary>
    [DisplayName("ToolBlockEditor")]
    internal partial class ToolBlockEditor : DocumentEditor
    {
        /// <summary>
        /// Gets or sets value if Editor Script is password protected.
        /// </summary>
        public bool IsPasswordProtected
        {
            get
            {
                return m_IsProtected;
            }

            set
            {
                m_IsProtected = value;
                // Raised on every assignment, even when the value does not change, so bindings
                // re-read it after each protection check made by the click handlers.
                RaisePropertyChanged("IsPasswordProtected");
            }
        }

        /// <summary>
        /// Gets or sets the tool block edited by this Editor.
        /// </summary>
        private VisionProToolBlock ToolBlock
        {
            get
            {
                return m_ToolBlock;
            }

            // Synchronized locks on this editor instance for the whole setter, so one swap's
            // unsubscribe and subscribe cannot interleave with another's.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The old block is unsubscribed before it is replaced so its job changes stop
                // reaching this editor; a fresh delegate removes the old one because delegate
                // equality compares target and method.
                if (m_ToolBlock != null)
                {
                    m_ToolBlock.JobChanged -= new EventHandler(ToolBlock_JobChanged);
                }
                m_ToolBlock = value;
                // A null value only detaches, which is how OnClose and a cleared subject drop the
                // block.
                if (m_ToolBlock != null)
                {
                    m_ToolBlock.JobChanged += new EventHandler(ToolBlock_JobChanged);
                }
            }
        }

        /// <summary>
        /// Perform actions when window is closing.
        /// </summary>
        protected override void OnClose()
        {
            // Handlers are removed first so no click can reach a handler while the editor is being
            // torn down.
            DetachButtonHandlers();

            // Without an edit control there is nothing to tear down, and WfHost is left as it is.
            if (m_ToolBlockEdit == null)
            {
                base.OnClose();
                return;
            }

            // Assigning through the property unsubscribes JobChanged, so a late job change cannot
            // touch the disposed control.
            this.ToolBlock = null;

            // The subject is cleared before Dispose so the control drops its reference to the tool
            // block first.
            m_ToolBlockEdit.Subject = null;
            m_ToolBlockEdit.Dispose();
            m_ToolBlockEdit = null;

            // The hosted child is disposed on its own, then detached from the host before the host
            // itself is disposed and the field cleared.
            System.Windows.Forms.Control child = WfHost.Child;
            if (child != null)
            {
                child.Dispose();
            }

            WfHost.Child = null;
            WfHost.Dispose();
            WfHost = null;

            base.OnClose();
        }

        /// <summary>
        /// Checks if subject got changed.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // Until the edit control exists, only the base class sees the new subject.
            if (m_ToolBlockEdit == null)
            {
                return;
            }

            // A null subject clears both the wrapper and the control, which also unsubscribes
            // JobChanged.
            if (this.Subject == null)
            {
                this.ToolBlock = null;
                m_ToolBlockEdit.Subject = null;
                return;
            }

            // A direct cast, so a subject of any other type throws InvalidCastException here.
            this.ToolBlock = (VisionProToolBlock)this.Subject;
            // The control edits the inner CurrentToolBlock, not the VisionProToolBlock wrapper.
            m_ToolBlockEdit.Subject = this.ToolBlock.CurrentToolBlock;
        }

        /// <summary>
        /// Adds EventListeners to all buttons.
        /// </summary>
        private void AttachButtonHandlers()
        {
            // The flag keeps repeated calls from subscribing twice, which would make each click
            // run its handler twice.
            if (this.m_ButtonHandlersAttached)
            {
                return;
            }

            this.m_ButtonHandlersAttached =
                                   true;
            this.BtnRun.Click += new System.Windows.RoutedEventHandler(this.BtnRun_Click);
            this.BtnImport.Click += new System.Windows.RoutedEventHandler(this.BtnImport_Click);
            this.BtnExport.Click += new System.Windows.RoutedEventHandler(this.BtnExport_Click);
            this.BtnEditScript.Click += new System.Windows.RoutedEventHandler(this.BtnEditScript_Click);
            this.BtnEditTags.Click += new System.Windows.RoutedEventHandler(this.BtnEditTags_Click);
            this.BtnPassword.Click += new System.Windows.RoutedEventHandler(this.BtnPassword_Click);
        }

        /// <summary>
        /// Removes EventListeners from all buttons.
        /// </summary>
        private void DetachButtonHandlers()
        {
            // Removing a handler that was never added has no effect, so this can run whether or
            // not AttachButtonHandlers ran.
            this.BtnRun.Click -= new System.Windows.RoutedEventHandler(this.BtnRun_Click);
            this.BtnImport.Click -= new System.Windows.RoutedEventHandler(this.BtnImport_Click);
            this.BtnExport.Click -= new System.Windows.RoutedEventHandler(this.BtnExport_Click);
            this.BtnEditScript.Click -= new System.Windows.RoutedEventHandler(this.BtnEditScript_Click);
            this.BtnEditTags.Click -= new System.Windows.RoutedEventHandler(this.BtnEditTags_Click);
            this.BtnPassword.Click -= new System.Windows.RoutedEventHandler(this.BtnPassword_Click);
        }

        private void BtnImport_Click(object a, RoutedEventArgs e)
        {
            OpenFileDialog
                                  c = new OpenFileDialog();
            // Three filter entries; the first two both match *.tun.
            c.Filter =
                                 "Machine Vision Commands|*.tun|Toolblock Command Files|*.tun|Toolblock Artwork Files|*.vpp";
            c.Multiselect = false;

            try
            {
                // ShowDialog returns false or null when the user cancels, and only true goes on to
                // load.
                bool? i = c.ShowDialog();

                if (i != true)
                {
                    return;
                }

                // The as cast gives null for any other serialized type, and the exception thrown
                // below is caught at the end and shown as an import error.
                CogToolBlock d = CogSerializer.LoadObjectFromFile(c.FileName) as CogToolBlock;

                if (d == null)
                {
                    throw new NotSupportedException(
                                                                    "The object loaded from the file is not a CogToolBlock");
                }

                // Yes turns garbage collection off before loading, No loads the block unchanged,
                // and Cancel aborts without loading.
                if (d.GarbageCollectionEnabled)
                {
                    MessageBoxResult f =
                                                           MessageBoxHelper.ShowQuestion(
                                                                                                            Cognex.Designer.VisionPro.IDE.Properties.Resources.TheToolBlockHasGarbageCollectionEnabledItIs,
                                                                                                            Cognex.Designer.VisionPro.IDE.Properties.Resources.ApplyRecommendedChanges,
                                                                                                            MessageBoxButton.YesNoCancel);

                    if (f == MessageBoxResult.Cancel)
                    {
                        return;
                    }
                    else if (f == MessageBoxResult.Yes)
                    {
                        d.GarbageCollectionEnabled =
                                                                             false;
                    }
                }

                // Any failure while loading falls to the catch, which shows the message instead of
                // propagating.
                this.ToolBlock.Load(d);
            }
            catch (Exception g)
            {
                MessageBox.Show(
                                          string.Format(
                                                                       Cognex.Designer.VisionPro.IDE.Properties.Resources.ErrorImportingToolblock0,
                                                                       g.Message));
            }
        }

        private void BtnExport_Click(object a, RoutedEventArgs e)
        {
            SaveFileDialog
                                   c = new SaveFileDialog();
            c.Filter =
                                  "Machine Vision Commands|*.tun|Toolblock Command Files|*.tun|Toolblock Artwork Files|*.vpp";

            try
            {
                bool? i = c.ShowDialog();
                if (i == true)
                {
                    // The chosen file name goes straight to ExportVpp; a cancelled dialog exports
                    // nothing.
                    this.ToolBlock.ExportVpp(c.FileName);
                }
            }
            catch (Exception g)
            {
                MessageBox.Show(
                                                string.Format(
                                                                             Cognex.Designer.VisionPro.IDE.Properties.Resources.ErrorExportingToolblock0,
                                                                             g.Message));

                return;
            }
        }

        private void BtnEditScript_Click(object a, RoutedEventArgs e)
        {
            // Protection is re-read on every click because it can change through the password
            // button.
            this.IsPasswordProtected =
                                   CogGuiProtectUtils.IsProtected(this.ToolBlock.CurrentToolBlock);
            if (this.IsPasswordProtected)
            {
                return;
            }
            // An existing script opens directly; otherwise the menu below the button lets the user
            // pick a simple or advanced script to create.
            if (this.ToolBlock.CurrentToolBlock.Script !=
                                    null)
            {
                ScriptMenu.
                                           Visibility = Visibility.Hidden;
                this.ToolBlock.CurrentToolBlock.EditExistingScript();
                return;
            }

            ScriptMenu.Visibility =
                                       Visibility.Visible;
            ScriptMenu.PlacementTarget =
                                   BtnEditScript;
            ScriptMenu.Placement = PlacementMode.Bottom;
            ScriptMenu.IsOpen = true;
        }

        private void BtnEditTags_Click(object a, RoutedEventArgs e)
        {
            this.IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.ToolBlock.CurrentToolBlock);
            if (this.IsPasswordProtected)
            {
                return;
            }

            VisionProTagManager
                                   tagManager = new VisionProTagManager();
            // The tag manager works on the wrapper, and its subject is cleared once
            // ShowCenteredDialog returns so it keeps no reference.
            tagManager.Subject = this.ToolBlock;
            m_DialogService.ShowCenteredDialog(tagManager);
            tagManager.Subject = null;
        }

        private void BtnRun_Click(object a, RoutedEventArgs e)
        {
            // Runs the wrapper's Execute with no protection check.
            this.ToolBlock.Execute();
        }

        private void BtnPassword_Click(object a, RoutedEventArgs e)
        {
            this.IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.ToolBlock.CurrentToolBlock);
            // A protected block gets the unprotect window, and an unprotected one gets the protect
            // form, both for CurrentToolBlock.
            if (this.IsPasswordProtected)
            {
                UnprotectWindow
                                   unprotectWindow = new UnprotectWindow();
                unprotectWindow.ToolBlock = this.ToolBlock
                                       .CurrentToolBlock;
                m_DialogService.ShowCenteredDialog(unprotectWindow);
            }
            else
            {
                CogGuiProtectForm
                                   protectForm = new CogGuiProtectForm();
                protectForm.SetSubject(this.ToolBlock.CurrentToolBlock);
                protectForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                // A Windows Forms form shown with ShowDialog is not disposed when it closes, hence
                // the explicit Dispose afterwards.
                protectForm.ShowDialog();
                protectForm.Dispose();
            }
        }

        private void OnSimpleScriptClick(object a, RoutedEventArgs e)
        {
            this.IsPasswordProtected = CogGuiProtectUtils.IsProtected(this.ToolBlock.CurrentToolBlock);
            if (this.IsPasswordProtected)
            {
                return;
            }
            // The menu is hidden before the script editor opens so it does not stay over it.
            ScriptMenu.Visibility = Visibility.Hidden;
            // Creates a C# script of the default type, then opens it in the editor.
            this.ToolBlock.CurrentToolBlock.CreateNewScript(CogScriptLanguageConstants.CSharp);
            this.ToolBlock.CurrentToolBlock.EditExistingScript();
        }

        private void OnAdvancedScriptClick(object a, RoutedEventArgs e)
        {
            this.IsPasswordProtected =

                                       CogGuiProtectUtils.IsProtected(this.ToolBlock.CurrentToolBlock);
            if (this.IsPasswordProtected)
            {
                return;
            }
            ScriptMenu.Visibility =
                                       Visibility.Hidden;
            // Same as the simple path, but creates a C# script of the Advanced type.
            this.ToolBlock.CurrentToolBlock.
                                   CreateNewScript(CogScriptLanguageConstants.CSharp, CogToolBlockScriptTypeConstants.Advanced);
            this.ToolBlock.CurrentToolBlock.
                                   EditExistingScript();
        }

        private void ToolBlock_JobChanged(object a, EventArgs b)
        {
            // The job change can put a different object behind CurrentToolBlock, so the control is
            // pointed at it again.
            this.m_ToolBlockEdit.Subject = this.ToolBlock.CurrentToolBlock;
        }
    }
}
