/*
 * A mask-editor form bound to a PMAlign tool. It copies the tool's name and its pattern's train
 * image, mask and mask offset into the editor args, then keeps those values current by listening
 * to Changed events on both the tool and its pattern. Binding happens through
 * SetSubjectAndInitialize, which unhooks the previous tool and pattern before hooking the new
 * ones. When the tool reports a new pattern, the pattern handler moves to it. Dispose unhooks both
 * handlers.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.PMAlign
    {
    /// <summary>
    /// Edit control for <see cref="CogPMAlignTool"/>.
    /// </summary>	
    public partial class CogPMAlignEditV2 : CogToolEditControlBaseV2
      {
      private delegate void ApplyIMEDataDelegate(CogImage8Grey mask, int offsetX, int offsetY);
      private delegate void OnCheckedChangedHandler(object sender, bool isChecked);
      }

    internal class CogPMAlignIMEForm : CogImageMaskEditorForm
      {
      /// <summary>
      /// Bit masks tested against CogChangedEventArgs.StateFlags. The last one spans two bits
      /// (262144 + 524288), so a change reported on either bit refreshes the offset.
      /// </summary>
      private const long cToolNameChangedFlag = 8L;
      private const long cPatternChangedFlag = 512L;
      private const long cTrainImageChangedFlag = 2048L;
      private const long cTrainImageMaskChangedFlag = 131072L;
      private const long cTrainImageMaskOffsetChangedFlags = 786432L;

      private CogPMAlignTool mSubject;
      private CogPMAlignPattern mPattern;

      public CogPMAlignIMEForm()
        : base(new CogImageMaskEditorForm.CogImageMaskEditorArgs())
        {
        InitializeComponent();

        // Adds one extra legend entry, yellow at mask value 64, so the editor offers it with the
        // localized description.
        CogColorConstants[] colors = new CogColorConstants[1] {CogColorConstants.Yellow};
        byte[] indices = new byte[1] {64};
        string[] descriptions = new string[1] {CogPMAlignEditV2.LocalizeString("RkImageMaskDontCareWithClutter")};
        imeControl.SetCustomColors(colors, indices, descriptions);

        // clobber default color map with something less 'quirky'
        const int cAlpha1 = 50; // 50% Masked
        const int cAlpha2 = 100; // 100% Invisible

        // Values 0 and 255 keep the editor's default map. Values 1–254 fall into four bands of 64:
        // 1–63 dark red at cAlpha1, 64–127 yellow at cAlpha1, 128–191 red at None, 192–254 yellow
        // at cAlpha2. For example, i = 100 fails i < 64 but passes i < 128, so it gets yellow at
        // cAlpha1.
        for (byte i = 1; i < 255; i++)
          {
          CogColorConstants color;
          CogMaskGraphicTransparencyConstants transparency;

          if (i < 64)
            {
            color = CogColorConstants.DarkRed;
            transparency = (CogMaskGraphicTransparencyConstants)cAlpha1;
            }
          else if (i < 128)
            {
            color = CogColorConstants.Yellow;
            transparency = (CogMaskGraphicTransparencyConstants)cAlpha1;
            }
          else if (i < 192)
            {
            color = CogColorConstants.Red;
            transparency = CogMaskGraphicTransparencyConstants.None;
            }
          else
            {
            color = CogColorConstants.Yellow;
            transparency = (CogMaskGraphicTransparencyConstants)cAlpha2;
            }

          imeControl.SetColorAndTransparencyMap(i, color, transparency);
          }
        }

      /// <summary>
      /// DetachHandlers runs while the fields still hold the old tool and pattern, so those objects
      /// stop calling back into this form. A null subject yields the type name, a null image and
      /// mask, and offset (0,0).
      /// </summary>
      public void SetSubjectAndInitialize(CogPMAlignTool subject)
        {
        DetachHandlers();

        mSubject = subject;
        mPattern = (mSubject != null) ? mSubject.Pattern : null;

        Args.SetToolName((mSubject != null) ? mSubject.Name : typeof(CogPMAlignTool).Name);
        Args.SetImage((mPattern != null) ? mPattern.TrainImage : null);
        Args.SetMask((mPattern != null) ? mPattern.TrainImageMask : null);
        int maskOffsetX = (mPattern != null) ? mPattern.TrainImageMaskOffsetX : 0;
        int maskOffsetY = (mPattern != null) ? mPattern.TrainImageMaskOffsetY : 0;
        Args.SetMaskOffset(new System.Drawing.Point(maskOffsetX, maskOffsetY));

        AttachHandlers();
        }

      protected override void SetShowToolTips(bool showToolTips)
        {
        Args.SetShowToolTips(showToolTips);
        }

      private void mSubject_Changed(object sender, CogChangedEventArgs e)
        {
        // Each flag is tested on its own because one event can carry several bits at once.
        if ((e.StateFlags & cToolNameChangedFlag) != 0)
          {
          Args.SetToolName((mSubject != null) ? mSubject.Name : typeof(CogPMAlignTool).Name);
          }

        if ((e.StateFlags & cPatternChangedFlag) != 0)
          {
          // Detaching before mPattern is replaced removes the handler from the old pattern. The
          // subject handler is removed and re-added, so its subscription count stays at one.
          DetachHandlers();
          mPattern = (mSubject != null) ? mSubject.Pattern : null;
          AttachHandlers();

          Args.SetImage((mPattern != null) ? mPattern.TrainImage : null);
          Args.SetMask((mPattern != null) ? mPattern.TrainImageMask : null);
          int maskOffsetX = (mPattern != null) ? mPattern.TrainImageMaskOffsetX : 0;
          int maskOffsetY = (mPattern != null) ? mPattern.TrainImageMaskOffsetY : 0;
          Args.SetMaskOffset(new System.Drawing.Point(maskOffsetX, maskOffsetY));
          }
        }

      private void mPattern_Changed(object sender, CogChangedEventArgs e)
        {
        // Only the parts named by the flags are re-read from the pattern. Unflagged parts of the
        // editor args stay as they were.
        if ((e.StateFlags & cTrainImageChangedFlag) != 0)
          {
          Args.SetImage((mPattern != null) ? mPattern.TrainImage : null);
          }

        if ((e.StateFlags & cTrainImageMaskChangedFlag) != 0)
          {
          Args.SetMask((mPattern != null) ? mPattern.TrainImageMask : null);
          }

        if ((e.StateFlags & cTrainImageMaskOffsetChangedFlags) != 0)
          {
          int maskOffsetX = (mPattern != null) ? mPattern.TrainImageMaskOffsetX : 0;
          int maskOffsetY = (mPattern != null) ? mPattern.TrainImageMaskOffsetY : 0;
          Args.SetMaskOffset(new System.Drawing.Point(maskOffsetX, maskOffsetY));
          }
        }

      /// <summary>
      /// The constructor passed a CogImageMaskEditorArgs to the base, which is why this cast of
      /// mArgs holds.
      /// </summary>
      private CogImageMaskEditorForm.CogImageMaskEditorArgs Args
        {
        get
          {
          return (CogImageMaskEditorForm.CogImageMaskEditorArgs)mArgs;
          }
        }

      private void AttachHandlers()
        {
        if (mSubject != null)
          {
          mSubject.Changed += new CogChangedEventHandler(mSubject_Changed);
          }

        if (mPattern != null)
          {
          mPattern.Changed += new CogChangedEventHandler(mPattern_Changed);
          }
        }

      private void DetachHandlers()
        {
        if (mSubject != null)
          {
          // Removing a freshly built delegate works because delegate equality compares target and
          // method, so it matches the instance added in AttachHandlers.
          mSubject.Changed -= new CogChangedEventHandler(mSubject_Changed);
          }

        if (mPattern != null)
          {
          mPattern.Changed -= new CogChangedEventHandler(mPattern_Changed);
          }
        }

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
        {
        if (disposing)
          {
          // Unhooking here keeps the tool and pattern from holding references to a disposed form
          // or calling into it.
          DetachHandlers();
          if (components != null)
            {
            components.Dispose();
            }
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
        this.AutoScaleMode = AutoScaleMode.Font;
        }
      #endregion
      }
    }
