using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild
{
  /// <summary>
  /// A form that displays a <see cref=" Cognex.VisionPro.QuickBuild.Implementation.Internal.CogAcqFifoCtl"/> object.
  /// </summary>
  public class CogAcqFifoForm : CogComponentEditorFormBase
  {
    private System.ComponentModel.Container components = null;

    /// <exclude/>
    public CogAcqFifoForm(bool subjectInUse) : base(null, new CogAcqFifoCtl(), subjectInUse, true)
    {
      // The base was given a new CogAcqFifoCtl, and AcqControl casts GetControl back to that type.
      InitializeComponent();
    }

    /// <exclude/>
    protected override void Dispose( bool disposing )
    {
      // When disposing is false, only the base cleanup runs.
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
   
    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(CogAcqFifoForm));
        this.SuspendLayout();
        // 
        // CogAcqFifoForm
        // 
        this.AutoScaleMode = AutoScaleMode.None;
        this.ClientSize = new System.Drawing.Size(614, 540);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.Name = "CogAcqFifoForm";
        this.Text = "CogAcqFifo";
        this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// The <see cref="CogAcqFifoCtl"/> object being displayed.
    /// </summary>
    /// <value>
    /// The <see cref="CogAcqFifoCtl"/> object being displayed.
    /// </value>
    /// <remarks>
    /// Because it is derived from the <see cref="CogToolCtl"/> class,
    /// <see cref="CogAcqFifoCtl"/> inherits properties that relate to its environment.
    /// The <see cref="CogAcqFifoForm"/> class provides these properties for you, but
    /// you can set these properties if this is not a desired behavior. 
    /// </remarks>
    ///<seealso cref="CogToolCtl"/>
    public Cognex.VisionPro.QuickBuild.Implementation.Internal.CogAcqFifoCtl AcqControl => (CogAcqFifoCtl)GetControl();

    /// <summary>
    /// The form keeps no subject of its own. It reads and writes the one held by the hosted
    /// control.
    /// </summary>
    public ICogAcqFifo Subject
    {
      get
      {
        return AcqControl.Subject;
      }

      set
      {
        AcqControl.Subject = value;
      }
    }

    /// <summary>
    /// Tells the ctl to process queued delegates.  
    /// A ctl may use the <see cref="CogEditControlBaseV2.QueueDelegate"/>
    /// to queue delegates while not visible.  Then when your program wants
    /// to make the ctl visible it can call this function to ensure
    /// the queued delegates are run before say processing the run loop of
    /// a stop light.  This ensures the results are added to the display
    /// and environment before the ui is displayed.  No operator interface
    /// will allow this much interaction with the display.
    /// </summary>
    public void ProcessQueuedDelegates()
    {
      // Queued delegates run only when the hosted control derives from CogEditControlBaseV2. For
      // any other control the call does nothing and throws nothing.
      switch(base.GetControl())
      {
        case CogEditControlBaseV2 ctl:
          ctl.ProcessQueuedDelegates();
          break;
      }
    }

    /// <summary>
    /// Sets whether or not tool tips are displayed
    /// </summary>
    public void ShowToolTips(bool show)
    {
        // This is passed to the hosted control rather than stored on the form.
        AcqControl.ShowToolTips = show;
    }	//  ShowToolTips
  }
}
