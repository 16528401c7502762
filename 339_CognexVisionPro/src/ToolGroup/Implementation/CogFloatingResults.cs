using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionPro.ToolGroup.Implementation
{
    /// <summary>
    /// A floating window that shows the run results of each tool in a tool group.
    /// </summary>
    public class CogFloatingResults : Form
    {
        private CogFloatingResultsEdit	cogFloatingResultsEdit1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;
        /// <summary>
        /// Marks a close that was cancelled because the sync lock was busy. The Unlocked handler
        /// acts only while this is set.
        /// </summary>
        private bool mFormClosing;

        /// <summary>
        /// the CogFloatingResults constructor
        /// </summary>
        public CogFloatingResults()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public CogToolGroup Subject
        {
            get
            {
                return this.cogFloatingResultsEdit1.Subject;
            }
            set
            {
                this.cogFloatingResultsEdit1.Subject = value;
            }
        }

		/// <summary>
		/// Gets or sets the tool synchronization object. 
		/// </summary>
		public Cognex.VisionPro.Implementation.CogSyncObject ToolSyncObject
		{
			get
			{
				return this.cogFloatingResultsEdit1.ToolSyncObject;
			}
			set
			{
				this.cogFloatingResultsEdit1.ToolSyncObject = value;
			}
		}
		#region Windows Form Designer generated code
        /// <summary>
        /// Designer support.  Initialize all controls...
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogFloatingResults));
            this.cogFloatingResultsEdit1 = new CogFloatingResultsEdit();
            this.SuspendLayout();
            // 
            // cogFloatingResultsEdit1
            // 
            resources.ApplyResources(this.cogFloatingResultsEdit1, "cogFloatingResultsEdit1");
            this.cogFloatingResultsEdit1.Name = "cogFloatingResultsEdit1";
            this.cogFloatingResultsEdit1.Subject = null;
            this.cogFloatingResultsEdit1.ToolSyncObject = null;
            // 
            // CogFloatingResults
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cogFloatingResultsEdit1);
            this.Name = "CogFloatingResults";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CogFloatingResults_Closing);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// The form closes only after taking the sync lock, so the subject is detached while no
        /// tool holds it. If the lock is busy, the close is cancelled and retried from the Unlocked
        /// event.
        /// </summary>
        private void CogFloatingResults_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool bTryLockSuccess = false;

            try
            {
                // do nothing when the subject is not set.
                if ( Subject == null)
                    return;

                // Set before TryLock so the Unlocked handler, which may fire on another thread as
                // soon as it is registered, sees a pending close.
                this.mFormClosing = true;
    
                // if a the sync object is specified, check if lock is held by another thread
                if (ToolSyncObject != null)
                {
                    bTryLockSuccess = ToolSyncObject.TryLock();
                    if (!bTryLockSuccess)
                    {
                        // the sync object is locked, register unlock event and cancel the closing event
                        ToolSyncObject.Unlocked -= new Cognex.VisionPro.Implementation.CogSyncObject.CogUnlockedEventHandler(ToolSyncObject_Unlocked);
                        ToolSyncObject.Unlocked += new Cognex.VisionPro.Implementation.CogSyncObject.CogUnlockedEventHandler(ToolSyncObject_Unlocked);
                        e.Cancel = true;
                    }
                }

            }
            catch (Exception exc)
            {
                MessageBox.Show("Unexpected error : " + exc.Message + exc.StackTrace);
            }
            finally
            {
                // The subject is cleared while the lock is held, then the lock is released. With
                // no sync object this flag stays false and the form closes without clearing the
                // subject here.
                if (bTryLockSuccess)
                {
                    // normal exit
                    this.mFormClosing = false;
                    Subject = null;
					ToolSyncObject.Unlock();
                }

            }
        }

        // This event occurs when the tool sync object is unlocked. If the form was about to close
        // but we couldn't get the lock, close the form now.
        private void ToolSyncObject_Unlocked(object sender, System.EventArgs e)
        {
            try
            {
                // Only act when we are closing the form and we are not on the UI thread.
                if (InvokeRequired && this.mFormClosing )
                {
                    this.mFormClosing = false;
                    ToolSyncObject.Unlocked -= new Cognex.VisionPro.Implementation.CogSyncObject.CogUnlockedEventHandler(ToolSyncObject_Unlocked);

                    try
                    {
                        // Blocks the unlocking thread until resetSubject finishes. Subject is then
                        // null, so the re-entered Closing handler returns early and the form
                        // closes.
                        Invoke(new MethodInvoker(resetSubject));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }

            return;
        }

        private void resetSubject()
        {
            Subject = null;
            this.Close();
        }

    }
}
