/*
 * Hosts a TreeView that draws run-result and live/run icons beside each top-level node for the
 * jobs of an attached CogJobManager. Assigning Subject subscribes to the manager's Changed,
 * JobAdded and JobRemoved events and to each job's Changed and Ran events. Those handlers either
 * invalidate the whole control or, after a Ran that changes a cached result, only the icon strip
 * beside that node. Job index, node index and JobStates index are treated as the same position
 * throughout. A full repaint draws every job, while a clipped repaint redraws only the status icon
 * of the node whose top matches the clip.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace Cognex.VisionPro.QuickBuild
{
  public class CogJobManagerTreeView : TreeView
  {
    /// <summary>
    /// Current subject, and the only source of jobs for painting; null disables OnPaint entirely.
    /// </summary>
    private CogJobManager mJobManager;
    private ImageList imageList1;
    /// <summary>
    /// Indexes into imageList1, matching the order of the AddIcon calls in the constructor, so
    /// those calls and these constants must change together.
    /// </summary>
    private const int mAcceptPosition = 0;
    private const int mErrorPosition = 1;
    private const int mRejectPosition = 2;
    private const int mWarnPosition = 3;
    private const int mLivePosition = 4;
    private const int mLoopPosition = 5;
    private const int mRunPosition = 6;
    private const int mAcqTimeoutPosition = 7;
    private System.ComponentModel.Container components;
    /// <summary>
    /// Last seen RunStatus.Result per job index, or -1 when a job had no run status, used by
    /// job_Ran to skip repaints when the result is unchanged.
    /// </summary>
    private System.Collections.ArrayList JobStates = new System.Collections.ArrayList();
    /// <summary>
    /// Width in pixels of the strip invalidated after a result change, measured from one pixel past
    /// a node's right edge.
    /// </summary>
    private int maxEraseWidth = 50;
    /// <summary>
    /// Lets job_Ran re-post itself through BeginInvoke with the same signature.
    /// </summary>
    private delegate void ChangedEventHandler(object sender, CogJobActionEventArgs e);
    public delegate void CogJobTreeViewDoubleClickEventHandler(object sender, System.EventArgs args);
    /// <summary>
    /// The icon order here defines the image indexes named by the m...Position constants.
    /// </summary>
    public CogJobManagerTreeView()
    {
      InitializeComponent();
      imageList1 = new ImageList(components);
      AddIcon("Icons.StatusAccept.ico");
      AddIcon("Icons.StatusError.ico");
      AddIcon("Icons.StatusReject.ico");
      AddIcon("Icons.StatusWarn.ico");
      AddIcon("Icons.LiveVideo.ico");
      AddIcon("Icons.Loop.ico");
      AddIcon("Icons.Run.ico");
      AddIcon("Icons.AcqTimeout.ico");
      this.ImageList = imageList1;
    }
    private void AddIcon(string resourceName)
    {
      // The icon is disposed after being added, so the image list keeps its own image rather than
      // the Icon handle.
      using (Icon icon = new Icon(typeof(CogJobManagerTreeView), resourceName))
        imageList1.Images.Add(icon);
    }
    public CogJobManager Subject
    {
      get
      {
        return mJobManager;
      }
      set
      {
        // The early return on the same value prevents subscribing twice to one manager.
        if (mJobManager == value)
          return;
        if (mJobManager != null)
          RemoveAllJobManagerEvents();
        mJobManager = value;
        // Refresh runs before the new manager is hooked, so a null subject paints nothing extra.
        this.Refresh();
        if (mJobManager == null)
          return;
        AddAllJobManagerEvents();
      }
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Unhooks from the manager and its jobs so they hold no delegates pointing at this
        // disposed control.
        RemoveAllJobManagerEvents();
        mJobManager = null;
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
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
    #region TreeViewDoubleClick Event
    [System.ComponentModel.Description("Event fired when a toggle button is pressed.")]
    public event CogJobManagerTreeView.CogJobTreeViewDoubleClickEventHandler TreeViewDoubleClick;
    #endregion
    #region WindowsAPI stuff
    private const int WM_PAINT = 0xF;
    private const int WM_LBUTTONDBLCLK = 0x203;
    /// <summary>
    /// Paint messages are passed on first and then followed by a forced OnPaint, and double-clicks
    /// are turned into TreeViewDoubleClick.
    /// </summary>
    protected override void WndProc(ref System.Windows.Forms.Message m)
    {
      switch (m.Msg)
      {
        case WM_PAINT:
          {
            base.WndProc(ref m);
            // OnPaint is called by hand only when the control is not user-painted, because
            // otherwise the base control would not raise it.
            if (!this.GetStyle(ControlStyles.UserPaint))
            {
              // forcing the OnPaint event to fire after the WM_PAINT message is received works around 
              // DrawMode mode problems with the designer. we want the run status to be drawn immediately so that it
              // will appear correctly in the designer, however, when in owner drawn mode (and associated events), the
              // designer does not always redraw all ownerdrawn items in the treeview, so we sometimes erase the
              // status from the treeview. Work around: force an OnPaint here so that we draw immediately (and regardless
              // of ownerdrawn mode), OR wait one WM_PAINT generated directly from the OS.
              using (Graphics formGraphics = this.CreateGraphics())
              {
                PaintEventArgs formPaint = new PaintEventArgs(formGraphics, this.ClientRectangle);
                this.OnPaint(formPaint);
              }
            }
            break;
          }
        case WM_LBUTTONDBLCLK:
          {
            // The message is not handed to base.WndProc, so the TreeView's own double-click
            // handling does not run.
            if (TreeViewDoubleClick != null)
            {
              TreeViewDoubleClick(this, new System.EventArgs());
            }
            break;
          }
        default:
          {
            base.WndProc(ref m);
            break;
          }
      }
    }
    #endregion
    /// <summary>
    /// Matches on node Text against job names, returning the first hit and -1 with null when none
    /// matches.
    /// </summary>
    private TreeNode FindNodeFromJobName(string name, out int index)
    {
      for (int i = 0; i < this.Nodes.Count; i++)
        if (this.Nodes[i].Text == name)
        {
          index = i;
          return this.Nodes[i];
        }
      index = -1;
      return null;
    }
    /// <summary>
    /// Returns the first node whose top edge equals the given y coordinate, or -1 with null.
    /// </summary>
    private TreeNode FindNodeFromLocation(int top, out int index)
    {
      for (int i = 0; i < this.Nodes.Count; i++)
        if (this.Nodes[i].Bounds.Top == top)
        {
          index = i;
          return this.Nodes[i];
        }
      index = -1;
      return null;
    }
    /// <summary>
    /// The result icon sits 5 pixels right of the node text, so with Bounds.Right of 100 it covers
    /// x 105 to 116 at 12x12, and any result other than Accept, Error or Warning draws the reject
    /// icon.
    /// </summary>
    private void updateJobRunStatus(CogJob job, TreeNode node, Graphics g)
    {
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
      catch
      {
      }
    }
    protected override void OnPaint(PaintEventArgs e)
    {
      if (this.mJobManager == null) return;
      // A clip starting at the left edge is treated as a full redraw, and a clip further right is
      // taken as a status-strip invalidation from job_Ran.
      if (e.ClipRectangle.Left < 1)
      {
        // this may be a new/modified/redrawn subject, so draw them all (or go look at the designser)...
        base.OnPaint(e);
      }
      else
      {
        using (System.Drawing.Graphics g = e.Graphics)
        {
          // Async events can delete the node from underneath us after creating a graphics object 
          int index = 0;
          try
          {
            // try to draw the async result, though it may move...:
            TreeNode node = this.FindNodeFromLocation(e.ClipRectangle.Top, out index);
            // Job and node are both looked up by the same index, relying on nodes being in job
            // order.
            this.updateJobRunStatus(this.mJobManager.Job(index), this.Nodes[index], g);
          }
          catch
          {
            // Exceptions from jobs being removed during painting are absorbed, and the return only
            // matters once the subject has been cleared.
            if (this.mJobManager == null)
              return;
          }
        } // using 
        return;
      }
      using (System.Drawing.Graphics g = e.Graphics)
      {
        // job deleted but not counted...
        try
        {
          // Job i is drawn on node i, so node order must match job order in the manager.
          for (int i = 0; i < this.mJobManager.JobCount; i++)
          {
            CogJob thisJob = this.mJobManager.Job(i);
            this.updateJobRunStatus(thisJob, this.Nodes[i], g);

            // The state icon sits 20 pixels right of the node, after the result icon, showing live
            // video in continuous mode, loop otherwise, or run while a single run is active.
            if (thisJob.State == CogJobStateConstants.OnLive)
            {
              if (thisJob.RunMode == CogJobRunModeConstants.Continuous)
                imageList1.Draw(g, Nodes[i].Bounds.Right + 20, Nodes[i].Bounds.Top, 12, 12, mLivePosition);
              else
                imageList1.Draw(g, Nodes[i].Bounds.Right + 20, Nodes[i].Bounds.Top, 12, 12, mLoopPosition);
            }
            else if (thisJob.State == CogJobStateConstants.OnRun)
            {
              imageList1.Draw(g, Nodes[i].Bounds.Right + 20, Nodes[i].Bounds.Top, 12, 12, mRunPosition);
            }

          }
        }
        catch
        {
          if (this.mJobManager == null)
            return;
        }
      } // using
    } // OnPaint

    /// <summary>
    /// Can be called from any thread, since an off-thread call posts itself back to the UI thread
    /// and then invalidates the whole control.
    /// </summary>
    private void InvalidateClient()
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new MethodInvoker(InvalidateClient));
      }
      else
      {
        this.Invalidate();
      }
    }
    private void CogJob_Changed(object sender, CogChangedEventArgs e)
    {
      // Only a StateFlags value of exactly 128 triggers a repaint, and combined flags do not
      // match.
      if (e.StateFlags == 128L)
      {
        InvalidateClient();
      }
    }
    /// <summary>
    /// Runs on the UI thread by re-posting itself when raised elsewhere.
    /// </summary>
    private void job_Ran(object sender, CogJobActionEventArgs e)
    {
      try
      {
        if (this.InvokeRequired)
        {
          this.BeginInvoke(new ChangedEventHandler(job_Ran), new object[] { sender, e });
        }
        else
        {
          CogJob thisJob = sender as CogJob;
          int thisIndex;
          TreeNode thisNode = this.FindNodeFromJobName(thisJob.Name, out thisIndex);
          // Both sides go through Convert.ToInt32 because JobStates holds boxed results or the int
          // -1.
          if (Convert.ToInt32(JobStates[thisIndex]) != Convert.ToInt32(thisJob.RunStatus.Result))
          {
            JobStates[thisIndex] = thisJob.RunStatus.Result;
            // The strip spans x Right+1 to Right+51, covering the result icon at Right+5 and the
            // state icon at Right+20 to Right+32.
            System.Drawing.Rectangle invalidateRectangle =
                new Rectangle(thisNode.Bounds.Right + 1, thisNode.Bounds.Top, maxEraseWidth, 12);
            this.Invalidate(invalidateRectangle);
          }
        }
      }
      catch
      {
        if (this.mJobManager == null)
          return;
      }
    }
    private void mJobManager_Changed(object sender, CogChangedEventArgs e)
    {
      // Only StateFlags of exactly 64 or 256 cause a full invalidate, and every other value is
      // ignored.
      switch (e.StateFlags)
      {
        case 64L:
          InvalidateClient();
          break;

        case 256L:
          InvalidateClient();
          break;

        default:
          break;
      }
    }
    /// <summary>
    /// Rebuilds the whole cache, so after jobs are added or removed the cached indexes line up with
    /// the manager's indexes again.
    /// </summary>
    private void initializeJobStates()
    {
      JobStates.Clear();
      for (int i = 0; i < this.mJobManager.JobCount; i++)
      {
        if (this.mJobManager.Job(i).RunStatus != null)
          JobStates.Add(mJobManager.Job(i).RunStatus.Result);
        else
          JobStates.Add(-1);
      }
    }
    private void mJobManager_JobAdded(object sender, CogJobManagerActionEventArgs e)
    {
      if (this.mJobManager == null) return;
      AddJobEvents(e.Job);
      // Rebuilt rather than appended because the new job's index may shift later entries.
      initializeJobStates();
      InvalidateClient();
    }
    private void mJobManager_JobRemoved(object sender, CogJobManagerActionEventArgs e)
    {
      if (this.mJobManager == null) return;
      RemoveJobEvents(e.Job);
      initializeJobStates();
      InvalidateClient();
    }
    private void RemoveAllJobManagerEvents()
    {
      if (this.mJobManager == null) return;
      this.mJobManager.Changed -= new CogChangedEventHandler(mJobManager_Changed);
      this.mJobManager.JobAdded -= new CogJobManager.CogJobAddedEventHandler(mJobManager_JobAdded);
      this.mJobManager.JobRemoved -= new CogJobManager.CogJobRemovedEventHandler(mJobManager_JobRemoved);
      // Each job is unhooked while the manager still lists it, before the cache is emptied.
      for (int i = 0; i < mJobManager.JobCount; i++)
        RemoveJobEvents(mJobManager.Job(i));

      JobStates.Clear();
    }
    /// <summary>
    /// Appends to JobStates without clearing, relying on it being empty, as after construction or
    /// RemoveAllJobManagerEvents.
    /// </summary>
    private void AddAllJobManagerEvents()
    {
      if (this.mJobManager == null) return;
      this.mJobManager.Changed += new CogChangedEventHandler(mJobManager_Changed);
      this.mJobManager.JobAdded += new CogJobManager.CogJobAddedEventHandler(mJobManager_JobAdded);
      this.mJobManager.JobRemoved += new CogJobManager.CogJobRemovedEventHandler(mJobManager_JobRemoved);
      for (int i = 0; i < mJobManager.JobCount; i++)
      {
        AddJobEvents(mJobManager.Job(i));
        if (mJobManager.Job(i).RunStatus != null)
          JobStates.Add(mJobManager.Job(i).RunStatus.Result);
        else
          JobStates.Add(-1);
      }
    }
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
