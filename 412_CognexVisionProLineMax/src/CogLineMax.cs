/*
 * Holds the run parameters of a line-finding operation and dispatches execution to 8-bit or 16-bit
 * greyscale implementations. Each property setter checks its range or enum value and throws
 * ArgumentOutOfRangeException or NotSupportedException on bad input. On an actual change, the
 * setter stores the value and calls OnChanged with that property's bit flag. The Execute overloads
 * check that the images exist, are allocated and share one supported pixel type, then pass all
 * inputs unchanged to RuntimeAlgorithm8Bit or RuntimeAlgorithm16Bit. The shorter overloads supply
 * null masks and zero offsets and forward to the fuller ones.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.LineMax.Implementation;
using Cognex.VisionPro.LineMax.Implementation.Resources;
using System.Collections.Generic;
namespace Cognex.VisionPro.LineMax
{
[Serializable()]
public partial class CogLineMax : CogSerializableChangedEventBase
{
private const long Sf0 = 0x0001;
/// <summary>
/// Each public Sf constant is a distinct single bit, so several changes can be combined with
/// bitwise OR and tested one by one in the flags passed to OnChanged.
/// </summary>
public const long SfRegionMode = 0X0001;
public const long SfExpectedLineNormal = 0X0002;
public const long SfEdgeDetectionParams = 0X0004;
public const long SfMaxNumLines = 0X0008;
public const long SfPolarity = 0X0010;
public const long SfLineAngleTolerance = 0X0020;
public const long SfEdgeAngleTolerance = 0X0040;
public const long SfDistanceTolerance = 0X0080;
public const long SfCoverageThreshold = 0X0100;
public const long SfLengthThreshold = 0X0200;
public const long SfFittingMode = 0X0400;
public const long SfAssurance = 0X0800;
public const long SfTimeoutEnabled = 0X1000;
public const long SfTimeout = 0X2000;
/// <summary>
/// This is the first bit above the ones used here, so further flags numbered from it do not overlap
/// 0x0001 through 0x2000; it is protected, so derived classes can see it.
/// </summary>
protected const long SfNextSf = 0X4000;
private bool mTimeoutEnabled;
private double mTimeout;
private CogRegionModeConstants mRegionMode;
private CogCoordinateSpaceAngle mExpectedLineNormal;
private CogLineMaxEdgeDetectionParams mEdgeDetectionParams;
private int mMaxNumLines;
private CogLineMaxPolarityConstants mLinePolarity;
private double mLineAngleTolerance;
private double mEdgeAngleTolerance;
private double mDistTolerance;
private double mCoverageThreshold;
private double mLengthThreshold;
private double mAssurance;
private CogLineMaxFittingModeConstants mLineFittingMode;
protected CogLineMax(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
{
}
/// <summary>
/// Copies every setting from other. The two reference-typed settings are rebuilt through their own
/// copy constructors, so the new instance holds new objects rather than other's references. A null
/// other throws before any field is assigned.
/// </summary>
public CogLineMax(CogLineMax other)
{
if (other == null)
{
throw new System.ArgumentNullException("other");
}
mTimeoutEnabled = other.mTimeoutEnabled;
mTimeout = other.mTimeout;
mRegionMode = other.mRegionMode;
mExpectedLineNormal = new CogCoordinateSpaceAngle(other.mExpectedLineNormal);
mEdgeDetectionParams = new CogLineMaxEdgeDetectionParams(other.mEdgeDetectionParams);
mMaxNumLines = other.mMaxNumLines;
mLinePolarity = other.mLinePolarity;
mLineAngleTolerance = other.mLineAngleTolerance;
mEdgeAngleTolerance = other.mEdgeAngleTolerance;
mDistTolerance = other.mDistTolerance;
mCoverageThreshold = other.mCoverageThreshold;
mLengthThreshold = other.mLengthThreshold;
mAssurance = other.mAssurance;
mLineFittingMode = other.mLineFittingMode;
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunParameters)]
public CogRegionModeConstants RegionMode
{
get
{
return mRegionMode;
}
set
{
// The enum check runs first, so an undefined numeric value fails there. Of the defined modes, only
// the two pixel-aligned bounding-box modes pass the next test.
Module1.ValidateEnumValue((Enum)value);
if (value != CogRegionModeConstants.PixelAlignedBoundingBox && value != CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask)
{
throw new System.NotSupportedException(CogLocalizer.GetString(typeof(CogLineMaxResourceKeys), CogLineMaxResourceKeys.RkRegionModeInvalid));
}
// Assigning the current value again raises no change notification; every setter in this class uses
// the same guard.
if (value != mRegionMode)
{
mRegionMode = value;
OnChanged(SfRegionMode);
}
}
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunParameters)]
public bool TimeoutEnabled
{
get
{
return mTimeoutEnabled;
}
set
{
if (value != mTimeoutEnabled)
{
mTimeoutEnabled = value;
OnChanged(SfTimeoutEnabled);
}
}
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunParameters)]
public double Timeout
{
get
{
return mTimeout;
}
set
{
// Zero is accepted; only negative values are rejected.
if (value < 0)
{
throw new System.ArgumentOutOfRangeException("Timeout", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "value", 0.0));
}
if (value != mTimeout)
{
mTimeout = value;
OnChanged(SfTimeout);
}
}
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunParameters)]
public CogCoordinateSpaceAngle ExpectedLineNormal
{
get
{
return mExpectedLineNormal;
}
set
{
// Compares by reference, not by contents. Assigning a different object with equal contents still
// raises SfExpectedLineNormal, while editing the returned object in place does not raise it here.
// Null is not rejected.
if (!object.ReferenceEquals(value, mExpectedLineNormal))
{
mExpectedLineNormal = value;
OnChanged(SfExpectedLineNormal);
}
}
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunParameters)]
public CogLineMaxEdgeDetectionParams EdgeDetectionParams
{
get
{
return mEdgeDetectionParams;
}
set
{
// Uses the same reference-only comparison as ExpectedLineNormal, and null is likewise accepted.
if (!object.ReferenceEquals(value, mEdgeDetectionParams))
{
mEdgeDetectionParams = value;
OnChanged(SfEdgeDetectionParams);
}
}
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunParameters)]
public int MaxNumLines
{
get
{
return mMaxNumLines;
}
set
{
// Zero is a valid value; only negative counts throw.
if (value < 0)
{
int min = 0;
throw new System.ArgumentOutOfRangeException("MaxNumLines", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "value", min));
}
if (value != mMaxNumLines)
{
mMaxNumLines = value;
OnChanged(SfMaxNumLines);
}
}
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunParameters)]
public CogLineMaxPolarityConstants Polarity
{
get
{
return mLinePolarity;
}
set
{
Module1.ValidateEnumValue((Enum)value);
if (value != mLinePolarity)
{
mLinePolarity = value;
OnChanged(SfPolarity);
}
}
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunParameters)]
[CogPropertyTypeAdapterAttribute(typeof(Cognex.VisionPro.CogRadian))]
public double LineAngleTolerance
{
get
{
return mLineAngleTolerance;
}
set
{
if (value < 0 || value > System.Math.PI/2)
{
System.String msg = CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "value", 0.0, System.Math.PI/2);
throw new System.ArgumentOutOfRangeException("LineAngleTolerance", msg);
}
if (value != mLineAngleTolerance)
{
mLineAngleTolerance = value;
OnChanged(SfLineAngleTolerance);
}
}
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunParameters)]
[CogPropertyTypeAdapterAttribute(typeof(Cognex.VisionPro.CogRadian))]
public double EdgeAngleTolerance
{
get
{
return mEdgeAngleTolerance;
}
set
{
// Same inclusive 0 to π/2 radian range as LineAngleTolerance.
if (value < 0 || value > System.Math.PI/2)
{
System.String msg = CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "value", 0.0, System.Math.PI/2);
throw new System.ArgumentOutOfRangeException("EdgeAngleTolerance", msg);
}
if (value != mEdgeAngleTolerance)
{
mEdgeAngleTolerance = value;
OnChanged(SfEdgeAngleTolerance);
}
}
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunParameters)]
public double DistanceTolerance
{
get
{
return mDistTolerance;
}
set
{
if (value < 0)
{
throw new System.ArgumentOutOfRangeException("DistanceTolerance", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "value", 0.0));
}
if (value != mDistTolerance)
{
mDistTolerance = value;
OnChanged(SfDistanceTolerance);
}
}
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunParameters)]
public double CoverageThreshold
{
get
{
return mCoverageThreshold;
}
set
{
// Both bounds are accepted, so 0 and 1 are valid while 1.01 throws.
if (value < 0 || value > 1)
{
System.String msg = CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "value", 0.0, 1.0);
throw new System.ArgumentOutOfRangeException("CoverageThreshold", msg);
}
if (value != mCoverageThreshold)
{
mCoverageThreshold = value;
OnChanged(SfCoverageThreshold);
}
}
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunParameters)]
public double LengthThreshold
{
get
{
return mLengthThreshold;
}
set
{
if (value < 0)
{
System.String msg = CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "value", 0.0);
throw new System.ArgumentOutOfRangeException("LengthThreshold", msg);
}
if (value != mLengthThreshold)
{
mLengthThreshold = value;
OnChanged(SfLengthThreshold);
}
}
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunParameters)]
public CogLineMaxFittingModeConstants FittingMode
{
get
{
return mLineFittingMode;
}
set
{
Module1.ValidateEnumValue((Enum)value);
if (value != mLineFittingMode)
{
mLineFittingMode = value;
OnChanged(SfFittingMode);
}
}
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunParameters)]
public double Assurance
{
get
{
return mAssurance;
}
set
{
// Unlike CoverageThreshold, both ends are excluded: 0 and 1 throw while 0.5 passes. The message
// uses the exclusive-range resource key to match.
if (value <= 0 || value >= 1)
{
System.String msg = CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRangeEx_3, "value", 0.0, 1.0);
throw new System.ArgumentOutOfRangeException("Assurance", msg);
}
if (value != mAssurance)
{
mAssurance = value;
OnChanged(SfAssurance);
}
}
}
/// <summary>
/// Every image is checked before any algorithm runs, so one bad image anywhere in the sequence
/// throws and nothing executes. Regions, masks and offsets are not inspected here and go straight
/// to the chosen implementation.
/// </summary>
public CogLineMaxResults Execute(System.Collections.Generic.IEnumerable<Cognex.VisionPro.ICogImage> inputImages, System.Collections.Generic.IEnumerable<Cognex.VisionPro.ICogRegion> regions, System.Collections.Generic.IEnumerable<Cognex.VisionPro.CogImage8Grey> imageMasks, System.Collections.Generic.IEnumerable<System.Int32> imageMaskOffsetXs, System.Collections.Generic.IEnumerable<System.Int32> imageMaskOffsetYs)
{
if (inputImages == null)
{
throw new Cognex.VisionPro.Exceptions.CogOperatorNoInputImageException();
}
// A 'null' indicates that the image type is unknown, because the input-image collection was empty.
bool? is8Grey = null;
foreach (ICogImage inputImage in inputImages)
{
// Don't accept null images.
if (inputImage == null)
{
throw new CogOperatorNoInputImageException();
}
// This LineMax class does not operate on unallocated images.
if (!inputImage.Allocated)
{
throw new CogImageNoPixelsException();
}
// Ensure that all the images are of the same type.
if (inputImage is CogImage8Grey)
{
// The first image fixes the type, and each later image must match it. Example: an 8-bit image
// followed by a 16-bit one sets is8Grey to true on the first pass and throws on the second.
if (is8Grey == null)
{
is8Grey = true;
}
else if (!(bool)is8Grey)
{
throw new CogImageBadTypeException();
}
}
else if (inputImage is CogImage16Grey)
{
if (is8Grey == null)
{
is8Grey = false;
}
else if ((bool)is8Grey)
{
throw new CogImageBadTypeException();
}
}
else
{
// Unsupported pixel format.
throw new CogImageBadTypeException();
}
}
// is8Grey is still null only when the sequence held no images, which is treated the same as a
// missing input.
if (is8Grey == null)
{
throw new CogOperatorNoInputImageException();
}
CogLineMaxResults results;
if ((bool)is8Grey)
{
// Call the 8-bit implementation.
results = RuntimeAlgorithm8Bit(inputImages, regions, imageMasks, imageMaskOffsetXs, imageMaskOffsetYs);
}
else
{
// Call the 16-bit implementation.
results = RuntimeAlgorithm16Bit(inputImages, regions, imageMasks, imageMaskOffsetXs, imageMaskOffsetYs);
}
return results;
}
/// <summary>
/// Forwards with null mask and offset sequences.
/// </summary>
public CogLineMaxResults Execute(System.Collections.Generic.IEnumerable<Cognex.VisionPro.ICogImage> inputImages, System.Collections.Generic.IEnumerable<Cognex.VisionPro.ICogRegion> regions)
{
return this.Execute(inputImages, regions, null, null, null);
}
/// <summary>
/// The single-image form runs the same null, allocation and type checks without the agreement
/// bookkeeping, since one image cannot conflict with itself.
/// </summary>
public CogLineMaxResults Execute(Cognex.VisionPro.ICogImage inputImage, Cognex.VisionPro.ICogRegion region, Cognex.VisionPro.CogImage8Grey imageMask, System.Int32 imageMaskOffsetX, System.Int32 imageMaskOffsetY)
{
if (inputImage == null)
{
throw new Cognex.VisionPro.Exceptions.CogOperatorNoInputImageException();
}
if (!inputImage.Allocated)
{
throw new Cognex.VisionPro.Exceptions.CogImageNoPixelsException();
}
CogLineMaxResults results;
if (inputImage is CogImage8Grey)
{
results = RuntimeAlgorithm8Bit(inputImage, region, imageMask, imageMaskOffsetX, imageMaskOffsetY);
}
else if (inputImage is CogImage16Grey)
{
results = RuntimeAlgorithm16Bit(inputImage, region, imageMask, imageMaskOffsetX, imageMaskOffsetY);
}
else
{
throw new Cognex.VisionPro.Exceptions.CogImageBadTypeException();
}
return results;
}
public CogLineMaxResults Execute(Cognex.VisionPro.ICogImage inputImage, Cognex.VisionPro.ICogRegion region)
{
// Runs without a mask, passing a null mask and zero offsets.
return this.Execute(inputImage, region, null, 0, 0);
}
}
}
