/*
 * Draws per-job status icons beside the labels of a WinForms tree view bound to a QuickBuild job
 * manager. Setting Subject subscribes to the manager's events and to each job's events. Those
 * handlers, which may run on other threads, marshal to the UI thread and invalidate either the
 * whole control or a small strip beside one node. OnPaint then draws icons from an embedded image
 * list to the right of each node's text: the last run result, and whether the job is live, looping
 * or off. JobStates caches each job's last result by index, so a repeated result causes no
 * repaint.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	[ToolboxItem(false)]
	public class CogJobManagerTreeView : System.Windows.Forms.TreeView
	{
		private QuickBuild.CogJobManager mJobManager;
        const int WM_PAINT   =  0x0F;
        const int WM_LBUTTONDBLCLK  = 0x0203;
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Last seen run result per job index, or -1 when the job has no run status; kept in the
        /// same order as the manager's jobs and rebuilt when jobs are added or removed.
        /// </summary>
        ArrayList JobStates = new ArrayList();
        /// <summary>
        /// Width in pixels of the strip right of a node label that job_Ran invalidates; starting at
        /// Right+1 it covers both the result icon at Right+5..17 and the state icon at
        /// Right+20..32.
        /// </summary>
        int maxEraseWidth = 50;

        /// <summary>
        /// Indexes into imageList1; they must match the order of the AddIcon calls in the
        /// constructor, because icons are appended in that sequence.
        /// </summary>
        const int mAcceptPosition = 0;
        const int mErrorPosition = 1;
        const int mRejectPosition = 2;
        const int mWarnPosition = 3;
        const int mLivePosition = 4;
        const int mLoopPosition = 5;
        const int mRunPosition = 6;
        const int mAcqTimeoutPosition = 7;

        //Event Handler for when someone double click on the testree.
        public delegate void CogJobTreeViewDoubleClickEventHandler(object sender, EventArgs args);
        [Description("Event fired when a toggle button is pressed.")]
        public event CogJobTreeViewDoubleClickEventHandler TreeViewDoubleClick;

		public CogJobManagerTreeView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();

            imageList1 = new ImageList(components);
            
            // Each icon's image list index equals its call position here.
            AddIcon(executingAssembly, "Cognex.VisionPro.QuickBuild.Icons.StatusAccept.ico");
            AddIcon(executingAssembly, "Cognex.VisionPro.QuickBuild.Icons.StatusError.ico");
            AddIcon(executingAssembly, "Cognex.VisionPro.QuickBuild.Icons.StatusReject.ico");
            AddIcon(executingAssembly, "Cognex.VisionPro.QuickBuild.Icons.StatusWarn.ico");
            AddIcon(executingAssembly, "Cognex.VisionPro.QuickBuild.Icons.LiveVideo.ico");
            AddIcon(executingAssembly, "Cognex.VisionPro.QuickBuild.Icons.Loop.ico");
            AddIcon(executingAssembly, "Cognex.VisionPro.QuickBuild.Icons.Run.ico");
            AddIcon(executingAssembly, "Cognex.VisionPro.QuickBuild.Icons.AcqTimeout.ico");
            ImageList = imageList1;
        }

        /// <summary>
        /// Reads one embedded icon resource and appends it to imageList1, closing the stream
        /// afterwards.
        /// </summary>
        private void AddIcon(System.Reflection.Assembly assembly, string resourceName)
        {
            using (System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName))
            using (Icon icon = new Icon(stream))
                imageList1.Images.Add(icon);
        }

		// Subject property - public so host can set this directly.
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public QuickBuild.CogJobManager Subject
		{
			set
			{
                // Assigning the same manager again returns early, so its events are not subscribed
                // twice.
                if (mJobManager == value) return;
				// The old manager is unhooked first, which also clears JobStates, so stale
				// handlers and cached results do not carry over.
				if (mJobManager != null) RemoveAllJobManagerEvents();
				mJobManager = value;
				Refresh();
				if (mJobManager == null)
					return;

				// Subscribing also fills JobStates with one entry per current job.
				AddAllJobManagerEvents();

			}
			get
			{
				return mJobManager;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				// Unsubscribing keeps the job manager's event lists from referencing this control
				// after disposal.
				RemoveAllJobManagerEvents();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
		}
		#endregion

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // After native painting, a TreeView without the UserPaint style does not raise
                // OnPaint, so it is called here with the full client rectangle; that rectangle's
                // left edge of 0 selects the full-redraw branch of OnPaint.
                case WM_PAINT:
                    base.WndProc(ref m);
                    if (!GetStyle(ControlStyles.UserPaint))
                    {
                        using (Graphics g = CreateGraphics())
                        {
                            OnPaint(new PaintEventArgs(g, ClientRectangle));
                        }
                    }
                    return;

                // A left double-click raises TreeViewDoubleClick and is not passed to the base
                // procedure, so the native double-click handling does not run.
                case WM_LBUTTONDBLCLK:
                    if (TreeViewDoubleClick != null)
                        TreeViewDoubleClick(this, new EventArgs());
                    return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Linear search by label text; the first node with a matching name wins, and index is -1
        /// when none match.
        /// </summary>
        private TreeNode FindNodeFromJobName(string name, out int index)
        {
            for (int i = 0; i < Nodes.Count; i++)
            {
                if (Nodes[i].Text == name)
                {
                    index = i;
                    return Nodes[i];
                }
            }
            index = -1;
            return null;
        }

        /// <summary>
        /// Returns the first top-level node whose bounds start exactly at the given y coordinate,
        /// which matches the top of a strip invalidated by job_Ran.
        /// </summary>
        private TreeNode FindNodeFromLocation(int top, out int index)
        {
            //The top = y-coordinates.  Find the node based on this.
            for (int i = 0; i < Nodes.Count; i++)
            {
                if (Nodes[i].Bounds.Top == top)
                {
                    index = i;
                    return Nodes[i];
                }
            }
            index = -1;
            return null;
        }

        /// <summary>
        /// Draws a 12x12 result icon 5 pixels right of the node label; Accept, Error and Warning
        /// have their own icons and any other result uses the reject icon, while a job with no run
        /// status draws nothing.
        /// </summary>
        private void updateJobRunStatus(CogJob job, TreeNode node, Graphics g)
        {
            //Displays the job status to the user.
            try
            {
                if (job.RunStatus != null)
                {
                    if (job.RunStatus.Result == CogToolResultConstants.Accept)
                        imageList1.Draw(g, node.Bounds.Right + 5, node.Bounds.Top, 12, 12, mAcceptPosition);
                    else if (job.RunStatus.Result == CogToolResultConstants.Error)
                        imageList1.Draw(g, node.Bounds.Right + 5, node.Bounds.Top, 12, 12, mErrorPosition);
                    else if (job.RunStatus.Result == CogToolResultConstants.Warning)
                        imageList1.Draw(g, node.Bounds.Right + 5, node.Bounds.Top, 12, 12, mWarnPosition);
                    else
                        imageList1.Draw(g, node.Bounds.Right + 5, node.Bounds.Top, 12, 12, mRejectPosition);
                }
            }
            catch (Exception) { }
        }

		/// <summary>
		/// Paints nothing until a job manager is set; the node at Nodes[i] is taken to show Job(i).
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
            if (mJobManager == null)
                return;

            // A clip starting at x 0 means a full redraw, while a clip starting further right is a
            // strip from job_Ran; for example, a node with Right 100 gives a clip Left of 101, so
            // only that node's result icon is repainted.
            if (e.ClipRectangle.Left < 1)
                base.OnPaint(e);
            else
            {
                using (Graphics g = e.Graphics)
                {
                    int i = 0;
                    try
                    {
                        // The node whose top equals the clip's top gives the job index.
                        FindNodeFromLocation(e.ClipRectangle.Top, out i);
                        CogJob job = mJobManager.Job(i);
                        updateJobRunStatus(job, this.Nodes[i], g);
                    }
					catch (Exception)
                    {
                        if (mJobManager == null) return;
                    }
                }
                return;
            }
            using (Graphics g = e.Graphics)
            {
				try
				{
					// In a full redraw the base paint runs first, then each job gets its result
					// icon; 20 pixels right of the label it also gets a live or loop icon while
					// running, or a run icon when off, and other states draw no state icon.
					for (int i = 0; i < mJobManager.JobCount; i++)
					{
						CogJob job = mJobManager.Job(i);

                        updateJobRunStatus(job, this.Nodes[i], g);

						if (job.State == CogJobStateConstants.Running)
						{
							if (job.RunMode == CogJobRunModeConstants.Live)
							    imageList1.Draw(g, Nodes[i].Bounds.Right + 20, Nodes[i].Bounds.Top, 12, 12, mLivePosition);
							else
								imageList1.Draw(g, Nodes[i].Bounds.Right + 20, Nodes[i].Bounds.Top, 12, 12, mLoopPosition);
						}
						else if (job.State == CogJobStateConstants.Off)
							imageList1.Draw(g, Nodes[i].Bounds.Right + 20, Nodes[i].Bounds.Top, 12, 12, mRunPosition);
					}
				}
				catch (Exception)
				{
					if (mJobManager == null)
					{
						return;
					}
				}
			}
		}

		private void InvalidateClient()
		{
			// Handlers may fire on non-UI threads; BeginInvoke queues this method on the UI thread
			// without blocking the caller, and there InvokeRequired is false so Invalidate runs.
			if (InvokeRequired)
			{
				BeginInvoke(new System.Action( InvalidateClient));
				return;
			}
			Invalidate();
		}

		private void CogJob_Changed(object sender, CogChangedEventArgs e)
		{
            // The comparison is exact equality, so a change whose flags combine 128 with other
            // bits does not repaint.
            if (e.StateFlags == 128L)
            {
                InvalidateClient();
            }
		}

        delegate void ChangedEventHandler(object sender, CogJobActionEventArgs e);
        private void job_Ran(object sender, CogJobActionEventArgs e)
        {
            try
            {
                // Re-queued on the UI thread with the same arguments, because reading node bounds
                // and invalidating must happen on the control's thread.
                if (InvokeRequired)
                {
                    this.BeginInvoke(new ChangedEventHandler(job_Ran), new object[] { sender, e });
                    return;
                }
                CogJob job = sender as CogJob;
                int index;
                TreeNode node = FindNodeFromJobName(job.Name, out index);
                // Results are compared as integers against the cached value, and an unchanged
                // result skips the repaint.
                if (Convert.ToInt32(JobStates[index]) == Convert.ToInt32(job.RunStatus.Result))
                    return;
                JobStates[index] = job.RunStatus.Result;
                // Invalidates only the strip right of this node's label, which sends OnPaint into
                // its single-node branch.
                Rectangle clipRect = new Rectangle(node.Bounds.Right + 1, node.Bounds.Top, this.maxEraseWidth, 12);
                Invalidate(clipRect);
                return;
            }
            catch (Exception)
            {
                if (mJobManager == null)
                    return;
            }      
        }

        private void mJobManager_Changed(object sender, CogChangedEventArgs e)
        {
            // Either of two exact flag values triggers a full repaint; combined flag values do
            // not.
            if(e.StateFlags == 64L)
                InvalidateClient();
            else if(e.StateFlags == 256L)
            {  
                InvalidateClient();
            }
        }

        /// <summary>
        /// Rebuilds the cache from scratch because adding or removing a job shifts the indexes of
        /// later jobs.
        /// </summary>
        private void initializeJobStates()
        {
            JobStates.Clear();
            for (int i = 0; i < mJobManager.JobCount; i++)
            {
                if (mJobManager.Job(i).RunStatus != null)
                    JobStates.Add(mJobManager.Job(i).RunStatus.Result);
                else
                    JobStates.Add(-1);
            }
        }

        private void mJobManager_JobAdded(object sender, CogJobManagerActionEventArgs e)
        {
            if (mJobManager == null) return;
            // Re-raised on the UI thread through BeginInvoke, where the null check above runs
            // again.
            if (InvokeRequired)
            {
                BeginInvoke(new CogJobManager.CogJobAddedEventHandler(mJobManager_JobAdded), new object[] { sender, e });
                return;
            }
            AddJobEvents(e.Job);
            initializeJobStates();
            InvalidateClient();
        }

        private void mJobManager_JobRemoved(object sender, CogJobManagerActionEventArgs e)
        {
            if (mJobManager == null) return;
            if (InvokeRequired)
            {
                BeginInvoke(new CogJobManager.CogJobRemovedEventHandler(mJobManager_JobRemoved), new object[] { sender, e });
                return;
            }
            // Only the removed job is unsubscribed; the cache is then rebuilt for the remaining
            // jobs.
            RemoveJobEvents(e.Job);
            initializeJobStates();
            InvalidateClient();
        }

        private void RemoveAllJobManagerEvents()
        {
            if (mJobManager == null)
                return;
            //Remove event handlers to prevent memory leaks

            mJobManager.Changed -= new CogChangedEventHandler(mJobManager_Changed);

            mJobManager.JobAdded -= new CogJobManager.CogJobAddedEventHandler(mJobManager_JobAdded);
            mJobManager.JobRemoved -= new CogJobManager.CogJobRemovedEventHandler(mJobManager_JobRemoved);

            // Unhooks every current job's Changed and Ran handlers, then empties the cache.
            for (int i = 0; i < mJobManager.JobCount; i++)
                RemoveJobEvents(mJobManager.Job(i));
            JobStates.Clear();
        }

        private void AddAllJobManagerEvents()
        {
            if (mJobManager == null)
                return;

            //Add event handlers
            mJobManager.Changed += new CogChangedEventHandler(mJobManager_Changed);

            mJobManager.JobAdded += new CogJobManager.CogJobAddedEventHandler(mJobManager_JobAdded);
            mJobManager.JobRemoved += new CogJobManager.CogJobRemovedEventHandler(mJobManager_JobRemoved);

            // Each job is subscribed and its current result appended, so JobStates lines up with
            // job indexes only if it was empty beforehand, as construction and
            // RemoveAllJobManagerEvents leave it.
            for (int i = 0; i < mJobManager.JobCount; i++)
            {
                AddJobEvents(mJobManager.Job(i));
                if (mJobManager.Job(i).RunStatus != null)
                    JobStates.Add(mJobManager.Job(i).RunStatus.Result);
                else
                    JobStates.Add(-1);
            }
        }

        /// <summary>
        /// Removing a newly created delegate works because delegate removal matches on target and
        /// method.
        /// </summary>
        private void RemoveJobEvents(CogJob job)
        {
            job.Changed -= new CogChangedEventHandler(CogJob_Changed);
            job.Ran -= new CogJob.CogJobRanEventHandler(job_Ran);
        }

        private void AddJobEvents(CogJob job)
        {
            job.Changed += new CogChangedEventHandler(CogJob_Changed);
            job.Ran += new CogJob.CogJobRanEventHandler(job_Ran);
        }
    }
}
