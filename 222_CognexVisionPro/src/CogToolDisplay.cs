/*
 * A records display that shows an ICogTool's current and last-run records, plus an optional user
 * record, as subrecords of one top-level CogRecord that is assigned to Subject. Setting Tool
 * unsubscribes from the old tool and clears the top record. It then rebuilds the records, taking
 * the sync object's lock when it is called off the sync thread and skipping the build if the lock
 * is not obtained, and finally subscribes to Changed. A Changed event with the current or last-run
 * state flag rebuilds only those records on the UI thread. The user record is re-added after each
 * rebuild so it stays in the tree.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System.Threading;

namespace Cognex.VisionPro
{
    public class CogToolDisplay : CogRecordsDisplayBase
    {
      // Constructors/destructors

        public CogToolDisplay()
        {
          // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The one top record lives as long as the control; each rebuild clears or replaces its
            // subrecords and assigns it to Subject again.
            mTop = new CogRecord();
        }

        protected override void Dispose( bool disposing )
        {
            // Unhook from the tool so that its later changes no longer call into this disposed
            // control.
            if (disposing && mTool != null)
            {
                mTool.Changed -= this.mTool_Changed;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose (disposing);
        }

      // Methods

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

      // Properties

        public ICogTool Tool
        {
            get {return mTool;}
            set
            {
                // Assigning the same tool again is a no-op, so the Changed handler is never
                // attached twice.
                if (mTool == value) return;

                if (mTool != null)
                {
                    mTool.Changed -= this.mTool_Changed;
                }

                // Clear first so the old tool's records and the user record don't linger; the user
                // record is added back below.
                mTop.SubRecords.Clear();

                mTool = value;
                mCurrent = null;
                mLastRun = null;

                bool doTool = true;
                bool toolLocked = false;
                // A lock is taken only when a sync object exists and its ThreadID differs from the
                // caller's thread. If TryLock fails, doTool is false and no tool records are
                // built, so only the user record shows until the next Changed event.
                if (mTool != null && mSync != null && mSync.ThreadID != Thread.CurrentThread.ManagedThreadId)
                {
                    toolLocked = mSync.TryLock();
                    doTool = toolLocked;
                }

                if (doTool)
                {
                    try
                    {
                        // The finally block releases the lock even if record creation throws.
                        GetToolRecords(true, true);
                    }
                    finally
                    {
                        if (toolLocked)
                        {
                            mSync.Unlock();
                        }
                    }
                }

                if (mUser != null)
                {
                    // Subrecords are keyed by RecordKey, so a user record whose key matches a tool
                    // record replaces it.
                    mTop.SubRecords[mUser.RecordKey] = mUser;
                }

                Subject = mTop;

                if (mTool != null)
                {
                    // The handler is attached only after the initial build, so events from the new
                    // tool can't race with it.
                    mTool.Changed += this.mTool_Changed;
                }
            }
        }

        public ICogRecord UserRecord
        {
            get {return mUser;}
            set
            {
                // Rebuilds from the cached current and last-run records without asking the tool
                // again; Clear drops the previous user record.
                mTop.SubRecords.Clear();

                if (mCurrent != null)
                {
                    mTop.SubRecords[mCurrent.RecordKey] = mCurrent;
                }

                if (mLastRun != null)
                {
                    mTop.SubRecords[mLastRun.RecordKey] = mLastRun;
                }

                mUser = value;

                if (mUser != null)
                {
                    mTop.SubRecords[mUser.RecordKey] = mUser;
                }

                Subject = mTop;
            }
        }

        /// <summary>
        /// Only the Tool setter reads this, so it must be set before Tool to guard the initial
        /// build.
        /// </summary>
        public CogSyncObject ToolSyncObject
        {
            get {return mSync;}
            set { mSync = value;}
        }

      // Fields

        private const long CurrentRecordStateFlag = 1L;
        /// <summary>
        /// Bit flags tested against StateFlags. For example, StateFlags 3 rebuilds both records,
        /// and 2 rebuilds only the last-run record.
        /// </summary>
        private const long LastRunRecordStateFlag = 2L;

        private ICogTool mTool;
        private CogSyncObject mSync;
        private ICogRecord mCurrent;
        private ICogRecord mLastRun;
        private ICogRecord mUser;

        private ICogRecord mTop;

        private System.ComponentModel.Container components;
      
      // Private functions

        private void mTool_Changed(object sender, CogChangedEventArgs e)
        {
            bool doCurrent = (e.StateFlags & CurrentRecordStateFlag) != 0,
                doLastRun = (e.StateFlags & LastRunRecordStateFlag) != 0;

            if (doCurrent || doLastRun)
            {
                // The event may come from another thread. Invoke waits while this handler runs
                // again on the UI thread, and the call then returns without doing the work twice.
                if (InvokeRequired)
                {
            		Invoke(new CogChangedEventHandler(mTool_Changed), new object[] {sender, e});
                    return;
                }
   
                GetToolRecords(doCurrent, doLastRun);
                if (mUser != null)
                {
                    mTop.SubRecords[mUser.RecordKey] = mUser;
                }
                Subject = mTop;
            }
        }

        /// <summary>
        /// With no tool, the cached records are cleared. Otherwise each requested record is created
        /// fresh from the tool and stored under its RecordKey, replacing any earlier entry with the
        /// same key.
        /// </summary>
        private void GetToolRecords(bool doCurrent, bool doLastRun)
        {
            if (mTool == null)
            {
                mCurrent = null;
                mLastRun = null;
                return;
            }
            else
            {
                if (doCurrent)
                {
                    mCurrent = mTool.CreateCurrentRecord();
                    mTop.SubRecords[mCurrent.RecordKey] = mCurrent;
                }
                if (doLastRun)
                {
                    mLastRun = mTool.CreateLastRunRecord();
                    mTop.SubRecords[mLastRun.RecordKey] = mLastRun;
                }
            }
        }
    }
}
