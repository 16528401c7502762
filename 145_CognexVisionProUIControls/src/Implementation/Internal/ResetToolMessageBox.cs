/*
 * Shows a modal dialog that asks how to reset a tool and returns the DialogResult of the button
 * that closed it: Yes for Template, No for Default and Cancel for Cancel, as set in
 * InitializeComponent. Show builds a private ResetToolForm and runs it modally. The form's
 * constructor hides the template line and button when the tool has no VTT, packs the remaining
 * buttons to the left, narrows the button panel and centers it. It then replaces the designer
 * captions with resource strings.
 */
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionProUI.Controls.Properties;


namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// Summary description for ResetToolMessageBox.
	/// </summary>
	public class ResetToolMessageBox : Form
	{
    protected ResetToolMessageBox()
		{
		}


    /// <summary>
    /// Pops up the message box asking if the user wants to reset to average
    /// or zero.
    /// </summary>
    /// <param name="hasVtt">Whether or not the tool has a VTT.</param>
    /// <returns>A value indicating what to do.</returns>
    public static DialogResult Show(bool hasVtt)
    {
      // The using block disposes the form once ShowDialog returns, because a form shown modally is
      // only hidden when it closes, not disposed.
      using (ResetToolForm myForm = new ResetToolForm(hasVtt))
      {
        // "Default" or "Template" depending on whether the tool has a VTT.
        return myForm.ShowDialog();
      }
    }


    private class ResetToolForm : Form
    {
      public ResetToolForm(bool hasVtt)
      {
        InitializeComponent();

        // Gaps are measured from the designer layout before any button moves: cancel at 248 minus
        // default at 120 minus its width 112 gives 16, and default at 120 minus template at 0
        // minus 112 gives 8.
        int cDefGap = _cancelButton.Left -
                      _defaultButton.Left - _defaultButton.Width;
        int defTempGap = _defaultButton.Left -
                         _templateButton.Left - _templateButton.Width;

        // The messages are docked to the top, so a hidden template label lets the default message
        // move up into its place.
        _templateMessage.Visible = hasVtt;
        _templateButton.Visible = hasVtt;
        // The panel spans from the first visible button to the right edge of cancel: 248 + 112 - 0
        // = 360 with a VTT, and 248 + 112 - 120 = 240 without one.
        _buttonsPanel.Width = _cancelButton.Left + _cancelButton.Width -
          (hasVtt ? _templateButton.Left : _defaultButton.Left);

        if (hasVtt) {
          _templateButton.Left = 0;
          _defaultButton.Left = _templateButton.Left +
                                _templateButton.Width + defTempGap;
        }
        else {
          // Without a VTT, default moves to 0 and cancel lands at 0 + 112 + 16 = 128, ending at
          // 240, which matches the panel width.
          _defaultButton.Left = 0;
        }
        _cancelButton.Left = _defaultButton.Left +
                             _defaultButton.Width + cDefGap;

        // This centers against the form's outer Width, so a 240-pixel panel starts 120 pixels left
        // of the form's middle.
        _buttonsPanel.Left = (int)(Width / 2.0 -
          _buttonsPanel.Width / 2.0);

        // These assignments must follow InitializeComponent, because they overwrite the designer's
        // literal texts.
        _defaultMessage.Text = Resources.Rk1038;
        _templateMessage.Text = Resources.Rk1047;
        _resetMessage.Text = Resources.Rk1040;
        _cancelButton.Text = Resources.RkbtnCancel;
        _defaultButton.Text = Resources.Rk1036;
        _templateButton.Text = Resources.Rk1037;

        Text = Resources.Rk1042;
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
        // Only the designer container is released here, and only during an explicit dispose; it
        // stays null unless the designer creates components.
        if(disposing)
        {
          if (_components != null)
            _components.Dispose();
        }
        base.Dispose (disposing);
      }

      #region Designer Generated Code
      /// <summary>
      /// Initializes this object.
      /// </summary>
      private void InitializeComponent()
      {
        this._messagesPanel = new System.Windows.Forms.Panel();
        this._defaultMessage = new System.Windows.Forms.Label();
        this._templateMessage = new System.Windows.Forms.Label();
        this._resetMessage = new System.Windows.Forms.Label();
        this._buttonsPanel = new System.Windows.Forms.Panel();
        this._cancelButton = new System.Windows.Forms.Button();
        this._defaultButton = new System.Windows.Forms.Button();
        this._templateButton = new System.Windows.Forms.Button();
        this._messagesPanel.SuspendLayout();
        this._buttonsPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // _messagesPanel
        // 
        this._messagesPanel.Controls.Add(this._defaultMessage);
        this._messagesPanel.Controls.Add(this._templateMessage);
        this._messagesPanel.Controls.Add(this._resetMessage);
        this._messagesPanel.Location = new System.Drawing.Point(8, 8);
        this._messagesPanel.Name = "_messagesPanel";
        this._messagesPanel.Size = new System.Drawing.Size(496, 56);
        this._messagesPanel.TabIndex = 0;
        // 
        // _defaultMessage
        // 
        this._defaultMessage.AutoSize = true;
        this._defaultMessage.Dock = System.Windows.Forms.DockStyle.Top;
        this._defaultMessage.Location = new System.Drawing.Point(0, 32);
        this._defaultMessage.Name = "_defaultMessage";
        this._defaultMessage.Size = new System.Drawing.Size(268, 16);
        this._defaultMessage.TabIndex = 2;
        this._defaultMessage.Text = "Press \'Default\' to reset the tool to a default condition.";
        // 
        // _templateMessage
        // 
        this._templateMessage.AutoSize = true;
        this._templateMessage.Dock = System.Windows.Forms.DockStyle.Top;
        this._templateMessage.Location = new System.Drawing.Point(0, 16);
        this._templateMessage.Name = "_templateMessage";
        this._templateMessage.Size = new System.Drawing.Size(302, 16);
        this._templateMessage.TabIndex = 1;
        this._templateMessage.Text = "Press \'Template\' to reset the tool using its tool template file.";
        // 
        // _resetMessage
        // 
        this._resetMessage.AutoSize = true;
        this._resetMessage.Dock = System.Windows.Forms.DockStyle.Top;
        this._resetMessage.Location = new System.Drawing.Point(0, 0);
        this._resetMessage.Name = "_resetMessage";
        this._resetMessage.Size = new System.Drawing.Size(377, 16);
        this._resetMessage.TabIndex = 0;
        this._resetMessage.Text = "You are about to reset this tool to a default state.  Any changes will be lost.";
        // 
        // _buttonsPanel
        // 
        this._buttonsPanel.Controls.Add(this._cancelButton);
        this._buttonsPanel.Controls.Add(this._defaultButton);
        this._buttonsPanel.Controls.Add(this._templateButton);
        this._buttonsPanel.DockPadding.Left = 15;
        this._buttonsPanel.Location = new System.Drawing.Point(72, 72);
        this._buttonsPanel.Name = "_buttonsPanel";
        this._buttonsPanel.Size = new System.Drawing.Size(360, 24);
        this._buttonsPanel.TabIndex = 1;
        // 
        // _cancelButton
        // 
        this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this._cancelButton.Location = new System.Drawing.Point(248, 0);
        this._cancelButton.Name = "_cancelButton";
        this._cancelButton.Size = new System.Drawing.Size(112, 24);
        this._cancelButton.TabIndex = 2;
        this._cancelButton.Text = "&Cancel";
        // 
        // _defaultButton
        // 
        this._defaultButton.DialogResult = System.Windows.Forms.DialogResult.No;
        this._defaultButton.Location = new System.Drawing.Point(120, 0);
        this._defaultButton.Name = "_defaultButton";
        this._defaultButton.Size = new System.Drawing.Size(112, 24);
        this._defaultButton.TabIndex = 1;
        this._defaultButton.Text = "&Default";
        // 
        // _templateButton
        // 
        this._templateButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
        this._templateButton.Location = new System.Drawing.Point(0, 0);
        this._templateButton.Name = "_templateButton";
        this._templateButton.Size = new System.Drawing.Size(112, 24);
        this._templateButton.TabIndex = 0;
        this._templateButton.Text = "&Template";
        // 
        // ResetToolMessageBox
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(514, 104);
        this.ControlBox = false;
        this.Controls.Add(this._buttonsPanel);
        this.Controls.Add(this._messagesPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Name = "ResetToolMessageBox";
        this.Text = "Reset Tool";
        this._messagesPanel.ResumeLayout(false);
        this._buttonsPanel.ResumeLayout(false);
        this.ResumeLayout(false);

      }
      #endregion

      /// <summary>The message panel.</summary>
      private System.Windows.Forms.Panel _messagesPanel;
      // <summary>The help message.</summary>
      private System.Windows.Forms.Label _resetMessage;
      /// <summary>The buttons panel.</summary>
      private System.Windows.Forms.Panel _buttonsPanel;
      /// <summary>The Template button.</summary>
      private System.Windows.Forms.Button _templateButton;
      /// <summary>The Default button.</summary>
      private System.Windows.Forms.Button _defaultButton;
      /// <summary>The Cancel button.</summary>
      private System.Windows.Forms.Button _cancelButton;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container _components = null;
      /// <summary>The default message.</summary>
      private System.Windows.Forms.Label _defaultMessage;
      /// <summary>The template message.</summary>
      private System.Windows.Forms.Label _templateMessage;
    }
	}
}
