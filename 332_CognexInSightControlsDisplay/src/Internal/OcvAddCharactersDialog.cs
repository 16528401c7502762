/*
 * Hosts an OcvAddCharactersControl in a fixed dialog and passes Subject, InSight, Display,
 * Expression and MainController straight through to it. Every way of closing, whether the button,
 * Enter, Escape or the window frame, goes through the control's OnClose, which can refuse. A
 * sensor going offline also asks the dialog to close. The dialog's height follows the control's
 * height.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
  internal class OcvAddCharactersDialog : System.Windows.Forms.Form
  {
    private OcvAddCharactersControl ctlOcvAddCharacters;
    private System.Windows.Forms.Button btnClose;
    private OcvFontMainController mMainController;
    private SolmetorInSight             mInSight;
    /// <summary>
    /// Set only while handleClose calls Close(), so the Closing handler does not ask the control a
    /// second time.
    /// </summary>
    bool mIgnoreClosingEvent;
    private System.ComponentModel.Container components = null;

    public OcvAddCharactersDialog()
    {
      InitializeComponent();

      // Enter and Escape both click btnClose, so they close through handleClose like the button
      // does.
      AcceptButton = btnClose;
      CancelButton = btnClose;

    }

    public SolmetorOcvFontTrainer Subject
    {
      get { return ctlOcvAddCharacters.Subject; }
      set
      {
        ctlOcvAddCharacters.Subject = value;
        // A new subject can change the control's height, so the dialog is resized to match.
        AdjustDialogHeight();
      }
    }

    public SolmetorInSight InSight
    {
      get
      {
        return mInSight;
      }
      set
      {
        // Unhooks the previous sensor first, so an old sensor going offline can no longer close
        // this dialog.
        if(mInSight != null)
        {
          mInSight.StateChanged -= new SolmetorStateChangedEventHandler(mInSight_StateChanged);
        }
        mInSight = value;
        if(mInSight != null)
        {
          mInSight.StateChanged += new SolmetorStateChangedEventHandler(mInSight_StateChanged);
          // If the host name cannot be read, the exception is ignored and the title stays as it
          // was.
          try
          {
            String lHostName = mInSight.Sensor.GetSettings().NetworkSettings.HostName;
            this.Text = Strings.OcvAddCharsDialogTitle(lHostName,
              this.Text);
          }
          catch(System.Exception) {}

        }
        ctlOcvAddCharacters.InSight = value;
      }
    }

    public SolmetorInSightDisplay Display
    {
      get { return ctlOcvAddCharacters.Display; }
      set
      {
        ctlOcvAddCharacters.Display = value;
      }
    }

    void mInSight_StateChanged   (object sender, SolmetorStateChangedEventArgs e)
    {
      // Close() here still raises Closing, so the control can still refuse to close.
      if(e.State == SolmetorInSightState.Offline)
      {
        Close();
      }
    }

    public string Expression
    {
      get { return ctlOcvAddCharacters.Expression; }
      set
      {
        ctlOcvAddCharacters.Expression = value;
      }
    }

    public OcvFontMainController MainController
    {
      get { return mMainController; }
      set
      {
        mMainController = value;
        ctlOcvAddCharacters.MainController = value;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(mInSight != null)
        {
          // Unhooks the handler so the sensor does not keep calling this form after it is
          // disposed.
          mInSight.StateChanged -= new SolmetorStateChangedEventHandler(mInSight_StateChanged);
        }
        if(components != null)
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
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OcvAddCharactersDialog));
      this.ctlOcvAddCharacters = new Cognex.InSight.Controls.Display.Internal.OcvAddCharactersControl();
      this.btnClose = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // ctlOcvAddCharacters
      // 
      this.ctlOcvAddCharacters.AccessibleDescription = resources.GetString("ctlOcvAddCharacters.AccessibleDescription");
      this.ctlOcvAddCharacters.AccessibleName = resources.GetString("ctlOcvAddCharacters.AccessibleName");
      this.ctlOcvAddCharacters.AddToFontButtonEnabled = true;
      this.ctlOcvAddCharacters.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ctlOcvAddCharacters.Anchor")));
      this.ctlOcvAddCharacters.AutoScroll = ((bool)(resources.GetObject("ctlOcvAddCharacters.AutoScroll")));
      this.ctlOcvAddCharacters.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ctlOcvAddCharacters.AutoScrollMargin")));
      this.ctlOcvAddCharacters.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ctlOcvAddCharacters.AutoScrollMinSize")));
      this.ctlOcvAddCharacters.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctlOcvAddCharacters.BackgroundImage")));
      this.ctlOcvAddCharacters.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ctlOcvAddCharacters.Dock")));
      this.ctlOcvAddCharacters.Enabled = ((bool)(resources.GetObject("ctlOcvAddCharacters.Enabled")));
      this.ctlOcvAddCharacters.Expression = null;
      this.ctlOcvAddCharacters.Font = ((System.Drawing.Font)(resources.GetObject("ctlOcvAddCharacters.Font")));
      this.ctlOcvAddCharacters.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ctlOcvAddCharacters.ImeMode")));
      this.ctlOcvAddCharacters.InSight = null;
      this.ctlOcvAddCharacters.Location = ((System.Drawing.Point)(resources.GetObject("ctlOcvAddCharacters.Location")));
      this.ctlOcvAddCharacters.MainController = null;
      this.ctlOcvAddCharacters.Name = "ctlOcvAddCharacters";
      this.ctlOcvAddCharacters.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ctlOcvAddCharacters.RightToLeft")));
      this.ctlOcvAddCharacters.SegmentString = "";
      this.ctlOcvAddCharacters.Size = ((System.Drawing.Size)(resources.GetObject("ctlOcvAddCharacters.Size")));
      this.ctlOcvAddCharacters.Subject = null;
      this.ctlOcvAddCharacters.TabIndex = ((int)(resources.GetObject("ctlOcvAddCharacters.TabIndex")));
      this.ctlOcvAddCharacters.Visible = ((bool)(resources.GetObject("ctlOcvAddCharacters.Visible")));
      this.ctlOcvAddCharacters.SizeChanged += new System.EventHandler(this.ctlOcvAddCharacters_SizeChanged);
      // 
      // btnClose
      // 
      this.btnClose.AccessibleDescription = resources.GetString("btnClose.AccessibleDescription");
      this.btnClose.AccessibleName = resources.GetString("btnClose.AccessibleName");
      this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnClose.Anchor")));
      this.btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundImage")));
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnClose.Dock")));
      this.btnClose.Enabled = ((bool)(resources.GetObject("btnClose.Enabled")));
      this.btnClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnClose.FlatStyle")));
      this.btnClose.Font = ((System.Drawing.Font)(resources.GetObject("btnClose.Font")));
      this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
      this.btnClose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClose.ImageAlign")));
      this.btnClose.ImageIndex = ((int)(resources.GetObject("btnClose.ImageIndex")));
      this.btnClose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnClose.ImeMode")));
      this.btnClose.Location = ((System.Drawing.Point)(resources.GetObject("btnClose.Location")));
      this.btnClose.Name = "btnClose";
      this.btnClose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnClose.RightToLeft")));
      this.btnClose.Size = ((System.Drawing.Size)(resources.GetObject("btnClose.Size")));
      this.btnClose.TabIndex = ((int)(resources.GetObject("btnClose.TabIndex")));
      this.btnClose.Text = resources.GetString("btnClose.Text");
      this.btnClose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClose.TextAlign")));
      this.btnClose.Visible = ((bool)(resources.GetObject("btnClose.Visible")));
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // OcvAddCharactersDialog
      // 
      this.AcceptButton = this.btnClose;
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.CancelButton = this.btnClose;
      this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.ctlOcvAddCharacters);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.MaximizeBox = false;
      this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
      this.MinimizeBox = false;
      this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
      this.Name = "OcvAddCharactersDialog";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.ShowInTaskbar = false;
      this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
      this.Text = resources.GetString("$this.Text");
      this.Closing += new System.ComponentModel.CancelEventHandler(this.OcvAddCharactersDialog_Closing);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OcvAddCharactersDialog_HelpRequested);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Returns the control's answer; when it is true, the form closes with mIgnoreClosingEvent
    /// raised around the call.
    /// </summary>
    private bool handleClose()
    {
      bool lIsContinue = ctlOcvAddCharacters.OnClose();
      if (lIsContinue)
      {
        mIgnoreClosingEvent = true;
        Close();
        mIgnoreClosingEvent = false;
      }

      return lIsContinue;
    }

    private void btnClose_Click(object sender, System.EventArgs e)
    {
      handleClose();
    }

    /// <summary>
    /// size of contol changed, change dialog size correspondingly
    /// </summary>
    private void ctlOcvAddCharacters_SizeChanged(object sender, System.EventArgs e)
    {
      AdjustDialogHeight();
    }

    /// <summary>
    /// For a control 300 high, the dialog becomes 380 and the button's top is at 308.
    /// </summary>
    private void AdjustDialogHeight()
    {
      /* offset the dialog a little compared with the control, empirical value */
      this.Height = ctlOcvAddCharacters.Height + 80;
      btnClose.Top = ctlOcvAddCharacters.Height+8;
    }

    private void OcvAddCharactersDialog_Closing(
      object sender, 
      CancelEventArgs e)
    {
      // Runs for closes that did not start in handleClose; if the control refuses, the close is
      // cancelled.
      if (!mIgnoreClosingEvent)
      {
        bool lIsContinue = handleClose();
        if (!lIsContinue)
        {
          e.Cancel = true;
        }
      }
    }

    private void OcvAddCharactersDialog_HelpRequested(
      object sender, 
      HelpEventArgs hlpevent)
    {
      SolmetorHelpProvider.ShowHelp(hlpevent,
        Strings.OcvOcrAddCharactersDialogHelpTopic());
    }
  }
}
