using System;
using System.Windows.Forms;
using Cognex.VisionPro.QuickBuild.IO;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// The base of the I/O explorer's pages (no part held it): a page shows the I/O of a job manager and, where it
    /// configures one device, that device (its subject). Setting either runs the Changing/Changed hooks around the
    /// change; a page follows its job manager's state (online or running) through <see cref="OnlineOrRunningChanged"/>.
    /// </summary>
    public class CogIOBaseControl : UserControl
    {
        private CogJobManager mJobManager;
        private CogIODevice mSubject;
        private bool mVisualIndicator;
        private bool mToolTipsEnabled = true;
        private ImageList mBaseImageList;

        public CogJobManager JobManager
        {
            get { return mJobManager; }
            set
            {
                if (ReferenceEquals(value, mJobManager))
                    return;
                JobManagerChanging();
                if (mJobManager != null)
                    mJobManager.StateChanged -= JobManager_StateChanged;
                mJobManager = value;
                if (mJobManager != null)
                    mJobManager.StateChanged += JobManager_StateChanged;
                JobManagerChanged();
            }
        }

        /// <summary>The device the page configures (null on pages that show all devices).</summary>
        public CogIODevice Subject
        {
            get { return mSubject; }
            set
            {
                SubjectChanging();
                mSubject = value;
                SubjectChanged();
            }
        }

        /// <summary>Whether the page marks the lines' live state (the explorer's visual indicator).</summary>
        public bool VisualIndicator
        {
            get { return mVisualIndicator; }
            set
            {
                mVisualIndicator = value;
                OnVisualIndicator();
            }
        }

        /// <summary>True while the job manager is not stopped: the pages then lock their editing.</summary>
        public bool IsOnlineOrRunning
        {
            get { return mJobManager != null && mJobManager.State != CogJobManagerStateConstants.Stopped; }
        }

        /// <summary>The label over the page that shows its help text (the page hides it once used).</summary>
        protected Label msgLabel;

        public CogIOBaseControl()
        {
            msgLabel = new Label { AutoSize = true, Location = new System.Drawing.Point(8, 40), BackColor = System.Drawing.SystemColors.Window };
            Controls.Add(msgLabel);
        }

        /// <summary>The sorter of the page's list (the page flips its order and column on a column click).</summary>
        protected CogListViewColumnSorter ColumnSorter = new CogListViewColumnSorter();

        /// <summary>The help text a page shows for creating a device.</summary>
        public string ChangeHelpTextMessage
        {
            get { return msgLabel.Text; }
            set { msgLabel.Text = value; }
        }

        /// <summary>Whether the page shows its tool tips; a page sets or clears them in <see cref="OnToolTipsEnableChanged"/>.</summary>
        public bool ToolTipsEnabled
        {
            get { return mToolTipsEnabled; }
            set
            {
                if (value == mToolTipsEnabled)
                    return;
                mToolTipsEnabled = value;
                OnToolTipsEnableChanged();
            }
        }

        /// <summary>The pages' list images: 0 the ascending and 1 the descending sort arrow of a column.</summary>
        protected ImageList BaseImageList
        {
            get
            {
                if (mBaseImageList == null)
                {
                    mBaseImageList = new ImageList { ImageSize = new System.Drawing.Size(16, 16) };
                    mBaseImageList.Images.Add(SortArrow(true));
                    mBaseImageList.Images.Add(SortArrow(false));
                }
                return mBaseImageList;
            }
        }

        private static System.Drawing.Bitmap SortArrow(bool up)
        {
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(16, 16);
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
            {
                System.Drawing.Point[] tri = up
                    ? new[] { new System.Drawing.Point(4, 10), new System.Drawing.Point(12, 10), new System.Drawing.Point(8, 5) }
                    : new[] { new System.Drawing.Point(4, 6), new System.Drawing.Point(12, 6), new System.Drawing.Point(8, 11) };
                g.FillPolygon(System.Drawing.SystemBrushes.ControlDark, tri);
            }
            return bmp;
        }

        protected virtual void OnToolTipsEnableChanged()
        {
        }

        public virtual void RefreshAll()
        {
            UpdateView();
        }

        public virtual void JobManagerChanging()
        {
            UpdateView();
        }

        public virtual void JobManagerChanged()
        {
            UpdateView();
        }

        /// <summary>Called when another page is brought to the front; a page ends its open edits.</summary>
        public virtual void LostControlFocus()
        {
        }

        /// <summary>Called when the lines' polarity changed elsewhere; a page that shows it redraws.</summary>
        public virtual void UpdatePolarity()
        {
        }

        protected virtual void SubjectChanging()
        {
        }

        protected virtual void SubjectChanged()
        {
        }

        protected virtual void UpdateView()
        {
        }

        protected virtual void OnVisualIndicator()
        {
        }

        protected virtual void OnJobAdded(CogJob job)
        {
        }

        protected virtual void OnJobRemoved(CogJob job)
        {
        }

        protected virtual void OnlineOrRunningChanged()
        {
        }

        private void JobManager_StateChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(OnlineOrRunningChanged));
            else
                OnlineOrRunningChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && mJobManager != null)
                mJobManager.StateChanged -= JobManager_StateChanged;
            if (disposing && mBaseImageList != null)
                mBaseImageList.Dispose();
            base.Dispose(disposing);
        }
    }
}
