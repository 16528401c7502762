/*
 * Fills the control from its subject and keeps the tool's records up to date.
 * InitializeFromSubject refreshes the protection view and the status bar, rebuilds both records,
 * pushes the top record to the displays and updates titles. UpdateToolRecords asks the tool for
 * new current and last-run records, raises their change events and rebuilds the top record;
 * pushing that record to the displays is left to the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Rbbt;
using MivaNix;
using EventArgs = System.EventArgs;
using MivaNix.Display;
using MivaNix.ImageProcessing;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Controls
{
    public partial class ToolEditControlBase
    {
        /// <summary>
        /// The help button of the toolbar.
        /// </summary>
        public ToolStripButton HelpToolBarButton
        {
            get
            {
                return TbbHelp;
            }
        }

        /// <summary>
        /// Returns the status bar icon for a tool result.
        /// </summary>
        /// <param name="result">The tool result.</param>
        /// <returns>The icon to show.</returns>
        protected virtual Image GetStatusIcon(ToolResultConstants result)
        {
            // Accept, Warning and Reject map to icons 0 to 2; any other result, including Error,
            // gets icon 3.
            switch (result)
            {
                case ToolResultConstants.Accept:
                    return _mStatusIcons[0];
                case ToolResultConstants.Warning:
                    return _mStatusIcons[1];
                case ToolResultConstants.Reject:
                    return _mStatusIcons[2];
                default:
                    return _mStatusIcons[3];
            }
        }

        /// <summary>
        /// Called when the floating results window needs to be filled.
        /// </summary>
        protected virtual void InitializeFloatingResults()
        {
        }

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            UpdateProtectedState();
            if (Tool == null)
            {
                UpdateStatusBar(null);
                LblControlState.Text = Properties.Resources.RkNoToolAttached;
            }
            else
            {
                UpdateStatusBar(Tool.RunStatus);
                LblControlState.Text = "";
            }
            UpdateToolRecords(true, true);
            // Local display handlers are detached while its subject is replaced, then attached
            // again. Reattaching also calls the record-change handler, so the stored key follows
            // the new selection.
            UnsubscribeDisplayEvents(MRecordCollectionDisplay);
            PushRecordsToDisplays();
            SubscribeDisplayEvents(MRecordCollectionDisplay);
            UpdateToolNameEverywhere();
        }

        /// <summary>
        /// Raises the current record changed event.
        /// </summary>
        protected virtual void OnCurrentRecordChanged()
        {
            var currentRecordChanged = CurrentRecordChanged;
            if (currentRecordChanged != null)
            {
                currentRecordChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Opens a new floating display.
        /// </summary>
        protected virtual void OnFloatingDisplayClick()
        {
            // Delegate queuing and in-use state are copied to the new display before it is added,
            // because adding fires InsertedItem, and FloatingDisplayAdded shows the form at once.
            var floatingRecordCollectionDisplay = new FloatingRecordCollectionDisplay();
            ((IMultiThreadedComponent)floatingRecordCollectionDisplay).EnableDelegateQueuing = EnableDelegateQueuing;
            ((IMultiThreadedComponent)floatingRecordCollectionDisplay).SubjectInUse = SubjectInUse;
            _mFloatingDisplays.Add(floatingRecordCollectionDisplay);
        }

        private void UpdateToolRecords(bool updateCurrent, bool updateLastRun)
        {
            // Without a tool, both records are cleared and both change events fire whatever the
            // two flags say.
            if (Tool == null)
            {
                _mCurrentRecord = null;
                OnCurrentRecordChanged();
                _mLastRunRecord = null;
                OnLastRunRecordChanged();
            }
            else
            {
                if (updateCurrent)
                {
                    AssertSafe();
                    // A failure while creating the current record is swallowed, and the previous
                    // current record stays; the last-run path has no such guard, so its exceptions
                    // reach the caller.
                    try
                    {
                        _mCurrentRecord = Tool.CreateCurrentRecord();
                        OnCurrentRecordChanged();
                    }
                    catch
                    {
                    }
                }
                if (updateLastRun)
                {
                    AssertSafe();
                    _mLastRunRecord = Tool.CreateLastRunRecord();
                    OnLastRunRecordChanged();
                }
            }
            // The top record is rebuilt on every path, and then ToolRecordsUpdated receives the
            // flags as passed.
            RebuildTopRecord();
            ToolRecordsUpdated(updateCurrent, updateLastRun);
        }
    }
}
