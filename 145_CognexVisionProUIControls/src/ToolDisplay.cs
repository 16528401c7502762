using System;
using System.ComponentModel;
using MivaNix;
using MivaNix.Display;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls
{

/// <summary>
///  A control for displaying and running a single VisionPro tool.
/// </summary>
/// <remarks>
///  <para> <b>Required Operator privilege</b></para>
///  <para> <b>Required DetailedRight</b></para>
///  <list type="table">
///   <listheader>
///     <term>Operation</term><description>Minimum Permission Level</description>
///   </listheader>
///   <item>
///     <term>Run the specified tool</term><description>Tool</description>
///   </item>
/// </list>
/// </remarks>
public class ToolDisplay : RecordCollectionDisplay
{
        /// <summary>
        /// Bits tested against ChangedEventArgs.StateFlags. Flags of 12 (4 | 8) rebuild both
        /// records, while 4 rebuilds only the current record. Events without either bit are
        /// ignored.
        /// </summary>
        private const long CurrentRecordFlag = 4L;
        private const long LastRunRecordFlag = 8L;

        /// <summary>
        /// Construct a visual component that knows how to paint a
        /// named tool. The tool is normally specified with the property
        /// ToolName, but can be specified in the designer.
        /// </summary>
        public ToolDisplay()
            : base()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // _mTop is created once and always used as Subject; only its sub records are replaced.
            _mTop = new Record();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _mTool != null)
            {
                _mTool.Changed -= mTool_Changed;
            }
            if (disposing && null != _components)
            {
                _components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void GetToolRecords(bool doCurrent, bool doLastRun)
        {
            // Without a tool both cached records are dropped. _mTop is not touched here, so
            // callers clear it.
            if (_mTool == null)
            {
                _mCurrent = null;
                _mLastRun = null;
                return;
            }

            if (doCurrent)
            {
                // Only the requested record is recreated; the other keeps its earlier instance.
                // SetRecord stores the record under its RecordKey.
                _mCurrent = _mTool.CreateCurrentRecord();
                RecordExtension.SetRecord(_mTop.SubRecords, _mCurrent.RecordKey, _mCurrent);
            }

            if (doLastRun)
            {
                _mLastRun = _mTool.CreateLastRunRecord();
                RecordExtension.SetRecord(_mTop.SubRecords, _mLastRun.RecordKey, _mLastRun);
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container _components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._components = new System.ComponentModel.Container();
        }


        private Record _mCurrent = null;
        private Record _mLastRun = null;
        private ITool _mTool;
        private Record _mTop = null;
        private Record _mUser = null;
        private void mTool_Changed(object sender, ChangedEventArgs e)
        {
            bool changedCurrent = ((e.StateFlags & CurrentRecordFlag) != 0);
            bool changedLastRun = ((e.StateFlags & LastRunRecordFlag) != 0);
            if (changedCurrent || changedLastRun)
            {
                // Changed may arrive on a worker thread, while records and Subject must be updated
                // on the UI thread.
                if (this.InvokeRequired)
                {
                    IAsyncResult async = BeginInvoke(new EventHandler<ChangedEventArgs>(mTool_Changed), new object[] { sender, e });

                    // Waits in 300 ms slices until the UI thread has run the handler, so the
                    // raising thread does not continue until the display has taken its records.
                    while (!async.IsCompleted && !async.AsyncWaitHandle.WaitOne(300, false))
                    {
                    }

                    // EndInvoke rethrows on this thread any exception raised by the handler on the
                    // UI thread.
                    EndInvoke(async);
                    return;
                }

                GetToolRecords(changedCurrent, changedLastRun);
                if (_mUser != null)
                {
                    RecordExtension.SetRecord(_mTop.SubRecords, _mUser.RecordKey, _mUser);
                }
                this.Subject = _mTop;
            }
        }
        /// <summary>
        /// Get/Set the tool to be displayed. The connection provider must
        /// already be set before setting the tool.
        /// </summary>
        public MivaNix.ITool Tool
        {
            get
            {
                return _mTool;
            }
            set
            {
                // The same tool does nothing, which also avoids subscribing to Changed twice.
                if (StaticUtilities.IsSameReference(_mTool, value) == true)
                {
                    return;
                }

                if (_mTool != null)
                {
                    // Unhooked before replacement so the old tool can no longer update this
                    // display.
                    _mTool.Changed -= mTool_Changed;
                }

                // Removes the old tool's records and the user record; the user record is added
                // back below.
                _mTop.SubRecords.Clear();

                _mTool = value;
                _mCurrent = null;
                _mLastRun = null;

                /*
                 * Note that we attempt to lock down the tool's record next so that we can get both the 
                 * current and lastrun records closest to each other in time.
                 */
                bool   setRecordMan = true;
                bool   releaseRecordState = false;
                // The lock is taken only when the sync object's ThreadID is another thread. If
                // TryLock fails, no records are read, and _mTop holds at most the user record
                // until a later Changed event.
                if (_mTool != null && ToolSyncObject != null && ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
                {
                    releaseRecordState = ToolSyncObject.TryLock();
                    setRecordMan = releaseRecordState;
                }

                if (setRecordMan)
                {
                    try
                    {
                        this.GetToolRecords(true, true);
                    }
                    finally
                    {
                        // Unlock only when this setter obtained the lock itself.
                        if (releaseRecordState)
                        {
                            ToolSyncObject.Unlock();
                        }
                    }
                }
                if (_mUser != null)
                {
                    RecordExtension.SetRecord(_mTop.SubRecords, _mUser.RecordKey, _mUser);
                }

                this.Subject = _mTop;

                // Subscribed last, so a Changed event cannot act before _mTop is built.
                if (_mTool != null)
                {
                    _mTool.Changed += mTool_Changed;
                }
            }
        }
        /// <summary>
        /// Get/Set an optional record that should be displayed in addition to
        /// the current and last run records. The user record's graphics
        /// will be superimposed over the last run and current records.
        /// </summary>
        public Record UserRecord
        {
            get
            {
                return _mUser;
            }
            set
            {
                // Rebuilt from the cached records so the user record is always added last. A
                // replaced user record is removed, and null simply leaves it out.
                _mTop.SubRecords.Clear();

                if (_mCurrent != null)
                {
                    RecordExtension.SetRecord(_mTop.SubRecords,_mCurrent.RecordKey, _mCurrent);
                }
                if (_mLastRun != null)
                {
                    RecordExtension.SetRecord(_mTop.SubRecords,_mLastRun.RecordKey, _mLastRun);
                }

                _mUser = value;
                if (_mUser != null)
                {
                    RecordExtension.SetRecord(_mTop.SubRecords,_mUser.RecordKey, _mUser);
                }

                this.Subject = _mTop;
            }
        }
        /// <summary>
        /// Get/set a SyncObject used to lock the tool being displayed. This is needed to allow this
        /// control to get the record consistently with the query results.
        /// </summary>
        public SyncObject ToolSyncObject { get; set; }
    }
}
