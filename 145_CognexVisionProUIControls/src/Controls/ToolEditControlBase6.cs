/*
 * Keeps titles, toolbar and tab states, and the protection view in step with the tool, and handles
 * the toggle buttons and event unhooking. Tool_Ran and UpdateProtectedState move their work to the
 * UI thread before touching controls. UpdateToolbarButtonEnabledStates combines design mode, an
 * attached tool, SubjectInUse, protection and the force-disable flags into each button's enabled
 * state. The unsubscribe methods undo what the constructor and the subscribe methods attach and
 * are called from Dispose.
 */
using System;
using System.Windows.Forms;

using MivaNix;
using EventArgs = System.EventArgs;
using MivaNix.Display;
using MivaNix.ImageProcessing;
using Cognex.VisionProUI.Controls.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Controls
{
    public partial class ToolEditControlBase
    {
        #region Properties

        private void UpdateToolNameEverywhere()
        {
            if (Tool == null)
            {
                _mCachedToolName = "";
            }
            else
            {
                // An empty tool name falls back to the tool's full type name. The new title is
                // then written to every floating display and to the results window.
                _mCachedToolName = (Tool).Name == "" ? Tool.GetType().ToString() : Tool.Name;
            }
            string text = DisplayTitle();
            foreach (FloatingRecordCollectionDisplay floatingRecordCollectionDisplay in _mFloatingDisplays)
            {
                floatingRecordCollectionDisplay.Text = text;
            }
            if (_mFloatingResults != null)
            {
                _mFloatingResults.Text = ResultTitle();
            }
        }
        #endregion
        


        #region Methods

        private void TbbFloatingResults_Click(object sender, EventArgs e)
        {
            OnFloatingResultsClick(TbbFloatingResults.Checked);
        }

        private void TbbLocalDisplay_Click(object sender, EventArgs e)
        {
            OnLocalDisplayClick(TbbLocalDisplay.Checked);
        }

        private void TbbToolTips_Click(object sender, EventArgs e)
        {
            OnToolTipsClick(TbbToolTips.Checked);
        }

        private void Tool_Ran(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, and Tool.RunStatus is read on the calling thread before
                // the call is marshalled.
                Invoke(new ToolRan(UpdateStatusBar), new object[]
                {
                  Tool.RunStatus
                });
                return;
            }
            UpdateStatusBar(Tool.RunStatus);
        }

        private void UnsubscribeDisplayEvents(RecordCollectionDisplay recordCollectionDisplay)
        {
            // Undoes SubscribeDisplayEvents; unlike it, this method does not touch the stored
            // record key.
            recordCollectionDisplay.Changed -= Display_Changed;
            recordCollectionDisplay.RecordChange -= RecordsDisplay_RecordChange;
        }

        private void UnsubscribeFloatingDisplaysEvents()
        {
            _mFloatingDisplays.Clearing -= mFloatingDisplays_Clearing;
            _mFloatingDisplays.InsertedItem -= mFloatingDisplays_InsertedItem;
            _mFloatingDisplays.RemovingItem -= mFloatingDisplays_RemovingItem;
            _mFloatingDisplays.ReplacingItem -= mFloatingDisplays_ReplacingItem;
            _mFloatingDisplays.ReplacedItem -= mFloatingDisplays_ReplacedItem;
        }

        private void UnsubscribeStatusBarEvents()
        {
            SbrStatus.MouseMove -= sbrStatus_MouseMove;
            SbrStatus.MouseLeave -= sbrStatus_MouseLeave;
        }

        private void UnsubscribeToolStripEvents()
        {
            TbbElectric.Click -= TbbElectric_Click;
            TbbLocalDisplay.Click -= TbbLocalDisplay_Click;
            TbbFloatingResults.Click -= TbbFloatingResults_Click;
            TbbToolTips.Click -= TbbToolTips_Click;
            TbbObjectEditor.Click -= TbbObjectEditor_Click;
        }

        private void UpdateProtectedState()
        {
            if (InvokeRequired)
            {
                // Reruns itself on the UI thread because it adds and removes child controls.
                Invoke(new MethodInvoker(UpdateProtectedState));
                return;
            }
            UpdateToolbarButtonEnabledStates();
            bool flag = GuiProtectUtils.IsProtected(Tool);
            TabControl.Visible = !flag;
            if (flag)
            {
                // A protected tool hides the tabs, and any existing access control named
                // guiAccessCtl is removed and disposed before a new one is added. An unprotected
                // tool only removes it, so the first panel holds at most one.
                if (MainSplitContainer.Panel1.Controls.ContainsKey("guiAccessCtl"))
                {
                    Control guiAccessCtl = MainSplitContainer.Panel1.Controls["guiAccessCtl"];
                    MainSplitContainer.Panel1.Controls.Remove(guiAccessCtl);
                    guiAccessCtl.Dispose();
                }
                var guiProtectRemoveEdit = new GuiProtectRemoveEdit();
                guiProtectRemoveEdit.SetSubject(Tool);
                guiProtectRemoveEdit.Dock = DockStyle.Fill;
                guiProtectRemoveEdit.Name = "guiAccessCtl";
                MainSplitContainer.Panel1.Controls.Add(guiProtectRemoveEdit);
            }
            else if (MainSplitContainer.Panel1.Controls.ContainsKey("guiAccessCtl"))
            {
                Control guiAccessCtl = MainSplitContainer.Panel1.Controls["guiAccessCtl"];
                MainSplitContainer.Panel1.Controls.Remove(guiAccessCtl);
                guiAccessCtl.Dispose();
            }
            OnProtectedChanged(flag);
        }

        private void UpdateTabPageEnabledStates()
        {
            // Every tab page is enabled at design time or when a tool is attached, and disabled
            // otherwise.
            bool flag = DesignMode || Tool != null;
            int count = TabControl.TabPages.Count;
            for (int i = 0; i < count; i++)
            {
                TabControl.TabPages[i].Enabled = flag;
            }
        }

        private void UpdateToolbarButtonEnabledStates()
        {
            // The first flag means a tool is attached and the second means a tool is attached and
            // not in use; at design time both are true. For example, with a tool, SubjectInUse
            // false and no forced flags, every button is enabled except Protect, which its default
            // force flag keeps off.
            bool flag = DesignMode || Tool != null;
            bool flag2 = DesignMode || (Tool != null && !SubjectInUse);
            // While the subject is in use, the second flag is false outside design mode, so Run,
            // Electric, Save, Save As, Protect and the object editor are off; protection isn't
            // checked in this branch.
            if (SubjectInUse)
            {
                TbbRun.Enabled = flag2 && !_mForceDisableTbbRun;
                TbbElectric.Enabled = flag2 && !_mForceDisableTbbElectric;
                TbbLocalDisplay.Enabled = !_mForceDisableTbbLocalDisplay;
                TbbFloatingDisplay.Enabled = (flag && !_mForceDisableTbbFloatingDisplay);
                TbbOpen.Enabled = ((DesignMode || !SubjectInUse) && !_mForceDisableTbbOpen);
                TbbSave.Enabled = (flag2 && !_mForceDisableTbbSave);
                TbbSaveAs.Enabled = (flag2 && !_mForceDisableTbbSaveAs);
                TbbProtect.Enabled = (flag2 && !_mForceDisableTbbProtect);
                TbbReset.Enabled = (!SubjectInUse && !_mForceDisableTbbReset && GetSubjectPropertyInfo() != null);
                TbbFloatingResults.Enabled = !_mForceDisableTbbFloatingResults;
                TbbObjectEditor.Enabled = (flag2 && !_mForceDisableTbbProtect);
                TbbToolTips.Enabled = !_mForceDisableTbbToolTips;
                TbbHelp.Enabled = !_mForceDisableTbbHelp;
                return;
            }
            // Outside the in-use branch, a protected tool also turns the protect button off.
            bool flag3 = GuiProtectUtils.IsProtected(Tool);
            TbbRun.Enabled = (flag2 && !_mForceDisableTbbRun);
            TbbElectric.Enabled = (flag2 && !_mForceDisableTbbElectric);
            TbbLocalDisplay.Enabled = !_mForceDisableTbbLocalDisplay;
            TbbFloatingDisplay.Enabled = (flag && !_mForceDisableTbbFloatingDisplay);
            TbbOpen.Enabled = ((DesignMode || !SubjectInUse) && !_mForceDisableTbbOpen);
            TbbSave.Enabled = (flag2 && !_mForceDisableTbbSave);
            TbbSaveAs.Enabled = (flag2 && !_mForceDisableTbbSaveAs);
            TbbProtect.Enabled = (flag2 && !_mForceDisableTbbProtect && !flag3);
            TbbReset.Enabled = (!SubjectInUse && !_mForceDisableTbbReset && GetSubjectPropertyInfo() != null);
            TbbFloatingResults.Enabled = !_mForceDisableTbbFloatingResults;
            TbbObjectEditor.Enabled = (flag2 && !_mForceDisableTbbSaveAs);
            TbbToolTips.Enabled = !_mForceDisableTbbToolTips;
            TbbHelp.Enabled = !_mForceDisableTbbHelp;
        }
        #endregion
    }
}
