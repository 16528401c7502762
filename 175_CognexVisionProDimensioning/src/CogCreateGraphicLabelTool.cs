/*
 * Wraps a graphic label as a runnable vision tool. A run maps the input label into the input
 * image's selected coordinate space, recolors it, sets its text from the input chosen by
 * SourceSelector, and stores the result for GetOutputGraphicLabel. Each input property raises a
 * Changed event with its own bit only when its value actually changes. InternalRun first clears
 * the previous output and the last-run cache, then checks its inputs, builds the label and finally
 * caches diagnostic data. The record methods read these fields to expose the current inputs and
 * the last run's image and label, each gated by the enable masks set in the constructor.
 */
using System;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.Dimensioning
{
/// <summary>
/// Tool that creates a graphic label.
/// </summary>
/// <remarks>
/// <para>
/// This class provides a tool wrapper for CogGraphicLabel. This is intended to facilitate use in QuickBuild. 
/// Do not use this class programmatically - instead use CogGraphicLabel directly.
/// </para>
/// </remarks>
[CogDocSummary("Tool that creates a graphic label.")]
[CogDocRemarks("This class provides a tool wrapper for CogGraphicLabel. This is intended to facilitate use in QuickBuild. Do not use this class programmatically - instead use CogGraphicLabel directly.")]
[CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
[CogDefaultToolInputTerminal(1, "InputGraphicLabel.X", "InputGraphicLabel.X")]
[CogDefaultToolInputTerminal(2, "InputGraphicLabel.Y", "InputGraphicLabel.Y")]
[CogDefaultToolInputTerminal(3, "InputGraphicLabel.Text", "InputGraphicLabel.Text")]
[CogDefaultToolInputTerminal(4, "InputBoolean", "InputBoolean")]
[CogDefaultToolInputTerminal(5, "InputDouble", "InputDouble")]
[CogDefaultToolInputTerminal(6, "InputInteger", "InputInteger")]
[CogDefaultToolInputTerminal(7, "InputToolResultConstant", "InputToolResultConstant")]
[CogDefaultToolOutputTerminal(0, "GetOutputGraphicLabel()", "GetOutputGraphicLabel()")]
[Editor("Cognex.VisionPro.Dimensioning.CogCreateGraphicLabelEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
[Serializable()]
public class CogCreateGraphicLabelTool : CogToolBase
{
  #region Protected and Private Members shared by class and derived

  /// <summary>
  /// Equals 1L &lt;&lt; 17, the first bit above SfOutputColor, so derived classes can add their own
  /// Changed bits without colliding with the ones declared here.
  /// </summary>
  protected const long SfDerivedBase = SfOutputColor<<1;

  [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.InputRecordArgumentOnly)]
  private ICogImage mInputImage;
  /// <summary>
  /// Label whose position, space and text feed each run; a run maps it into a new label, so the
  /// output is a separate object from this editable input.
  /// </summary>
  private CogGraphicLabel mInputGraphicLabel;
  private bool mInputBoolean;
  private double mInputDouble;
  private int mInputInteger;
  private CogToolResultConstants mInputToolResultConstant;
  /// <summary>
  /// Chooses which input supplies the output text; the setter accepts only values from
  /// InputGraphicLabelText through Formatted.
  /// </summary>
  private CogCreateGraphicLabelSourceSelectorConstants mSourceSelector;
  private CogColorConstants mOutputColor;
  /// <summary>
  /// Result of the most recent successful run: null before any run, and null again from the start
  /// of each run until that run succeeds.
  /// </summary>
  [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.NoLastRunRecord)]
  private CogGraphicLabel mOutputGraphicLabel;

  /// <summary>
  /// Filled by CacheLastRunData only at the end of a successful run and cleared at the start of
  /// every run, so a failed run leaves no diagnostic data from an earlier run.
  /// </summary>
  [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.NoLastRunRecord)]
  private ICogImage mInputImage_LastRun;
  [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.NoLastRunRecord)]
  private CogGraphicLabel mOutputGraphicLabel_LastRun;

  /// <summary>
  /// Record annotations and keys shared by the current and last-run record builders; the image key
  /// is used for both kinds of record.
  /// </summary>
  private static string mStrInputImageAnnotation = "Input Image";
  private static string mStrInputGraphicLabelAnnotation = "Input Graphic Label";
  private static string mStrOutputGraphicLabelAnnotation = "Output Graphic Label";
  private static string mStrInputImageKey = "InputImage";
  private static string mStrInputGraphicLabelKey = "InputGraphicLabel";
  private static string mStrOutputGraphicLabelKey = "OutputGraphicLabel";

  #endregion

  #region Protected constructors for serialization and copying

  /// <summary>
  /// The body is empty; all field values are left to the base constructor, which receives the
  /// serialized info.
  /// </summary>
  protected CogCreateGraphicLabelTool(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
  {
  }

  [CogDocSummary("Constructs a new instance of this class as a deep copy of the given instance.")]
  public CogCreateGraphicLabelTool(CogCreateGraphicLabelTool pOther)
    : base(pOther)
  {
    // Fields first get the same defaults as the parameterless constructor, so any field the copy
    // does not reach keeps a known value if a later step throws.
    mInputImage = null;
    mInputGraphicLabel = null;
    mInputBoolean = false;
    mInputDouble = 0;
    mInputInteger = 0;
    mInputToolResultConstant = CogToolResultConstants.Accept;
    mSourceSelector = CogCreateGraphicLabelSourceSelectorConstants.InputGraphicLabelText;
    mOutputColor = CogColorConstants.Cyan;
    mOutputGraphicLabel = null;

    mInputImage_LastRun = null;
    mOutputGraphicLabel_LastRun = null;

    bool succeeded = false;
    try
    {
      // A null source is rejected here, and the finally block then disposes the partly built base
      // part.
      if (pOther == null)
      {
        throw new ArgumentNullException("pOther");
      }
      if (pOther.mInputImage != null)
      {
        // Images are copied together with their pixels, so the clone holds its own image rather
        // than sharing the source's; a null copy is treated as out of memory.
        mInputImage = pOther.mInputImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
        if (mInputImage == null)
          throw (new OutOfMemoryException());
      }
      if (pOther.mInputGraphicLabel != null)
      {
        // Each label is duplicated through its copy constructor, so edits to the clone's labels do
        // not reach the source tool.
        mInputGraphicLabel = new CogGraphicLabel(pOther.mInputGraphicLabel);
        if (mInputGraphicLabel == null)
          throw (new OutOfMemoryException());
      }
      mInputBoolean = pOther.mInputBoolean;
      mInputDouble = pOther.mInputDouble;
      mInputInteger = pOther.mInputInteger;
      mInputToolResultConstant = pOther.mInputToolResultConstant;
      mSourceSelector = pOther.mSourceSelector;
      mOutputColor = pOther.mOutputColor;
      if (pOther.mOutputGraphicLabel != null)
      {
        mOutputGraphicLabel = new CogGraphicLabel(pOther.mOutputGraphicLabel);
        if (mOutputGraphicLabel == null)
          throw (new OutOfMemoryException());
      }

      if (pOther.mInputImage_LastRun != null)
      {
        // The cached last-run image is always deep-copied here, even when CacheLastRunData stored
        // it by reference in the source tool.
        mInputImage_LastRun = pOther.mInputImage_LastRun.CopyBase(CogImageCopyModeConstants.CopyPixels);
        if (mInputImage_LastRun == null)
          throw (new OutOfMemoryException());
      }
      if (pOther.mOutputGraphicLabel_LastRun != null)
      {
        mOutputGraphicLabel_LastRun = new CogGraphicLabel(pOther.mOutputGraphicLabel_LastRun);
        if (mOutputGraphicLabel_LastRun == null)
          throw (new OutOfMemoryException());
      }

      succeeded = true;
    }
    finally
    {
      // An exception above skips setting succeeded, so the base part is disposed before the
      // exception leaves the constructor.
      if (succeeded == false)
      {
        base.Dispose(true);
      }
    }
  }

  #endregion

  #region Public constructors

  [CogDocSummary("Constructs a new instance of this class.")]
  public CogCreateGraphicLabelTool()
  {
    mInputImage = null;
    mInputGraphicLabel = null;
    mInputBoolean = false;
    mInputDouble = 0;
    mInputInteger = 0;
    mInputToolResultConstant = CogToolResultConstants.Accept;
    mSourceSelector = CogCreateGraphicLabelSourceSelectorConstants.InputGraphicLabelText;
    mOutputColor = CogColorConstants.Cyan;
    mOutputGraphicLabel = null;

    mInputImage_LastRun = null;
    mOutputGraphicLabel_LastRun = null;

    bool succeeded = false;
    try
    {
      // The default input label is made interactive so it can be moved in a display, and it is
      // given the default degrees of freedom.
      CogGraphicLabel label = new CogGraphicLabel();
      mInputGraphicLabel = label;
      if (label == null)
        throw (new OutOfMemoryException());

      label.Interactive = true;
      mInputGraphicLabel.GraphicDOFEnable = CogGraphicLabelDOFConstants.Default;
      // By default the current record shows the input image with the input label nested under it.
      // No last-run records are enabled, and the last-run diagnostics show the input image plus
      // the output label.
      CurrentRecordEnable_
                    = (int)(CogCreateGraphicLabelCurrentRecordConstants.InputImage
                    | CogCreateGraphicLabelCurrentRecordConstants.InputGraphicLabel);
      LastRunRecordEnable_
                    = (int)CogCreateGraphicLabelLastRunRecordConstants.None;
      LastRunRecordDiagEnable_
                    = (int)(CogCreateGraphicLabelLastRunRecordDiagConstants.InputImage
                    | CogCreateGraphicLabelLastRunRecordDiagConstants.OutputGraphicLabel);
      LastRunLastRunRecordDiagEnable_
                    = (int)(CogCreateGraphicLabelLastRunRecordDiagConstants.InputImage
                    | CogCreateGraphicLabelLastRunRecordDiagConstants.OutputGraphicLabel);
      succeeded = true;
    }
    finally
    {
      if (succeeded == false)
      {
        base.Dispose(true);
      }
    }
  }

  #endregion

  #region Clone

  [CogDocSummary("Returns a deep copy of this class instance. Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
  public override object Clone()
  {
    // The copy constructor does the deep copy, so a clone duplicates images with their pixels and
    // duplicates all labels.
    return new CogCreateGraphicLabelTool(this);
  }

  #endregion

  #region Public Properties

  /// <summary>
  /// These bits take positions 5 through 16, and SfDerivedBase continues at bit 17;
  /// SfLastRunRecordEnable uses new to hide a base member of the same name.
  /// </summary>
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnablemay have changed.")]
  public new const long SfLastRunRecordEnable = 1 << 5;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnablemay have changed.")]
  public const long SfLastRunRecordDiagEnable = 1L << 6;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnablemay have changed.")]
  public const long SfCurrentRecordEnable = 1L << 7;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImagemay have changed.")]
  public const long SfInputImage = 1L << 8;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputGraphicLabelmay have changed.")]
  public const long SfInputGraphicLabel = 1L << 9;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputBoolean may have changed.")]
  public const long SfInputBoolean = 1L << 10;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputDouble may have changed.")]
  public const long SfInputDouble = 1L << 11;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputInteger may have changed.")]
  public const long SfInputInteger = 1L << 12;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputToolResultConstant may have changed.")]
  public const long SfInputToolResultConstant = 1L << 13;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SourceSelector may have changed.")]
  public const long SfSourceSelector = 1L << 14;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event everty time the value returned by GetOutputGraphicLabelmay have changed.")]
  public const long SfGetOutputGraphicLabel = 1L << 15;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputColor may have been changed.")]
  public const long SfOutputColor = 1L << 16;

  [CogDocSummary("Enable creation of records by bitwise ORing the appropriate CogCreateGraphicLabelCurrentRecordConstants.")]
  public CogCreateGraphicLabelCurrentRecordConstants CurrentRecordEnable
  {
    get
    {
      return (CogCreateGraphicLabelCurrentRecordConstants)CurrentRecordEnable_;
    }
    set
    {
      // Changed fires only on a real change; bit 1L is ORed into the event here, as it is in the
      // InputImage and InputGraphicLabel setters.
      if (value != (CogCreateGraphicLabelCurrentRecordConstants)CurrentRecordEnable_)
      {
        CurrentRecordEnable_ = (int)value;
        base.OnChanged(SfCurrentRecordEnable | 1L);
      }
    }
  }

  [CogDocSummary("Enable creation of records by bitwise ORing the appropriate CogCreateGraphicLabelLastRunRecordConstants.")]
  public CogCreateGraphicLabelLastRunRecordConstants LastRunRecordEnable
  {
    get
    {
      return (CogCreateGraphicLabelLastRunRecordConstants)LastRunRecordEnable_;
    }
    set
    {
      if (value != (CogCreateGraphicLabelLastRunRecordConstants)LastRunRecordEnable_)
      {
        LastRunRecordEnable_ = (int)value;
        // Bit 2L is raised together with this flag; InternalRun raises the same 2L bit on its own
        // at the start of every run.
        base.OnChanged(SfLastRunRecordEnable | 2L);
      }
    }
  }

  [CogDocSummary("Enable creation of records by bitwise ORing the appropriate CogCreateGraphicLabelLastRunRecordDiagConstants.")]
  public CogCreateGraphicLabelLastRunRecordDiagConstants LastRunRecordDiagEnable
  {
    get
    {
      return (CogCreateGraphicLabelLastRunRecordDiagConstants)LastRunRecordDiagEnable_;
    }
    set
    {
      if (value != (CogCreateGraphicLabelLastRunRecordDiagConstants)LastRunRecordDiagEnable_)
      {
        LastRunRecordDiagEnable_ = (int)value;
        base.OnChanged(SfLastRunRecordDiagEnable);
      }
    }
  }

  [CogDocSummary("Returns or sets the input image.")]
  public ICogImage InputImage
  {
    get
    {
      return mInputImage;
    }
    set
    {
      // ICogImage is an interface, so != compares references. Assigning the same image object
      // again, even after its pixels were edited, raises no event. The image is stored by
      // reference, not copied.
      if (value != mInputImage)
      {
        mInputImage = value;
        base.OnChanged(SfInputImage | 1L);
      }
    }
  }

  [CogDocSummary("Returns or sets the input graphic label.")]
  public CogGraphicLabel InputGraphicLabel
  {
    get
    {
      return mInputGraphicLabel;
    }
    set
    {
      // The label is stored by reference, so later edits to that object affect the next run
      // without passing through this setter.
      if (value != mInputGraphicLabel)
      {
        mInputGraphicLabel = value;
        base.OnChanged(SfInputGraphicLabel | 1L);
      }
    }
  }

  [CogDocSummary("Returns or sets the input boolean value.")]
  public bool InputBoolean
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      return mInputBoolean;
    }
    [param: MarshalAs(UnmanagedType.U1)]
    set
    {
      if (value != mInputBoolean)
      {
        mInputBoolean = value;
        base.OnChanged(SfInputBoolean);
      }
    }
  }

  [CogDocSummary("Returns or sets the input double value.")]
  public double InputDouble
  {
    get
    {
      return mInputDouble;
    }
    set
    {
      if (value != mInputDouble)
      {
        mInputDouble = value;
        base.OnChanged(SfInputDouble);
      }
    }
  }

  [CogDocSummary("Returns or sets the input integer value.")]
  public int InputInteger
  {
    get
    {
      return mInputInteger;
    }
    set
    {
      if (value != mInputInteger)
      {
        mInputInteger = value;
        base.OnChanged(SfInputInteger);
      }
    }
  }

  public CogToolResultConstants InputToolResultConstant
  {
    get
    {
      return mInputToolResultConstant;
    }
    set
    {
      if (value != mInputToolResultConstant)
      {
        mInputToolResultConstant = value;
        base.OnChanged(SfInputToolResultConstant);
      }
    }
  }

  [CogDocSummary("Returns or sets the source selector.")]
  public CogCreateGraphicLabelSourceSelectorConstants SourceSelector
  {
    get
    {
      return mSourceSelector;
    }
    set
    {
      if (value != mSourceSelector)
      {
        // The range check relies on the enumeration ordering InputGraphicLabelText first and
        // Formatted last. An out-of-range value throws and leaves the selector unchanged.
        if (value >= CogCreateGraphicLabelSourceSelectorConstants.InputGraphicLabelText &&
            value <= CogCreateGraphicLabelSourceSelectorConstants.Formatted)
        {
          mSourceSelector = value;
          base.OnChanged(SfSourceSelector);
        }
        else
        {
          throw new ArgumentException("SourceSelector");
        }
      }
    }
  }

  [CogDocSummary("Returns or sets the color of the output graphic label.")]
  public CogColorConstants OutputColor
  {
    get
    {
      return mOutputColor;
    }
    set
    {
      if (value != mOutputColor)
      {
        mOutputColor = value;
        base.OnChanged(SfOutputColor);
      }
    }
  }

  [CogDocSummary("Returns a copy of the grapic label generated by the tool.")]
  public CogGraphicLabel GetOutputGraphicLabel()
  {
    // The field is read into a local so that the null check and the copy act on the same
    // reference.
    CogGraphicLabel label = mOutputGraphicLabel;
    if (label == null)
      throw (new CogToolNoResultException());

    // A full copy is returned, so callers can change the result without altering the stored
    // output.
    return label.Copy(CogCopyShapeConstants.All);
  }

  #endregion Public Properties

  #region ICogTool

  #region CreateRecords

  protected override void InternalCreateCurrentRecord(ICogRecord pNewRecord, int currentRecordEnable)
  {
    // Without an input image no record is added, because the label record is nested as a
    // sub-record of the image record.
    if (mInputImage != null)
    {
      if ((currentRecordEnable & (int)CogCreateGraphicLabelCurrentRecordConstants.InputImage) != 0)
      {
        ICogRecord rec = new CogRecord(mStrInputImageKey,
                                       typeof(ICogImage),
                                       CogRecordUsageConstants.Result,
                                       false,
                                       mInputImage,
                                       mStrInputImageAnnotation);
        pNewRecord.SubRecords.Add(rec);

        if ((mInputGraphicLabel != null) &&
            ((currentRecordEnable & (int)CogCreateGraphicLabelCurrentRecordConstants.InputGraphicLabel) != 0))
        {
          // The input label is added with Graphic usage over the image, while the last-run output
          // label is added as a Diagnostic.
          rec.SubRecords.Add(new CogRecord(mStrInputGraphicLabelKey,
                                           typeof(CogGraphicLabel),
                                           CogRecordUsageConstants.Graphic,
                                           true,
                                           mInputGraphicLabel,
                                           mStrInputGraphicLabelAnnotation));
        }
      }
    }
  } // end of InternalCreateCurrentRecord()

  protected override void InternalCreateLastRunRecord(ICogRecord pNewRecord,
                                                      int lastRunRecordEnable, int lastRunRecordDiagEnable)
  {
    if (mInputImage_LastRun != null)
    {
      // Either the plain image bit or the image-plus-graphics bit produces the same image record;
      // the two differ only in whether CacheLastRunData copied the pixels.
      if ((lastRunRecordDiagEnable & ((int)(CogCreateGraphicLabelLastRunRecordDiagConstants.InputImage
                                            | CogCreateGraphicLabelLastRunRecordDiagConstants.InputImagePlusGraphics))) != 0)
      {
        ICogRecord rec = new CogRecord(mStrInputImageKey,
                                       typeof(ICogImage),
                                       CogRecordUsageConstants.Diagnostic,
                                       false,
                                       mInputImage_LastRun,
                                       mStrInputImageAnnotation);
        pNewRecord.SubRecords.Add(rec);

        // The output label appears only under the image record, so it is left out when neither
        // image bit is set, even if its own bit is set.
        if ((mOutputGraphicLabel_LastRun != null) &&
            ((lastRunRecordDiagEnable & (int)CogCreateGraphicLabelLastRunRecordDiagConstants.OutputGraphicLabel) != 0))
        {
          rec.SubRecords.Add(new CogRecord(mStrOutputGraphicLabelKey,
                                           typeof(CogGraphicLabel),
                                           CogRecordUsageConstants.Diagnostic,
                                           false,
                                           mOutputGraphicLabel_LastRun,
                                           mStrOutputGraphicLabelAnnotation));
        }
      }
    }
  } // end of InternalCreateLastRunRecord()

  #endregion

  #region Utils

  /// <summary>
  /// Builds text from the input label's template by substituting tokens: {B} takes the boolean, {T}
  /// the tool result name, {D...} the double and {I...} the integer, keeping any format after the
  /// letter. Example: "OK={B} w={D:F2} n={I}" with true, 3.14159 and 7 becomes "OK=True w={0:F2}
  /// n={1}" and then "OK=True w=3.14 n=7".
  /// </summary>
  protected string GenerateFormattedText()
  {
    if (mInputGraphicLabel == null)
    {
      throw (new ArgumentNullException("InputGraphicLabel"));
    }

    // The lazy .*? ends each match at the nearest closing brace, so "{D:F1}{I}" gives two separate
    // matches.
    Regex regD = new Regex(@"\{D.*?\}");
    Regex regI = new Regex(@"\{I.*?\}");

    string sinputText = mInputGraphicLabel.Text;
    string sBool = Convert.ToString(mInputBoolean);
    string sToolResult = Convert.ToString(mInputToolResultConstant);

    string sFormattedText = null;

    try
    {
      // Literal replacement runs before the regex passes. The inserted words are a boolean or an
      // enum name and hold no braces, so they add no matches.
      StringBuilder stemp = new StringBuilder(sinputText);
      stemp.Replace("{B}", sBool);
      stemp.Replace("{T}", sToolResult);

      Match m = regD.Match(stemp.ToString());
      while (m.Success)
      {
        // Overwriting the letter after the brace turns "{D" into "{0" in place. The length does
        // not change, so the indexes of later matches, found on the earlier string, still point to
        // the right places.
        stemp[m.Index + 1] = '0';
        m = m.NextMatch();
      }

      m = regI.Match(stemp.ToString());
      while (m.Success)
      {
        stemp[m.Index + 1] = '1';
        m = m.NextMatch();
      }

      // Index 0 is the double and index 1 the integer. Any other placeholder, such as a literal
      // {2} or an unbalanced brace, makes Format throw.
      sFormattedText = string.Format(stemp.ToString(), mInputDouble, mInputInteger);
    }
    catch (Exception e)
    {
      // Any failure, including a FormatException, is rethrown as an ArgumentException carrying
      // only the original message.
      throw (new ArgumentException(e.Message));
    }

    return sFormattedText;
  }

  #endregion Utils

  #region Run

  /// <summary>
  /// Returns Accept whenever it completes; missing inputs are reported by throwing instead of by a
  /// result value.
  /// </summary>
  protected override CogToolResultConstants InternalRun(ref string pMsg)
  {
    // The previous output is dropped before any check, so a run that throws leaves no result from
    // an earlier run for GetOutputGraphicLabel.
    if (mOutputGraphicLabel != null)
    {
      mOutputGraphicLabel = null;
      base.OnChanged(SfGetOutputGraphicLabel);
    }
    ClearLastRunCache();

    base.OnChanged(2L);

    if (mInputImage == null)
    {
      throw (new ArgumentNullException("InputImage"));
    }

    CogGraphicLabel mInputLabel = mInputGraphicLabel;
    if (mInputLabel == null)
    {
      throw new ArgumentNullException("InputGraphicLabel");
    }

    // get the transform from the image space to the input graphic label's space
    string imgSpace = mInputImage.SelectedSpaceName;
    // The image supplies the transform between its selected space and the label's selected space.
    // It is reduced to a linear transform evaluated at (0, 0) so the label can be mapped with
    // MapLinear.
    string gLabelSpace = mInputLabel.SelectedSpaceName;
    CogTransform2DLinear transform = mInputImage.GetTransform(imgSpace, gLabelSpace).LinearTransform(0, 0);

    // create a label in the image's space
    CogGraphicLabel outputLabel = mInputGraphicLabel.MapLinear(transform, CogCopyShapeConstants.All);
    outputLabel.SelectedSpaceName = imgSpace; // maintain image's space as the one selected
    // The output label is recolored, deselected and made non-interactive, so displays show it as a
    // fixed result apart from the editable input label.
    outputLabel.Color = mOutputColor;
    outputLabel.Selected = false;
    outputLabel.Interactive = false;

    // There is no default branch: a selector value not listed here leaves whatever text MapLinear
    // produced.
    switch (mSourceSelector)
    {
      case CogCreateGraphicLabelSourceSelectorConstants.InputGraphicLabelText:
        // string.Copy gives a distinct string instance. In the cases below, Convert.ToString gives
        // "True" or "False" for the boolean, the current culture's default form for the double,
        // and the constant's name for the tool result.
        outputLabel.Text = string.Copy(mInputGraphicLabel.Text);
        break;
      case CogCreateGraphicLabelSourceSelectorConstants.InputBoolean:
        outputLabel.Text = Convert.ToString(mInputBoolean);
        break;
      case CogCreateGraphicLabelSourceSelectorConstants.InputDouble:
        outputLabel.Text = Convert.ToString(mInputDouble);
        break;
      case CogCreateGraphicLabelSourceSelectorConstants.InputInteger:
        outputLabel.Text = Convert.ToString(mInputInteger);
        break;
      case CogCreateGraphicLabelSourceSelectorConstants.InputToolResultConstant:
        outputLabel.Text = Convert.ToString(mInputToolResultConstant);
        break;
      case CogCreateGraphicLabelSourceSelectorConstants.Formatted:
        // Formatted mode can throw an ArgumentException from GenerateFormattedText; then no output
        // is stored and the cache stays empty.
        string sFormattedText = GenerateFormattedText();
        outputLabel.Text = sFormattedText;
        break;
    }

    mOutputGraphicLabel = outputLabel;
    base.OnChanged(SfGetOutputGraphicLabel);

    // Caching comes after the output is set because CacheLastRunData copies mOutputGraphicLabel.
    CacheLastRunData();

    return (CogToolResultConstants.Accept);
  }

  /// <summary>
  /// Called at the start of every run so records never mix data from two runs.
  /// </summary>
  private void ClearLastRunCache()
  {
    mInputImage_LastRun = null;
    mOutputGraphicLabel_LastRun = null;
  }

  /// <summary>
  /// Decides per diagnostic bit what to keep. With InputImagePlusGraphics set, the image is
  /// deep-copied with its pixels, taking precedence over the plain InputImage bit, which keeps only
  /// a reference. The output label is copied only when its own bit is set. With the constructor
  /// defaults (InputImage and OutputGraphicLabel), the image is held by reference and the label is
  /// copied.
  /// </summary>
  private void CacheLastRunData()
  {
    int lrdiagenable = LastRunRecordDiagEnable_;
    bool enInputImage = ((lrdiagenable
                          & ((int)CogCreateGraphicLabelLastRunRecordDiagConstants.InputImage))
                         != 0);
    bool enInputImageGraphics = ((lrdiagenable
                          & (int)CogCreateGraphicLabelLastRunRecordDiagConstants.InputImagePlusGraphics)
                         != 0);
    bool enOutputGraphicLabel = ((lrdiagenable
                          & (int)CogCreateGraphicLabelLastRunRecordDiagConstants.OutputGraphicLabel)
                         != 0);

    // Local copies keep each null check and each later use on the same reference.
    ICogImage inputImageLocal = mInputImage;

    if (inputImageLocal != null)
    {
      if (enInputImageGraphics)
      {
        mInputImage_LastRun = inputImageLocal.CopyBase(CogImageCopyModeConstants.CopyPixels);
      }
      else if (enInputImage)
      {
        mInputImage_LastRun = inputImageLocal;
      }
    }

    CogGraphicLabel outputLabelLocal = mOutputGraphicLabel;
    if (outputLabelLocal != null)
    {
      if (enOutputGraphicLabel)
      {
        mOutputGraphicLabel_LastRun = new CogGraphicLabel(outputLabelLocal);
      }
    }
  }

  #endregion Run

  #endregion ICogTool
}
}
