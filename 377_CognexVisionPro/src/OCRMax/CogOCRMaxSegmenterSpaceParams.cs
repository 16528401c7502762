/*
 * Holds the segmenter's space settings: an insert mode, a score mode and a minimum and maximum
 * space width. It converts them to and from the native ccOCCharSegmentSpaceParams structure. Each
 * setter reports its own flag bit through OnChanged. The two width setters keep minimum ≤ maximum
 * by moving the other bound when needed. SetFromccOCCharSegmentSpaceParams loads all four values,
 * and MakeccOCCharSegmentSpaceParams writes them back into a structure the caller supplies.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.OCRMax.Implementation;
using Cognex.VisionPro.OCRMax.Implementation.Resources;
namespace Cognex.VisionPro.OCRMax;

[Serializable]
public class CogOCRMaxSegmenterSpaceParams : CogSerializableChangedEventBase
{
 private const long Sf0 = 1L;
 public const long SfSpaceInsertMode = 1L;
 public const long SfSpaceScoreMode = 2L;
 public const long SfSpaceMinWidth = 4L;
 public const long SfSpaceMaxWidth = 8L;
 /// <summary>
 /// The next free flag bit after the four property flags 1, 2, 4 and 8.
 /// </summary>
 protected const long SfNextSf = 16L;
 private CogOCRMaxSegmenterSpaceInsertModeConstants spaceInsertMode_;
 private CogOCRMaxSegmenterSpaceScoreModeConstants spaceScoreMode_;
 private int spaceMinWidth_;
 private int spaceMaxWidth_;
 static private global::ccOCCharSegmentSpaceParams.SpaceInsertMode cfMapSpaceInsertModetoNORBELOR(CogOCRMaxSegmenterSpaceInsertModeConstants vproValue)
 {
  return global::Module1.FromOcrSpaceInsertMode(vproValue);
 }

 static private CogOCRMaxSegmenterSpaceInsertModeConstants cfMapSpaceInsertModetoVPRO(global::ccOCCharSegmentSpaceParams.SpaceInsertMode norbelorValue)
 {
  return global::Module1.ToOcrSpaceInsertMode(norbelorValue);
 }

 /// <summary>
 /// Only One and Clutter map across. Any other value throws ArgumentException, and the reverse
 /// mapping below does the same.
 /// </summary>
 static private global::ccOCCharSegmentSpaceParams.SpaceScoreMode cfMapSpaceScoreModetoNORBELOR(CogOCRMaxSegmenterSpaceScoreModeConstants vproValue)
 {
  return vproValue switch
  {
   CogOCRMaxSegmenterSpaceScoreModeConstants.One => global::ccOCCharSegmentSpaceParams.SpaceScoreMode.One, 
   CogOCRMaxSegmenterSpaceScoreModeConstants.Clutter => global::ccOCCharSegmentSpaceParams.SpaceScoreMode.Clutter, 
   _ => throw new ArgumentException("Invalid enumeration value"), 
  };
 }

 static private CogOCRMaxSegmenterSpaceScoreModeConstants cfMapSpaceScoreModetoVPRO(global::ccOCCharSegmentSpaceParams.SpaceScoreMode norbelorValue)
 {
  return norbelorValue switch
  {
   global::ccOCCharSegmentSpaceParams.SpaceScoreMode.One => CogOCRMaxSegmenterSpaceScoreModeConstants.One, 
   global::ccOCCharSegmentSpaceParams.SpaceScoreMode.Clutter => CogOCRMaxSegmenterSpaceScoreModeConstants.Clutter, 
   _ => throw new ArgumentException("Invalid enumeration value"), 
  };
 }

 internal unsafe CogOCRMaxSegmenterSpaceParams(global::ccOCCharSegmentSpaceParams* norbelorObject)
 {
  SetFromccOCCharSegmentSpaceParams(norbelorObject);
 }

 protected CogOCRMaxSegmenterSpaceParams(SerializationInfo info, StreamingContext ctxt)
  : base(info, ctxt)
 {
 }

 /// <summary>
 /// A field-by-field copy, so no OnChanged is raised and the width check is not re-run.
 /// </summary>
 public CogOCRMaxSegmenterSpaceParams(CogOCRMaxSegmenterSpaceParams other)
 {
  if (other == null)
  {
   throw new ArgumentNullException("other");
  }
  spaceInsertMode_ = other.spaceInsertMode_;
  spaceScoreMode_ = other.spaceScoreMode_;
  spaceMinWidth_ = other.spaceMinWidth_;
  spaceMaxWidth_ = other.spaceMaxWidth_;
 }

 [CogFilterThreshold(CogFilterThresholdConstants.AppLocal)]
 [DefaultValue(CogOCRMaxSegmenterSpaceInsertModeConstants.None)]
 public CogOCRMaxSegmenterSpaceInsertModeConstants SpaceInsertMode
 {
  get
  {
   return spaceInsertMode_;
  }
  set
  {
   if (value != spaceInsertMode_)
   {
    spaceInsertMode_ = value;
    OnChanged(1L);
   }
  }
 }

 [DefaultValue(CogOCRMaxSegmenterSpaceScoreModeConstants.Clutter)]
 [CogFilterThreshold(CogFilterThresholdConstants.AppLocal)]
 public CogOCRMaxSegmenterSpaceScoreModeConstants SpaceScoreMode
 {
  get
  {
   return spaceScoreMode_;
  }
  set
  {
   if (value != spaceScoreMode_)
   {
    spaceScoreMode_ = value;
    OnChanged(2L);
   }
  }
 }

 [CogRangeInt(0, int.MaxValue)]
 [CogFilterThreshold(CogFilterThresholdConstants.AppLocal)]
 [DefaultValue(10)]
 public int SpaceMinWidth
 {
  get
  {
   return spaceMinWidth_;
  }
  set
  {
   // Casting to uint turns any negative value into a number above int.MaxValue. For example, -1
   // becomes 4294967295 and throws, so this one test rejects exactly the negatives.
   if ((uint)value > int.MaxValue)
   {
    throw new ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "newVal", 0, int.MaxValue));
   }
   using (CogChangedEventSuspender cogChangedEventSuspender = new CogChangedEventSuspender((ICogChangedEvent)this))
   {
    // Raising the maximum first keeps the pair ordered. With max 100, setting min to 150 sets max
    // to 150 and then min to 150. Both changes happen inside the same CogChangedEventSuspender
    // scope.
    if (value > SpaceMaxWidth)
    {
     SpaceMaxWidth = value;
    }
    if (value != spaceMinWidth_)
    {
     spaceMinWidth_ = value;
     OnChanged(4L);
    }
   }
  }
 }

 [DefaultValue(100)]
 [CogRangeInt(0, int.MaxValue)]
 [CogFilterThreshold(CogFilterThresholdConstants.AppLocal)]
 public int SpaceMaxWidth
 {
  get
  {
   return spaceMaxWidth_;
  }
  set
  {
   if ((uint)value > int.MaxValue)
   {
    throw new ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "newVal", 0, int.MaxValue));
   }
   using (CogChangedEventSuspender cogChangedEventSuspender = new CogChangedEventSuspender((ICogChangedEvent)this))
   {
    // The mirror of the minimum setter: with min 10, setting max to 5 lowers min to 5 first. That
    // nested call sees 5 ≤ max, so it does not call back into this setter.
    if (value < SpaceMinWidth)
    {
     SpaceMinWidth = value;
    }
    if (value != spaceMaxWidth_)
    {
     spaceMaxWidth_ = value;
     OnChanged(8L);
    }
   }
  }
 }

 /// <summary>
 /// Fields are assigned directly, so the width-ordering rule is not applied to native values. The
 /// single OnChanged(15) reports all four flags at once (1|2|4|8).
 /// </summary>
 unsafe internal void SetFromccOCCharSegmentSpaceParams(global::ccOCCharSegmentSpaceParams* norbelorObject)
 {
  spaceInsertMode_ = cfMapSpaceInsertModetoVPRO(global::Module1.bsj(norbelorObject));
  spaceScoreMode_ = cfMapSpaceScoreModetoVPRO(global::Module1.bsk(norbelorObject));
  spaceMinWidth_ = global::Module1.bsl(norbelorObject);
  spaceMaxWidth_ = global::Module1.bsm(norbelorObject);
  OnChanged(15L);
 }

 /// <summary>
 /// Module1.bsi is called on the caller's structure before the four values are written into it. The
 /// same pointer is returned to the caller.
 /// </summary>
 unsafe internal global::ccOCCharSegmentSpaceParams* MakeccOCCharSegmentSpaceParams(global::ccOCCharSegmentSpaceParams* e)
 {
  global::Module1.bsi(e);
  global::Module1.bsj(e, cfMapSpaceInsertModetoNORBELOR(spaceInsertMode_));
  global::Module1.bsk(e, cfMapSpaceScoreModetoNORBELOR(spaceScoreMode_));
  global::Module1.bsl(e, spaceMinWidth_);
  global::Module1.bsm(e, spaceMaxWidth_);
  return e;
 }
}
