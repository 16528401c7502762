/*
 * Wraps a SmartLine line-finding engine tool as a VisionPro tool and turns its output into
 * serializable Cog result objects. CogSmartLineTool hands execution to its base class, which holds
 * an inner SmartLineTool. After each run, InternalRun copies the inner tool's results into a
 * CogSmartLineResults, which wraps each engine entry in a CogSmartLineResult. Each
 * CogSmartLineResult holds a CogSmartLineMaxResult (fitted line, segment, inlier points and fit
 * measures) plus the chosen and considered segment results. The copy constructors build new nested
 * objects, and the inliers and the processed image are deep-copied, so a clone gets its own result
 * objects. Result changes are announced to listeners through OnChanged with the Sf flag constants.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.MiroDor;
using MivaNix;
using MivaNix.LineMax.Implementation;
using MivaNix.LineMax;
using MivaNix.SmartLine;
using MivaNix.SmartLine.Implementation;
using MivaNix.SmartLine.Interactive;
using Cognex.VisionPro.SmartLine;
using MivaNix.MiroDor;
using MivaNix.ELCore.Implementation;
using MivaNix.ELCore;
using MivaNix.LineMax.Interactive;
using MivaNix.ELCore.Interactive;
using MivaNix.GalsaVo.Implementation;
using MivaNix.GalsaVo;
using MivaNix.GalsaVo.Interactive;
using MivaNix.SmartLine.Utils;

namespace Cognex.VisionPro.SmartLine
{
  /// <summary>
  /// Members 1 to 4 match the LineMaxPolarityConstants members one-to-one; the switch in the
  /// CogSmartLineMaxResult conversion constructor maps them.
  /// </summary>
  public enum CogSmartLineMaxPolarityConstants
  {
    DarkToLight = 1,
    LightToDark = 2,
    Either = 3,
    Mixed = 4
  }

  /// <summary>
  /// Holds the measures of one fitted line. Inliers is NonSerialized and is written as a separate
  /// byte array by GetObjectData, then read back by the serialization constructor.
  /// </summary>
  [Serializable]
  public class CogSmartLineMaxResult : CogSerializableObjectBase
  {
    public CogSmartLineMaxResult(CogSmartLineMaxResult other)
    {
      if (other is null)
        throw new ArgumentNullException(nameof(other));

      mContrast = other.Contrast;
      mCoverage = other.Coverage;
      mID = other.ID;
      mIntensity = other.Intensity;
      mMaxError = other.MaxError;
      mNormalAngle = other.NormalAngle;
      mNormalizedContrast = other.NormalizedContrast;
      mNumProjectionRegions = other.NumProjectionRegions;
      mRMSError = other.RMSError;
      mTangentAngle = other.TangentAngle;
      // Deep-copied through Serializer, so the copy and the source never share one inlier
      // collection.
      mInliers = (LineMaxEdgePointCollection)Serializer.DeepCopyObject(other.Inliers);
      mPolarity = other.Polarity;
      // A null line or segment on the source stays null here; otherwise a new CogLine or
      // CogLineSegment is built from it.
      mCogLine = (other.GetLine() is null) ? null : new CogLine(other.GetLine());
      mCogLineSegment = (other.GetLineSegment() is null) ? null : new CogLineSegment(other.GetLineSegment());
    }

    protected CogSmartLineMaxResult(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
      // Reads the byte array stored under "Inliers". The key must match the one written in
      // GetObjectData, or the lookup fails on load.
      MemoryStream ms = new MemoryStream((byte[])info.GetValue("Inliers", typeof(Array)));
      mInliers = (LineMaxEdgePointCollection)Serializer.LoadObjectFromStream(ms);
    }

    protected override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      base.GetObjectData(info, ctxt);

      // Builds the inlier stream's options from the streaming context, so the nested save follows
      // the same options as the outer save. The cast requires the context to be a
      // CogSerializationOptionsContext.
      SerializerOptionsConstants options = CogCoreConverters.MakeSerializerOptionsConstants((CogSerializationOptionsContext)ctxt.Context);
      MemoryStream ms = new MemoryStream();
      Serializer.SaveObjectToStream(mInliers, ms, options);
      info.AddValue("Inliers", ms.ToArray());
    }

    public double Contrast => mContrast;
    public double Coverage => mCoverage;
    public int ID => mID;
    public double Intensity => mIntensity;
    public double MaxError => mMaxError;
    public double NormalAngle => mNormalAngle;
    public double NormalizedContrast => mNormalizedContrast;
    public int NumProjectionRegions => mNumProjectionRegions;
    public double RMSError => mRMSError;
    public double TangentAngle => mTangentAngle;
    public LineMaxEdgePointCollection Inliers => mInliers;
    public CogSmartLineMaxPolarityConstants Polarity => mPolarity;

    public CogLine GetLine()
    {
      return mCogLine;
    }

    public CogLineSegment GetLineSegment()
    {
      return mCogLineSegment;
    }

    /// <summary>
    /// Leaves every field at its default: zeros, null line, segment and inliers, and a Polarity of
    /// 0, which is not a defined member.
    /// </summary>
    internal CogSmartLineMaxResult()
    {
    }

    /// <summary>
    /// Converts an engine LineMaxResult. The inliers are deep-copied and the line and segment go
    /// through CogCoreConverters.
    /// </summary>
    internal CogSmartLineMaxResult(LineMaxResult visionResult)
    {
      if (visionResult == null)
        throw new ArgumentNullException(nameof(visionResult));

      mContrast = visionResult.Contrast;
      mCoverage = visionResult.Coverage;
      mID = visionResult.ID;
      mIntensity = visionResult.Intensity;
      mMaxError = visionResult.MaxError;
      mNormalAngle = visionResult.NormalAngle;
      mNormalizedContrast = visionResult.NormalizedContrast;
      mNumProjectionRegions = visionResult.NumProjectionRegions;
      mRMSError = visionResult.RMSError;
      mTangentAngle = visionResult.TangentAngle;
      mInliers = (LineMaxEdgePointCollection)Serializer.DeepCopyObject(visionResult.Inliers);
      mCogLine = CogCoreConverters.MakeCogLine(visionResult.GetLine());
      mCogLineSegment = CogCoreConverters.MakeCogLineSegment(visionResult.GetLineSegment());
      switch (visionResult.Polarity)
      {
        case LineMaxPolarityConstants.DarkToLight: mPolarity = CogSmartLineMaxPolarityConstants.DarkToLight; break;
        case LineMaxPolarityConstants.LightToDark: mPolarity = CogSmartLineMaxPolarityConstants.LightToDark; break;
        case LineMaxPolarityConstants.Either: mPolarity = CogSmartLineMaxPolarityConstants.Either; break;
        case LineMaxPolarityConstants.Mixed: mPolarity = CogSmartLineMaxPolarityConstants.Mixed; break;
        // An engine polarity outside the four known values throws, so conversion fails instead of
        // leaving mPolarity unset.
        default: throw new ArgumentException("Invalid line max polarity");
      }
    }

    private double mContrast;
    private double mCoverage;
    private int mID;
    private double mIntensity;
    private double mMaxError;
    private double mNormalAngle;
    private double mNormalizedContrast;
    private int mNumProjectionRegions;
    private double mRMSError;
    private double mTangentAngle;
    [NonSerialized]
    private LineMaxEdgePointCollection mInliers;
    private CogSmartLineMaxPolarityConstants mPolarity;
    private CogLine mCogLine;
    private CogLineSegment mCogLineSegment;
  }

  /// <summary>
  /// Pairs a score with the line-fit result, the segment that was chosen and the segments that were
  /// considered. Any of the three may be null.
  /// </summary>
  [Serializable]
  public class CogSmartLineResult : CogSerializableObjectBase
  {
    public CogSmartLineResult(CogSmartLineResult other)
    {
      if (other is null)
        throw new ArgumentNullException(nameof(other));

      mScore = other.Score;
      mSmartLineMaxResult = (other.SmartLineMaxResult is null) ? null : new CogSmartLineMaxResult(other.SmartLineMaxResult);
      mSegmentResult = (other.SegmentResult is null) ? null : new CogSegmentResult(other.SegmentResult);
      mConsideredSegmentResults = (other.ConsideredSegmentResults is null) ? null : new CogSegmentResults(other.ConsideredSegmentResults);
    }

    /// <summary>
    /// Restores nothing itself; the body is empty and deserialization is left to the base
    /// constructor.
    /// </summary>
    protected CogSmartLineResult(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public double Score => mScore;
    public CogSmartLineMaxResult SmartLineMaxResult => mSmartLineMaxResult;
    public CogSegmentResult SegmentResult => mSegmentResult;
    public CogSegmentResults ConsideredSegmentResults => mConsideredSegmentResults;

    internal CogSmartLineResult() { }

    internal CogSmartLineResult(double score, CogSmartLineMaxResult smartLineMaxResult,
      CogSegmentResult segmentResult, CogSegmentResults consideredSegmentResults)
    {
      mScore = score;
      // Each non-null argument is copied, so later changes to the caller's objects do not reach
      // this result.
      mSmartLineMaxResult = (smartLineMaxResult is null) ? null : new CogSmartLineMaxResult(smartLineMaxResult);
      mSegmentResult = (segmentResult is null) ? null : new CogSegmentResult(segmentResult);
      mConsideredSegmentResults = (consideredSegmentResults is null) ? null : new CogSegmentResults(consideredSegmentResults);
    }

    internal CogSmartLineResult(SmartLineResult visionResult)
    {
      if (visionResult is null)
        throw new ArgumentNullException(nameof(visionResult));

      mScore = visionResult.Score;
      mSmartLineMaxResult = (visionResult.LineMaxResult is null) ? null : new CogSmartLineMaxResult(visionResult.LineMaxResult);
      // The segment wrappers are built through reflection on a non-public instance constructor.
      // The constructor is found by its exact parameter type, MivaNix.MiroDor.SegmentResult.
      mSegmentResult = (visionResult.SegmentResult is null) ? null : (CogSegmentResult)(
        typeof(CogSegmentResult).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(MivaNix.MiroDor.SegmentResult) }, null).Invoke(new object[] { visionResult.SegmentResult }));
      // Same reflection pattern, here matching a constructor that takes
      // MivaNix.ELCore.SegmentResults.
      mConsideredSegmentResults = (visionResult.ConsideredSegmentResults is null) ? null : (CogSegmentResults)(
        typeof(CogSegmentResults).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(MivaNix.ELCore.SegmentResults) }, null).Invoke(new object[] { visionResult.ConsideredSegmentResults }));
    }

    private double mScore;
    private CogSmartLineMaxResult mSmartLineMaxResult;
    private CogSegmentResult mSegmentResult;
    private CogSegmentResults mConsideredSegmentResults;
  }

  /// <summary>
  /// Read-only list of line results, plus the image the engine actually processed.
  /// </summary>
  [Serializable]
  public class CogSmartLineResults : CogReadOnlyCollection<CogSmartLineResult>
  {
    public CogSmartLineResults(CogSmartLineResults other)
    {
      if (other is null)
        throw new ArgumentNullException(nameof(other));

      var myList = new List<CogSmartLineResult>();
      foreach (CogSmartLineResult result in other.mInnerList)
        myList.Add(new CogSmartLineResult(result));
      mInnerList = new ReadOnlyCollection<CogSmartLineResult>(myList);
      // If the deep copy of the image is not an ICogImage, the "as" cast leaves
      // ProcessedInputImage null.
      mProcessedInputImage = CogSerializer.DeepCopyObject(other.mProcessedInputImage) as ICogImage;
    }

    public ICogImage ProcessedInputImage => mProcessedInputImage;

    /// <summary>
    /// Returns the first result whose segment class equals className by ordinal string equality, or
    /// null if none matches. A result with no SegmentResult has a null class. Passing null
    /// therefore returns the first result that has no segment or no class.
    /// </summary>
    public CogSmartLineResult ResultLine(string className)
    {
      CogSmartLineResult result = null;
      foreach (CogSmartLineResult item in this.mInnerList)
      {
        if (item.SegmentResult?.Class == className)
        {
          result = item;
          break;
        }
      }

      return result;
    }

    [CogFilterThreshold(CogFilterThresholdConstants.DeveloperExtended)]
    public CogSmartLineResults LabeledResults
    {
      get
      {
        // Computed on first access and cached. The inner list is read-only, so the cache cannot go
        // stale. The copy constructor does not carry the cache over, so it is rebuilt on the copy.
        if (mLabeledResults == null)
        {
          // Drops results whose class is null, empty or whitespace, then sorts by class with the
          // default string comparer. OrderBy is stable, so equal classes keep their original
          // order. For example, classes "B", " ", "A", "B" give A, B, B.
          List<CogSmartLineResult> sortedResultList = mInnerList?
            .Where(result => !string.IsNullOrWhiteSpace(result.SegmentResult?.Class))
            .OrderBy(result => result.SegmentResult.Class)
            .ToList();

          mLabeledResults = new CogSmartLineResults(sortedResultList, mProcessedInputImage);
        }
        return mLabeledResults;
      }
    }

    protected CogSmartLineResults(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    /// <summary>
    /// Takes the list and image as given, without copying. LabeledResults depends on this to wrap
    /// its filtered list.
    /// </summary>
    internal CogSmartLineResults(List<CogSmartLineResult> src, ICogImage processedInputImage)
      : base(src)
    {
      mProcessedInputImage = processedInputImage;
    }

    internal CogSmartLineResults(SmartLineResults vsrc)
    {
      List<CogSmartLineResult> myList = new List<CogSmartLineResult>();
      // Items are fetched by index with GetItem, and each is wrapped in a new CogSmartLineResult.
      int count = (vsrc == null) ? 0 : vsrc.Count();
      for (int i = 0; i < count; i++)
        myList.Add(new CogSmartLineResult(vsrc.GetItem(i)));
      mInnerList = new ReadOnlyCollection<CogSmartLineResult>(myList);
      mProcessedInputImage = (ICogImage)CogCoreConverters.MakeIPellaRioData(vsrc.ProcessedInputImage);
    }

    private ICogImage mProcessedInputImage;
    /// <summary>
    /// Cache for LabeledResults; null until the property is first read.
    /// </summary>
    private CogSmartLineResults mLabeledResults;
  }

  /// <summary>
  /// The default terminals expose the input image and the line and segment of the first result.
  /// They need at least one result with a non-null SmartLineMaxResult to produce a value.
  /// </summary>
  [Serializable]
  [CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
  [CogDefaultToolOutputTerminal(0, "Results.Item[0].SmartLineMaxResult.GetLine()", "Results.Item[0].SmartLineMaxResult.GetLine()")]
  [CogDefaultToolOutputTerminal(1, "Results.Item[0].SmartLineMaxResult.GetLineSegment()", "Results.Item[0].SmartLineMaxResult.GetLineSegment()")]
  [Editor("Cognex.VisionPro.SmartLine.CogSmartLineEditV2, Cognex.VisionPro.SmartLine.Controls", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
  [DesignerCategory("Code")]
  public class CogSmartLineTool : PellaRioInteropToolBase
  {
    /// <summary>
    /// Each new tool gets its own fresh inner SmartLineTool.
    /// </summary>
    public CogSmartLineTool() : base(new SmartLineTool()) { }

    public CogSmartLineTool(CogSmartLineTool other) : base(other)
    {
      // The base constructor copies the rest of the tool; only the results are copied here, and
      // they are deep-copied.
      if (other.mResults != null)
        mResults = new CogSmartLineResults(other.mResults);
    }

    public override void Run()
    {
      base.Run();
    }

    [CogFilterThreshold(CogFilterThresholdConstants.DeveloperExtended)]
    public SmartLineTool VisionInteropTool
    {
      get { return this.GetBaseVisionInteropTool() as SmartLineTool; }
      // Passing SfVisionInteropTool tags the change notification raised by the base setter.
      set { this.SetBaseVisionInteropTool(value, SfVisionInteropTool); }
    }

    [CogFilterThreshold(CogFilterThresholdConstants.DeveloperExtended)]
    public IPellaRioData InputImage
    {
      get { return this.GetBaseInputImage(); }
      set
      {
        // Reference comparison on the interface: setting the same image again skips the conversion
        // and raises no change.
        if (value == this.GetBaseInputImage())
          return;

        // The inner tool gets the converted image first. If that conversion or assignment throws,
        // the base never records the new image.
        this.VisionInteropTool.InputImage = CogCoreConverters.MakeIImage(value);
        this.SetBaseInputImage(value, SfInputImage);
      }
    }

    [CogFilterThreshold(CogFilterThresholdConstants.DeveloperExtended)]
    public CogSmartLineResults Results
    {
      get
      {
        // Reading Results after disposal throws instead of returning results that may be stale.
        if (mIsDisposed)
          throw new ObjectDisposedException("Results");

        return mResults;
      }
    }

    protected CogSmartLineTool(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

    protected override object Clone()
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("Clone");

      return new CogSmartLineTool(this);
    }

    protected override CogToolResultConstants InternalRun(ref string msg)
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("InternalRun");

      // Old results are cleared and a change is raised before the run, so listeners never see the
      // previous results during the new run. The flag passed combines SfResults with 2L.
      if (mResults != null)
      {
        mResults = null;
        OnChanged(SfResults | 2L);
      }

      CogToolResultConstants ret = base.InternalRun(ref msg);

      // Results are read back even when ret reports a failure. A null engine result leaves Results
      // null, and no second change is raised.
      mResults = (this.VisionInteropTool.Results == null) ? null : new CogSmartLineResults(this.VisionInteropTool.Results);

      if (mResults != null)
        OnChanged(SfResults | 2L);

      return ret;
    }

    /// <summary>
    /// Sf0 equals SfInputImage, the tool's first flag bit. Each flag doubles the one before: 32,
    /// 64, 128. SfNextSf, 256, is the next free bit for derived classes.
    /// </summary>
    private const long Sf0 = 32;

    public const long SfInputImage = 32;
    public const long SfVisionInteropTool = 64;
    public const long SfResults = 128;
    protected const long SfNextSf = 256;

    /// <summary>
    /// Tags mResults as result data, so serialization options that exclude results can skip it.
    /// </summary>
    [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
    private CogSmartLineResults mResults;
  }
}
