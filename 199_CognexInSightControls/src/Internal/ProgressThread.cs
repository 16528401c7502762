/*
 * Base class for background work shown with progress. A subclass implements Run and reports
 * percentage and messages, and Start runs it on a new thread that carries the caller's cultures.
 * Cancel only raises a flag that Run must read through Cancelled. An exception from Run is stored
 * in UnhandledException, not rethrown, and Done turns true once Run ends either way.
 */
using System;
using System.Threading;

namespace Cognex.InSight.Controls.Internal
{
  public abstract class ProgressThread
  {
    private Thread mThread;
    private System.Windows.Forms.Form mParentForm;
    private bool mCancel = false;
    private bool mDone = false;
    private Exception mUnhandledException = null;
    private ShowMessageBoxEventHandler mShowMessageBox;

    protected abstract void Run();

    public abstract int ProgressPercentage { get; }

    public abstract string Message { get; }

    public abstract string ShortMessage { get; }

    public ShowMessageBoxEventHandler ShowMessageBox
    {
      get
      {
        return mShowMessageBox;
      }
      set
      {
        mShowMessageBox = value;
      }
    }

    protected SolmetorDialogResult SafeShowMessageBox(string message, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon)
    {
      // Returns Cancel without asking when the work was cancelled or no handler is attached, so
      // Run can call this at any time.
      if (Cancelled || (ShowMessageBox == null))
      {
        return SolmetorDialogResult.Cancel;
      }
      return ShowMessageBox(message, caption, buttons, icon);
    }

    public virtual void Start()
    {
      mThread = new Thread(ThreadProc);
      // Copies the starting thread's cultures so text and number formatting inside Run match the
      // caller's.
      mThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
      mThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
      mThread.Start();
    }

    public virtual void Cancel()
    {
      mCancel = true;
    }

    protected bool Cancelled
    {
      get { return mCancel; }
    }

    public System.Windows.Forms.Form ParentForm
    {
      get { return mParentForm; }
      set { mParentForm = value; }
    }

    private void ThreadProc()
    {
      try
      {
        // Names the thread after the concrete subclass so each kind of work can be told apart.
        Thread.CurrentThread.Name = this.GetType().ToString();
        Run();
      }
      catch (Exception exception)
      {
        mUnhandledException = exception;
      }
      finally
      {
        // Set in finally, so Done becomes true whether Run returns or throws.
        mDone = true;
      }
    }

    public virtual string Title
    {
      get { return Resources.EditControls.ProgressDialogTitle; }
    }

    public bool Done
    {
      get { return mDone; }
    }

    internal Exception UnhandledException
    {
      get { return mUnhandledException; }
    }
  }
}
