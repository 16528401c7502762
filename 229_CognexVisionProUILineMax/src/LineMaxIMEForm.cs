using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using MivaNix;
using MivaNix.Display;
using MivaNix.LineMax;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.VisionProUI.Implementation;

namespace Cognex.VisionProUI.LineMax;

/// <summary>
/// Provides a form that can be used for image mask editing on a LineMax tool.
/// </summary>
internal class LineMaxIMEForm : ImageMaskEditorForm
{
  /// <summary>
  /// Initializes a new instance of the <b>LineMaxIMEForm</b> class.
  /// </summary>
  public LineMaxIMEForm()
    : base(new ImageMaskEditorArgs())
  {
    InitializeComponent();
    // Mask values 1 through 254 are set to yellow with alpha 0. Values 0 and 255 keep the editor's
    // own colors.
    Color32 color = ColorConstants.Yellow;
    color.A = 0;
    // The loop bound b < byte.MaxValue stops at 254. With <= the byte would wrap from 255 back to
    // 0 and the loop would never end.
    for (byte b = 1; b < byte.MaxValue; ++b) imeControl.SetMaskColor(b, color);
  }

  /// <summary>
  /// Sets the tool that will be the subject of the editor.
  /// </summary>
  public void SetSubjectAndInitialize(LineMaxTool subject)
  {
    // The old subject is detached before it is replaced, so a previous tool stops updating this
    // form. Calling this again with the same tool still leaves only one handler attached.
    DetachHandlers();
    mSubject = subject;
    // A null subject still gives a tool name (the type name), a null image and mask, and an offset
    // of (0, 0).
    Args.SetToolName((mSubject != null) ? mSubject.Name : typeof(LineMaxTool).Name);
    Args.SetImage(mSubject?.InputImage);
    Args.SetMask(mSubject?.InputImageMask);
    var num1 = (mSubject != null) ? mSubject.InputImageMaskOffsetX : 0;
    var num2 = (mSubject != null) ? mSubject.InputImageMaskOffsetY : 0;
    Args.SetMaskOffset(new System.Drawing.Point(num1, num2));
    AttachHandlers();
  }

  /// <summary>
  /// Intended to be overridden in derived classes. Called when the value
  /// of <c>ShowToolTips</c> changed.
  /// </summary>
  protected override void SetShowToolTips(bool showToolTips)
  {
    Args.SetShowToolTips(showToolTips);
  }

  /// <summary>
  /// Called when <b>LineMaxTool.Changed</b> event is raised.
  /// </summary>
  private void mSubject_Changed(object sender, ChangedEventArgs e)
  {
    var stateFlags = e.StateFlags;
    if ((stateFlags & 1L) != 0L) Args.SetToolName((mSubject != null) ? mSubject.Name : typeof(LineMaxTool).Name);
    if ((stateFlags & 4096L) != 0L) Args.SetImage(mSubject?.InputImage);
    if ((stateFlags & 16384L) != 0L) Args.SetMask(mSubject?.InputImageMask);
    // 98304 is 32768 | 65536. If either bit is set, both offsets are read again, so X and Y are
    // always updated as one pair.
    if ((stateFlags & 98304L) == 0L) return;
    var num1 = (mSubject != null) ? mSubject.InputImageMaskOffsetX : 0;
    var num2 = (mSubject != null) ? mSubject.InputImageMaskOffsetY : 0;
    Args.SetMaskOffset(new System.Drawing.Point(num1, num2));
  }

  /// <summary>
  /// Gets the strong typed version of <b>IImageMaskEditorArgs</b> - <b>MArgs</b> property.
  /// </summary>
  private ImageMaskEditorArgs Args => (ImageMaskEditorArgs)(object)MArgs;

  /// <summary>
  /// Attach the handlers on the subject.
  /// </summary>
  private void AttachHandlers()
  {
    if (mSubject != null) mSubject.Changed += mSubject_Changed;
  }

  /// <summary>
  /// Detach the handlers on the subject.
  /// </summary>
  private void DetachHandlers()
  {
    if (mSubject != null) mSubject.Changed -= mSubject_Changed;
  }

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing) DetachHandlers();
    if (disposing && components != null) components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    components = new System.ComponentModel.Container();
    AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
  }

  private LineMaxTool? mSubject;
  private System.ComponentModel.IContainer? components;
}
