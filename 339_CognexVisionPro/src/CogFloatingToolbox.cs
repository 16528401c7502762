using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.ToolGroup.Implementation.Resources;

namespace Cognex.VisionPro {
/// <summary>
/// CogFloatingToolbox provides an auto-sized floating palette of buttons for adding instances of each ICogPlugin to a CogDisplay. It contains a scrolling palette containing buttons with the appropriate bitmap in them and in which the ToolTip is set to the name of the ICogTool.
/// </summary>
public class CogFloatingToolbox : Form,
        ICogEditControl,
        ICogMultithreadedComponent
{
    /// <summary>
    /// Constructor.
    /// </summary>
    public CogFloatingToolbox() {
        // The designer sets a fixed title, so the localized title is assigned afterwards to
        // replace it.
        InitializeComponent();
        Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogFloatingToolbox");
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="subjectInUse">Flag indicating if the subject is being used by another thread.</param>
    /// <param name="enableDelegateQueuing">Flag indicating if delegate queuing should be enabled.</param>
    public CogFloatingToolbox(bool subjectInUse, bool enableDelegateQueuing) : this()
    {
        ((ICogMultithreadedComponent)this).EnableDelegateQueuing = enableDelegateQueuing;
        ((ICogMultithreadedComponent)this).SubjectInUse = subjectInUse;
    }


    /// Cleans up any resources being used.
    protected override void Dispose(bool disposing) {
        if (disposing) {
            if(components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose( disposing );
    }

    /// <summary>
    /// Override of OnCLoseing, enqueues a CloseAsQueuedOperation if we have SubjectInUse == true.
    /// </summary>
    /// <remarks>Part of the implementation of the mechanism that ensures that all multithreaded
    /// components close cleanly issued by SDK-1274.</remarks>
    protected override void OnClosing(CancelEventArgs e)
    {
        // While another thread is using the subject, the close is cancelled and queued instead.
        // The flag lets that queued close through rather than re-queuing it forever.
        if ( ((ICogMultithreadedComponent)this).SubjectInUse &&
            ! mExecutingCloseAsQueuedOperation)
        {
            e.Cancel = true;
            ((ICogMultithreadedComponent)this).LoopSafeDelegateQueue.Enqueue(
                new DelegateQueueItem(new MethodInvoker(
                CloseAsQueuedOperation), null));
        }

        // This runs even when the close was cancelled above, so Closing handlers see e.Cancel
        // already true.
        base.OnClosing(e);
    }

    /// <summary>
    /// Method to execute as a queued operation, the "base.Close()" method cannot be queued since
    /// it is protected.
    /// </summary>
    /// <remarks>Part of the implementation of the mechanism that ensures that all multithreaded
    /// components close cleanly issued by SDK-1274.</remarks>
    private void CloseAsQueuedOperation()
    {
        // The flag is raised only for the length of this Close call. The finally block lowers it
        // even if Close throws, so later close attempts are deferred again.
        mExecutingCloseAsQueuedOperation = true;
        try
        {
            this.Close();
        }
        finally
        {
            mExecutingCloseAsQueuedOperation = false;
        }
    }
    
    /// <summary>
    /// The subject that is being edited by this edit control.
    /// </summary>
    public ICogQueryContainerSupport Subject {
        get {
            // The palette holds the subject; this form only hosts it.
            return cogToolPalette1.Subject;
        }
        set {
            cogToolPalette1.Subject = value;
        }
    }

    private void InitializeComponent()
    {
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CogFloatingToolbox));
        this.cogToolPalette1 = new Cognex.VisionPro.CogToolPalette();
        this.SuspendLayout();
        // 
        // cogToolPalette1
        // 
        this.cogToolPalette1.AllowDrop = true;
        this.cogToolPalette1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.cogToolPalette1.Location = new System.Drawing.Point(0, 0);
        this.cogToolPalette1.Name = "cogToolPalette1";
        this.cogToolPalette1.Size = new System.Drawing.Size(208, 383);
        this.cogToolPalette1.Subject = null;
        this.cogToolPalette1.TabIndex = 0;
        // 
        // CogFloatingToolbox
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(208, 383);
        this.Controls.Add(this.cogToolPalette1);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.Name = "CogFloatingToolbox";
        this.Text = "VisionPro Tools";
        this.ResumeLayout(false);

    }

    /// <summary>
    /// Every multithreading and edit-control member forwards to the palette, so the form and
    /// palette share one set of queues and flags. OnClosing therefore queues into the palette's
    /// loop-safe queue.
    /// </summary>
    System.Collections.Queue ICogMultithreadedComponent.DelegateQueue {
        get {
            return ((ICogMultithreadedComponent)this.cogToolPalette1).DelegateQueue;
        }
        set {
            ((ICogMultithreadedComponent)this.cogToolPalette1).DelegateQueue = value;;
        }
    }
    System.Collections.Queue ICogMultithreadedComponent.LoopSafeDelegateQueue {
        get {
            return ((ICogMultithreadedComponent)this.cogToolPalette1).LoopSafeDelegateQueue;
        }
        set {
            ((ICogMultithreadedComponent)this.cogToolPalette1).LoopSafeDelegateQueue = value;;
        }
    }
    CogInUseFlag ICogMultithreadedComponent.SafeFlag {
        get {
            return ((ICogMultithreadedComponent)this.cogToolPalette1).SafeFlag;
        }
        set {
            ((ICogMultithreadedComponent)this.cogToolPalette1).SafeFlag = value;
        }
    }
    bool ICogMultithreadedComponent.SubjectInUse {
        get {
            return ((ICogMultithreadedComponent)this.cogToolPalette1).SubjectInUse;
        }
        set {
            ((ICogMultithreadedComponent)this.cogToolPalette1).SubjectInUse = value;;
        }
    }
    bool ICogMultithreadedComponent.EnableDelegateQueuing {
        get {
            return ((ICogMultithreadedComponent)this.cogToolPalette1).EnableDelegateQueuing;
        }
        set {
            ((ICogMultithreadedComponent)this.cogToolPalette1).EnableDelegateQueuing = value;;
        }
    }
    MethodInvoker ICogEditControl.ElectricDelegate {
        get {
            return ((ICogEditControl)this.cogToolPalette1).ElectricDelegate;
        }
        set {
            ((ICogEditControl)this.cogToolPalette1).ElectricDelegate = value;;
        }
    }
    bool ICogEditControl.ShowToolTips {
        get {
            return ((ICogEditControl)this.cogToolPalette1).ShowToolTips;
        }
        set {
            ((ICogEditControl)this.cogToolPalette1).ShowToolTips = value;;
        }
    }
    bool ICogEditControl.ShowElectricIndicators {
        get {
            return ((ICogEditControl)this.cogToolPalette1).ShowElectricIndicators;
        }
        set {
            ((ICogEditControl)this.cogToolPalette1).ShowElectricIndicators = value;;
        }
    }
    private CogToolPalette cogToolPalette1;
    /// Required designer variable.
    private System.ComponentModel.Container components = null;
    private bool mExecutingCloseAsQueuedOperation;
}

}
