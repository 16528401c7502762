using MivaNix.SmartLine;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionProUI.SmartLine.Controls
{

  /// <summary>
  /// Mask editor form that mirrors one SmartLineTool's name, input image, mask and mask offset, and
  /// keeps them current through the tool's Changed event.
  /// </summary>
  public class SmartLineIMEForm : ImageMaskEditorForm
  {
    /// <summary>Constructor for the SmartLineIMEForm class.</summary>
    public SmartLineIMEForm()
      : base(new ImageMaskEditorArgs())
    {
      this.InitializeComponent();
      //For QuickBuild - we want result graphics to be on top of everything else.
      //The simplest way to do this is to make the mask color invisible
      MivaNix.Color32 color = MivaNix.ColorConstants.Yellow;
      // Alpha 0 makes the color fully transparent, so the yellow hue never shows.
      color.A = 0;
      // Covers mask values 1 to 254 only, so 0 and 255 keep the editor's own colors. The bound
      // must stay below 255: a byte counter tested with <= 255 wraps to 0 and never ends.
      for (byte mask = 1; mask < 255; mask++)
      {
        this.imeControl.SetMaskColor(mask, color);
      }
    }

    /// <summary>Set the subject and initialize.</summary>
    /// <param name="subject">The SmartLineTool object that will be used with the ImageMaskEditor.</param>
    public void SetSubjectAndInitialize(SmartLineTool subject)
    {
      // We want to subscribe to the subject's events only after we have initialized ourselves with the subject's data
      // so that the changed events we may generate as we are initializing don't trigger undesired processing.
      // But we need to unsubscribe from the original subject, if there is one
      DetachHandlers();

      // DetachHandlers has to run before this line, because it unsubscribes from whatever _subject
      // holds at that moment.
      _subject = subject;
      // With no subject the editor shows the default name, no image, no mask and offset (0,0).
      Args.SetToolName(_subject != null ? _subject.Name : "SmartLineTool");
      Args.SetImage(_subject != null ? _subject.InputImage : null);
      Args.SetMask(_subject != null ? _subject.InputImageMask : null);

      int offsetX = _subject != null ? _subject.InputImageMaskOffsetX : 0;
      int offsetY = _subject != null ? _subject.InputImageMaskOffsetY : 0;
      Args.SetMaskOffset(new System.Drawing.Point(offsetX, offsetY));

      // Safe to subscribe now that we've initialized
      AttachHandlers();
    }

    /// <summary>Sets whether to show tooltips in the ImageMaskEditor.</summary>
    /// <param name="showToolTips">Whether to show tooltips in the ImageMaskEditor.</param>
    protected override void SetShowToolTips(bool showToolTips)
    {
      Args.SetShowToolTips(showToolTips);
    }

    /// <summary>
    /// The handler that's called when the specified tool's state changes.
    /// <para>We check whether the state that must be synchronized changed to eventually update the ImageMaskEditorForm.</para>
    /// </summary>
    /// <param name="sender">The object that generated the event (expected to be the subject).</param>
    /// <param name="e">The change event arguments.</param>
    private void mSubject_Changed(object sender, MivaNix.ChangedEventArgs e)
    {
      // We don't cast sender to MivaNix.SmartLine.SmartLineTool because of the Dispose logic within the change event handler.
      // If the subject's being disposed the change event handler gets executed with a null sender - which results in an exception being thrown
      // after sender is cast.

      if ((e.StateFlags & (MivaNix.Implementation.TrackedItemBase.ChangedStateFlags.Name)) != 0)
        Args.SetToolName(_subject != null ? _subject.Name : "SmartLineTool");

      // Each flag updates only its own argument. One event that carries several flags runs several
      // branches.
      if ((e.StateFlags & (SmartLineTool.ChangedStateFlags.InputImage)) != 0)
        Args.SetImage(_subject != null ? _subject.InputImage : null);

      if ((e.StateFlags & (SmartLineTool.ChangedStateFlags.InputImageMask)) != 0)
        Args.SetMask(_subject != null ? _subject.InputImageMask : null);

      // A change to either coordinate resends both as one point.
      if ((e.StateFlags & (SmartLineTool.ChangedStateFlags.InputImageMaskOffsetX | SmartLineTool.ChangedStateFlags.InputImageMaskOffsetY)) != 0)
      {
        var offsetX = _subject != null ? _subject.InputImageMaskOffsetX : 0;
        var offsetY = _subject != null ? _subject.InputImageMaskOffsetY : 0;
        Args.SetMaskOffset(new System.Drawing.Point(offsetX, offsetY));
      }
    }

    /// <summary>Provides access to the ImageMaskEditorArgs used with the ImageMaskEditorForm.</summary>
    private ImageMaskEditorForm.ImageMaskEditorArgs Args
    {
      // This cast only holds because the constructor passes an ImageMaskEditorArgs to the base.
      // Any other MArgs type throws InvalidCastException here.
      get { return (ImageMaskEditorForm.ImageMaskEditorArgs)MArgs; }
    }

    /// <summary>Subscribe to the subject's events.</summary>
    private void AttachHandlers()
    {
      if (_subject != null)
      {
        // A null subject leaves no subscription.
        _subject.Changed += new System.EventHandler<MivaNix.ChangedEventArgs>(mSubject_Changed);
      }
    }

    /// <summary>Unsubscribe from the current subject's events.</summary>
    private void DetachHandlers()
    {
      if (_subject != null)
      {
        // A new delegate instance still removes the earlier one, because delegates compare equal
        // by target and method.
        _subject.Changed -= new System.EventHandler<MivaNix.ChangedEventArgs>(mSubject_Changed);
      }
    }

    #region Overrides of ImageMaskEditorForm

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        DetachHandlers();
      }
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = AutoScaleMode.Font;
    }

    #endregion
    
    #region Private Variables

    /// <summary>The SmartLineTool that's used with the ImageMaskEditor.</summary>
    private SmartLineTool _subject;
    /// <summary>Required designer variable.</summary>
    private System.ComponentModel.IContainer components;

    #endregion
  }
}
