/*
 * Connects a PatInspect tool's trained pattern to a generic image-mask editor form by copying the
 * pattern's train image, train mask and mask offset, plus the tool's name, into the editor's
 * arguments object. A caller binds a tool with SetSubjectAndInitialize, which unhooks the Changed
 * handlers from the previous tool and pattern, loads the current values and then hooks the new
 * ones. After that, the two Changed handlers keep the arguments in step with the tool. Tool events
 * refresh the name or switch to a new pattern, and pattern events refresh only the image, mask or
 * offset whose state bit is set. Dispose unhooks the handlers before the base form is disposed.
 */
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Util.Internal;
using Cognex.VisionPro.Display;
using Cognex.VisionPro;

namespace Cognex.VisionPro.PatInspect
{
  class CogPatInspectIMEForm : CogImageMaskEditorForm
  {
    private CogPatInspectTool mSubject = null;
    /// <summary>
    /// Set only from mSubject.Pattern, so it is non-null only while mSubject is non-null; it is
    /// kept in a field so its handler is removed from the same object it was added to, even after
    /// the tool has switched patterns.
    /// </summary>
    private CogPatInspectPattern mPattern = null;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// The Args property casts the base mArgs to CogImageMaskEditorArgs, which holds because this
    /// constructor supplies that type. The loop then colours mask values 1 to 254 and leaves 0 and
    /// 255 unchanged: 1–63 dark red and nearly opaque, 64–191 opaque red, 192–254 yellow and very
    /// transparent, so a mask value of 100 shows as opaque red. The bound is `&lt; 255` because a
    /// byte counter cannot pass 255 and would wrap to 0 under a `&lt;= 255` test.
    /// </summary>
    public CogPatInspectIMEForm()
      : base(new CogImageMaskEditorArgs())
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();

      //Properly initialize the ImeControl MapColorTable
      for (byte MapId = 1; MapId < 255; ++MapId)
        
        if (MapId < 64)
          imeControl.SetColorAndTransparencyMap(MapId, CogColorConstants.DarkRed, CogMaskGraphicTransparencyConstants.VerySlightTransparency);
        else if(MapId<192)
          imeControl.SetColorAndTransparencyMap(MapId, CogColorConstants.Red, CogMaskGraphicTransparencyConstants.NoTransparency);
        else
          imeControl.SetColorAndTransparencyMap (MapId, CogColorConstants.Yellow, CogMaskGraphicTransparencyConstants.VeryHighTransparency);
    }

    public void SetSubjectAndInitialize(CogPatInspectTool subject)
    {
      // Detaching runs before the fields are replaced; otherwise the old tool and pattern would
      // keep calling these handlers and overwrite the arguments with stale data.
      DetachHandlers();
      mSubject = subject;
      mPattern = (mSubject != null) ? mSubject.Pattern : null;
      // A null subject still gives a readable name by falling back to the tool type's name; the
      // image and mask become null, the offset becomes (0, 0) and no handlers are attached.
      Args.SetToolName ((mSubject != null) ? mSubject.Name : typeof(CogPatInspectTool).Name);
      Args.SetImage(mPattern != null ? mPattern.TrainImage : null);

      Args.SetMask(mPattern != null ? mPattern.TrainImageMask : null);


      // Both offsets come from the same pattern read, so the point never mixes X from one pattern
      // with Y from another.
      int xOrigin = (mPattern != null) ? mPattern.TrainImageMaskOffsetX : 0;
      int yOrigin = (mPattern != null) ? mPattern.TrainImageMaskOffsetY : 0;
      Args.SetMaskOffset(new System.Drawing.Point(xOrigin, yOrigin));

      // Attaching comes last so that no event can arrive while the arguments are only partly
      // loaded.
      AttachHandlers();
    }

    protected override void SetShowToolTips (bool showToolTips)
    {
      Args.SetShowToolTips (showToolTips);
    }

    // Subject state changed.
    private void mSubject_Changed(object sender, CogChangedEventArgs e)
    {
      // Only the bit with value 8 refreshes the name; events without that bit or the 2048 bit
      // change nothing here.
      if ((e.StateFlags & 8L) != 0)
        Args.SetToolName((mSubject != null) ? mSubject.Name : typeof(CogPatInspectTool).Name);

      // We got a new Pattern.
      if ((e.StateFlags & 2048L) != 0)
      {
        // The handler is moved from the old pattern to the new one before its data is copied, so
        // later events from the new pattern are not lost.
        DetachHandlers();
        mPattern = (mSubject != null) ? mSubject.Pattern : null;
        AttachHandlers();

          Args.SetImage(mPattern != null ? mPattern.TrainImage : null);
          Args.SetMask(mPattern != null ? mPattern.TrainImageMask : null);

          int xOrigin = (mPattern != null) ? mPattern.TrainImageMaskOffsetX : 0;
          int yOrigin = (mPattern != null) ? mPattern.TrainImageMaskOffsetY : 0;
          Args.SetMaskOffset(new System.Drawing.Point(xOrigin, yOrigin));
      }
    }

    // Pattern state changed.
    private void mPattern_Changed(object sender, CogChangedEventArgs e)
    {
      if ((e.StateFlags & 1L) != 0)
        Args.SetImage(mPattern != null ? mPattern.TrainImage : null);

      if ((e.StateFlags & 16L) != 0)
        Args.SetMask(mPattern != null ? mPattern.TrainImageMask : null);

      // 96 is 32 | 64, so either bit alone (for example flags 32, where 32 & 96 = 32) re-reads
      // both offsets together.
      if ((e.StateFlags & 96L) != 0)
      {
        int xOrigin = (mPattern != null) ? mPattern.TrainImageMaskOffsetX : 0;
        int yOrigin = (mPattern != null) ? mPattern.TrainImageMaskOffsetY : 0;
        Args.SetMaskOffset(new System.Drawing.Point(xOrigin,yOrigin));
      }
    }

    // Getter.
    private CogImageMaskEditorArgs Args { get { return (CogImageMaskEditorArgs)mArgs; } }

    // Attach the Changed handler to the subject and the Pattern.
    private void AttachHandlers()
    {
      if (mSubject != null)
        mSubject.Changed += new CogChangedEventHandler(mSubject_Changed);
      if (mPattern != null)
        mPattern.Changed += new CogChangedEventHandler(mPattern_Changed);
    }

    // Detach the Changed handler from the subject and the Pattern.
    private void DetachHandlers()
    {
      // Removal with a new delegate instance works because delegates compare equal when they have
      // the same target and method, and removing a handler that was never added does nothing.
      if (mSubject != null)
        mSubject.Changed -= new CogChangedEventHandler(mSubject_Changed);
      if (mPattern != null)
        mPattern.Changed -= new CogChangedEventHandler(mPattern_Changed);
    }

    #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Unhooking is needed here because the tool and pattern may outlive the form and would
      // otherwise still call into it after disposal.
      if (disposing)
      {
        // If attached to a subject, we must detach before called Dispose on the base class.
        if (mSubject != null)
          DetachHandlers();

        if (components != null)
          components.Dispose();
      }

      // Runs for both disposing and finalizer calls; only managed cleanup is skipped when
      // disposing is false.
      base.Dispose(disposing);
    }
    #endregion

    #region InitializeComponent
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Text = "CogPatInspectIMEForm";
    }
    #endregion
  }
}
