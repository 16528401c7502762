/*
 * Holds the control's state and settings: the subject, the three records behind the top record,
 * the flags that force each toolbar button off, local display visibility, file dialogs and
 * designer initialization. The record setters raise their change events and rebuild the top
 * record. Each force-disable setter recomputes all button states, but only when its value actually
 * changes. BeginInit and EndInit bracket designer setup; while they run, AutoCreateTool is
 * readable and writable, and EndInit may create the default tool through the subject property.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Cognex.Rbbt;
using MivaNix;
using Rectangle = System.Drawing.Rectangle;
using InvalidOperationException = System.InvalidOperationException;
using EventArgs = System.EventArgs;
using MivaNix.Display;
using MivaNix.ImageProcessing;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Controls
{
    public partial class ToolEditControlBase
    {
        #region Private members

        /// <summary>The subject protected property.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Object Subject
        {
            // Hidden from the designer; reads and writes go straight to GetSubject and SetSubject.
            get
            {
                return GetSubject();
            }
            set
            {
                SetSubject(value);
            }
        }


        /// <summary>
        /// Last run status message as it arrived, line breaks included; UpdateStatusBar sets it and
        /// the status tooltip shows it.
        /// </summary>
        private string _mRunStatusRaw;


        /// <summary>
        /// The current record of the tool.
        /// </summary>
        protected internal Record CurrentRecord
        {
            get
            {
                return _mCurrentRecord;
            }
            set
            {
                // Setting a record raises its change event and rebuilds the top record, but the
                // displays are not updated until PushRecordsToDisplays is called; the other two
                // record setters behave the same way.
                _mCurrentRecord = value;
                OnCurrentRecordChanged();
                RebuildTopRecord();
            }
        }


        private Record _mCurrentRecord;

        private bool _mForceDisableTbbElectric;

        private bool _mForceDisableTbbFloatingDisplay;

        private bool _mForceDisableTbbFloatingResults;

        private bool _mForceDisableTbbHelp;

        private bool _mForceDisableTbbLocalDisplay;

        private bool _mForceDisableTbbOpen;

        private bool _mForceDisableTbbReset;

        private bool _mForceDisableTbbRun;

        private bool _mForceDisableTbbSave;

        private bool _mForceDisableTbbSaveAs;

        private bool _mForceDisableTbbToolTips;

        /// <summary>
        /// The last run record of the tool.
        /// </summary>
        protected internal Record LastRunRecord
        {
            get
            {
                return _mLastRunRecord;
            }
            set
            {
                _mLastRunRecord = value;
                OnLastRunRecordChanged();
                RebuildTopRecord();
            }
        }


        private Record _mLastRunRecord;

        private bool _mOnResizeInvoked;

        /// <summary>
        /// In use while a floating display is being closed or removed; it keeps
        /// FloatingDisplay_FormClosing and FloatingDisplayRemoved from starting each other again.
        /// </summary>
        private readonly InUseFlag _mStartedToCloseFlag = new InUseFlag();

        /// <summary>
        /// Loaded once in the constructor and indexed by GetStatusIcon.
        /// </summary>
        private readonly Image[] _mStatusIcons;

        /// <summary>
        /// Container whose subrecords RebuildTopRecord refills and which every display shows.
        /// </summary>
        private Record _mTopRecord;

        /// <summary>
        /// The user defined record.
        /// </summary>
        protected internal Record UserRecord
        {
            get
            {
                return _mUserRecord;
            }
            set
            {
                _mUserRecord = value;
                OnUserRecordChanged();
                RebuildTopRecord();
            }
        }


        private Record _mUserRecord;


        #endregion

        #region Public and protected properties, methods, and events

        private bool _mLocalDisplayVisible = true;

        /// <summary>
        /// Whether the local display is visible.
        /// </summary>
        [DefaultValue(true)]
        public bool LocalDisplayVisible
        {
            get
            {
                return _mLocalDisplayVisible;
            }
            set
            {
                // True when the value changes; every side effect, including the changing and
                // changed hooks, runs only then, so setting the same value twice does nothing.
                bool flag = !(value == _mLocalDisplayVisible);
                if (flag)
                {
                    OnLocalDisplayVisibleChanging();
                }
                if (value)
                {
                    if (flag)
                    {
                        SetLocalDisplayVisible(true);
                        // Panel2 holds the local display; collapsing it gives the whole width to
                        // the settings tabs.
                        MainSplitContainer.Panel2Collapsed = false;
                    }
                }
                else
                {
                    if (flag)
                    {
                        SetLocalDisplayVisible(false);
                        MainSplitContainer.Panel2Collapsed = true;
                    }
                }
                if (flag)
                {
                    OnLocalDisplayVisibleChanged();
                }
            }
        }

        protected bool ForceDisableTbbElectric
        {
            get
            {
                return _mForceDisableTbbElectric;
            }
            set
            {
                if (value != _mForceDisableTbbElectric)
                {
                    _mForceDisableTbbElectric = value;
                    UpdateToolbarButtonEnabledStates();
                }
            }
        }

        protected bool ForceDisableTbbFloatingDisplay
        {
            get
            {
                return _mForceDisableTbbFloatingDisplay;
            }
            set
            {
                if (value != _mForceDisableTbbFloatingDisplay)
                {
                    _mForceDisableTbbFloatingDisplay = value;
                    UpdateToolbarButtonEnabledStates();
                }
            }
        }

        protected bool ForceDisableTbbFloatingResults
        {
            get
            {
                return _mForceDisableTbbFloatingResults;
            }
            set
            {
                if (value != _mForceDisableTbbFloatingResults)
                {
                    _mForceDisableTbbFloatingResults = value;
                    UpdateToolbarButtonEnabledStates();
                }
            }
        }

        protected bool ForceDisableTbbHelp
        {
            get
            {
                return _mForceDisableTbbHelp;
            }
            set
            {
                if (value != _mForceDisableTbbHelp)
                {
                    _mForceDisableTbbHelp = value;
                    UpdateToolbarButtonEnabledStates();
                }
            }
        }

        protected bool ForceDisableTbbLocalDisplay
        {
            get
            {
                return _mForceDisableTbbLocalDisplay;
            }
            set
            {
                if (value != _mForceDisableTbbLocalDisplay)
                {
                    _mForceDisableTbbLocalDisplay = value;
                    UpdateToolbarButtonEnabledStates();
                }
            }
        }

        protected bool ForceDisableTbbOpen
        {
            get
            {
                return _mForceDisableTbbOpen;
            }
            set
            {
                if (value != _mForceDisableTbbOpen)
                {
                    _mForceDisableTbbOpen = value;
                    UpdateToolbarButtonEnabledStates();
                }
            }
        }

        /// <summary>
        /// Starts as true, so the protect button stays disabled until a derived control clears this
        /// flag.
        /// </summary>
        private bool _mForceDisableTbbProtect = true;

        protected bool ForceDisableTbbProtect
        {
            get
            {
                return _mForceDisableTbbProtect;
            }
            set
            {
                if (value != _mForceDisableTbbProtect)
                {
                    _mForceDisableTbbProtect = value;
                    UpdateToolbarButtonEnabledStates();
                }
            }
        }

        protected bool ForceDisableTbbReset
        {
            get
            {
                return _mForceDisableTbbReset;
            }
            set
            {
                if (value != _mForceDisableTbbReset)
                {
                    _mForceDisableTbbReset = value;
                    UpdateToolbarButtonEnabledStates();
                }
            }
        }

        protected bool ForceDisableTbbRun
        {
            get
            {
                return _mForceDisableTbbRun;
            }
            set
            {
                if (value != _mForceDisableTbbRun)
                {
                    _mForceDisableTbbRun = value;
                    UpdateToolbarButtonEnabledStates();
                }
            }
        }

        protected bool ForceDisableTbbSave
        {
            get
            {
                return _mForceDisableTbbSave;
            }
            set
            {
                if (value != _mForceDisableTbbSave)
                {
                    _mForceDisableTbbSave = value;
                    UpdateToolbarButtonEnabledStates();
                }
            }
        }

        protected bool ForceDisableTbbSaveAs
        {
            get
            {
                return _mForceDisableTbbSaveAs;
            }
            set
            {
                if (value != _mForceDisableTbbSaveAs)
                {
                    _mForceDisableTbbSaveAs = value;
                    UpdateToolbarButtonEnabledStates();
                }
            }
        }

        protected bool ForceDisableTbbToolTips
        {
            get
            {
                return _mForceDisableTbbToolTips;
            }
            set
            {
                if (value != _mForceDisableTbbToolTips)
                {
                    _mForceDisableTbbToolTips = value;
                    UpdateToolbarButtonEnabledStates();
                }
            }
        }

        private bool _mAutoCreateSubject = true;


        /// <summary>
        /// Whether the status bar shows a sizing grip.
        /// </summary>
        public bool ShowResizeGrip
        {
            get
            {
                return SbrStatus.SizingGrip;
            }
            set
            {
                SbrStatus.SizingGrip = value;
            }
        }

        /// <summary>
        /// Whether electric runs are suspended.
        /// </summary>
        public bool SuspendElectricRuns { get; set; }

        /// <summary>
        /// The order in which the records are shown.
        /// </summary>
        protected virtual RecordSortOrderConstants RecordSortOrder
        {
            get
            {
                // The base order is current, then last run, then user; derived controls override
                // this to reorder the top record.
                return RecordSortOrderConstants.CurrentAndLastRunAndUser;
            }
        }

        /// <summary>
        /// The edited tool.
        /// </summary>
        protected ITool Tool
        {
            get
            {
                // Hard cast of the subject, so a subject that is not an ITool makes this getter
                // throw; null passes through as null.
                return (ITool)GetSubject();
            }
        }

        [Description("Design time only property. Creates the underlying tool when true.")]
        [DefaultValue(true)]
        public bool AutoCreateTool
        {
            get
            {
                // Readable and writable only at design time or between BeginInit and EndInit; at
                // any other time both accessors throw InvalidOperationException.
                if (DesignMode || _mExecuteDesignerCode)
                {
                    return _mAutoCreateSubject;
                }
                throw new InvalidOperationException(Properties.Resources.RkAutoCreateGetError);
            }
            set
            {
                if (DesignMode || _mExecuteDesignerCode)
                {
                    _mAutoCreateSubject = value;
                    return;
                }
                throw new InvalidOperationException(Properties.Resources.RkAutoCreateSetError);
            }
        }

        /// <summary>
        /// The file the tool was last opened from or saved to.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Filename { get; private set; } = "";

        /// <summary>
        /// Returns the minimum width of the control.
        /// </summary>
        protected virtual int BoundsCoreMinWidth()
        {
            // The minimum width is the tab area's right edge, plus 100 pixels of room when the
            // local display is visible. For example, a right edge of 489 gives 589 with the
            // display visible and 489 without it.
            Rectangle rectangle = ComputeTabRect();
            if (!LocalDisplayVisible)
            {
                return rectangle.Right;
            }
            return rectangle.Right + 100;
        }

        /// <summary>
        /// Shows a file dialog for tool files.
        /// </summary>
        /// <param name="fileDialog">The dialog to show.</param>
        protected bool BrowseToFile(FileDialog fileDialog)
        {
            FileInfo fileInfo = null;
            // A known Filename makes the dialog start in that file's folder; an empty one leaves
            // the dialog's own default.
            if (!string.IsNullOrEmpty(Filename))
            {
                fileInfo = new FileInfo(Filename);
            }
            if (fileInfo != null)
            {
                fileDialog.InitialDirectory = fileInfo.DirectoryName;
            }
            if (fileDialog is SaveFileDialog)
            {
                fileDialog.Filter = Properties.Resources.RkBinaryVPPFileFormatFilter;
                fileDialog.FilterIndex = 1;
            }
            else
            {
                fileDialog.Filter = Properties.Resources.RkVPPFileFilter;
            }
            // Set here for every dialog, which replaces the true that OnOpenClick sets before
            // calling this method.
            fileDialog.RestoreDirectory = false;
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // A save target is taken at once; an opened file only once it has loaded.
                if (fileDialog is SaveFileDialog)
                {
                    Filename = fileDialog.FileName;
                    OnFilenameChanged(EventArgs.Empty);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a floating results control or window for the vision tool.
        /// </summary>
        /// <returns>floating results control or window for the vision tool</returns>
        protected virtual Control CreateFloatingResultsControl()
        {
            return null;
        }

        /// <summary>
        /// Runs the tool in electric mode.
        /// </summary>
        protected virtual void ElectricRunMethod()
        {
            // A true SuspendElectricRuns skips electric runs; the toolbar Run button goes through
            // OnRunClick and is not affected.
            if (SuspendElectricRuns)
            {
                return;
            }
            Tool.Run();
            GC.Collect();
        }
        #endregion

        #region Designer code

        private bool _mExecuteDesignerCode;

        void ISupportInitialize.BeginInit()
        {
            // While this is true, AutoCreateTool may be read and set outside design mode.
            _mExecuteDesignerCode = true;
        }

        void ISupportInitialize.EndInit()
        {
            // The default tool is created only at run time, and only when
            // AutoCreateTool is left on. A missing subject property throws.
            if (_mAutoCreateSubject && !DesignMode)
            {
                // Runs before the flag is cleared, so the subject property setter still sees
                // designer initialization in progress.
                PropertyInfo subjectPropertyInfo = GetSubjectPropertyInfo();
                if (subjectPropertyInfo == null)
                {
                    throw new ApplicationException(Properties.Resources.RkSubjectPropertyMissingError);
                }
                subjectPropertyInfo.SetValue(this, Activator.CreateInstance(subjectPropertyInfo.PropertyType), null);
            }
            _mExecuteDesignerCode = false;
            ResumeLayout(true);
            // The state label is placed 4 pixels above the status strip after layout resumes.
            LblControlState.Top = SbrStatus.Top - LblControlState.Height - 4;
        }
        #endregion
    }
}
