/*
 * Converts between native shapes, rectangles, transforms, strings and vectors reached through raw
 * pointers and the matching VisionPro managed types, and builds general contours one line segment
 * at a time. It also fills native shape-model properties from a polarity constant and a handedness
 * test, where handedness is the sign of the determinant of an image's space-tree transform into
 * "#". Space-tree name errors from those lookups are rethrown as image or shape exceptions. Many
 * members only forward to native destroy, copy or assign routines, or do nothing at all. The
 * GCHandle helpers keep an 8-bit or 16-bit pixel memory object reachable from a native 64-bit slot
 * and must be called in the order allocate, set or get, then free. The rest reads and resets
 * shared static startup state, and OnUnloadEvent lets the exit callbacks run once per unload.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using CrtImplementationDetails;
using NativeStd;

internal partial class Module1
{
	/// <summary>
	/// Raw enum values under readable names; the contour and polarity code below compares against
	/// these names rather than against literals.
	/// </summary>
	private const CogGeneralContourVertexConstants FixedVertexFlag = (CogGeneralContourVertexConstants)1;

	private const CogGeneralContourVertexConstants OpenEndVertexFlag = (CogGeneralContourVertexConstants)2;

	private const CogGeneralContourSegmentTypeConstants LineSegmentType = (CogGeneralContourSegmentTypeConstants)1;

	private const CogShapeModelPolarityConstants AnyPolarity = (CogShapeModelPolarityConstants)0;

	private const CogShapeModelPolarityConstants PositivePolarity = (CogShapeModelPolarityConstants)1;

	private const CogShapeModelPolarityConstants NegativePolarity = (CogShapeModelPolarityConstants)(-1);

	private const CogCopyShapeConstants CopyAllShapeParts = unchecked((CogCopyShapeConstants)(-1));

	internal static unsafe void FreeBadPointer(ccBadPointer* ex)
	{
		DestroyException((ccException*)ex);
	}

	internal static unsafe void FreeUnknownVersion(ccArchive.UnknownVersion* ex)
	{
		DestroyArchiveError((ccArchive.Errors*)ex);
	}

	/// <summary>
	/// Returns 0 when VectorIsZero reports the radii vector as zero. It returns 2 when both radii
	/// are non-zero, and 1 otherwise. For example, radii (3, 0) give 1 and radii (3, 4) give 2.
	/// </summary>
	internal static unsafe int ClassifyEllipse(ccEllipse2* norbelorShape)
	{
		DoubleBlock* radii = EllipseGetRadii(norbelorShape);

		if (VectorIsZero(radii))
		{
			return 0;
		}

		DoubleBlock* radii2 = EllipseGetRadii(norbelorShape);
		double width = vector2GetX(radii2);
		DoubleBlock* radii3 = EllipseGetRadii(norbelorShape);
		double height = vector2GetY(radii3);

		if (width != 0.0 && height != 0.0)
		{
			return 2;
		}

		return 1;
	}

	/// <summary>
	/// Returns 1 when a segment was added and 0 when it was skipped. A segment whose start equals
	/// its end is always skipped, so a zero-length line never reaches the contour.
	/// </summary>
	internal static unsafe int AddLineSegmentToContour(DoubleBlock* startPt, DoubleBlock* endPt, CogGeneralContour contour, CogGeneralContourSegmentIterator nextSeg, CogGeneralContourVertexConstants startFlags, CogGeneralContourVertexConstants endFlags)
	{
		if (vector2CompareEquals(startPt, endPt) == true)
		{
			return 0;
		}

		// An OpenEndVertexFlag end is kept only after a FixedVertexFlag start. With any other
		// start flag the end flags are cleared to 0 and the segment is still added.
		if (endFlags == OpenEndVertexFlag)
		{
			if (startFlags != FixedVertexFlag)
			{
				endFlags = 0;
			}
			else
			{
				// A copy is used so that stepping back does not move the caller's nextSeg. Without
				// nextSeg, a fresh iterator from the contour is used instead.
				CogGeneralContourSegmentIterator cogGeneralContourSegmentIterator = ((nextSeg != null) ? nextSeg.Copy(0) : contour.CreateSegmentIterator(-1));
				cogGeneralContourSegmentIterator.MoveToPrevious();
				// If the segment just before the insertion point is a line whose start is not
				// fixed, the new segment is dropped and 0 is returned.
				if (cogGeneralContourSegmentIterator.StartFlags != FixedVertexFlag && cogGeneralContourSegmentIterator.SegmentType == LineSegmentType)
				{
					return 0;
				}
			}
		}

		// Start and end coordinates are unpacked into separate doubles, and nextSeg is passed
		// through as the position argument of AddLineSegment.
		contour.AddLineSegment(nextSeg, startFlags, vector2GetX(startPt), vector2GetY(startPt), endFlags, vector2GetX(endPt), vector2GetY(endPt));
		return 1;
	}

	/// <summary>
	/// Walks back from the insertion point over at most three segments. It stops early at a segment
	/// whose start flag is not FixedVertexFlag, or at the contour's first segment.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsCornerSegment(CogGeneralContour contour, CogGeneralContourSegmentIterator nextSeg)
	{
		CogGeneralContourSegmentIterator cogGeneralContourSegmentIterator = ((nextSeg != null) ? nextSeg.Copy(0) : contour.CreateSegmentIterator(-1));
		int num = 0;
		bool hasNonLineSegment = false;

		// An iterator already at the first segment has nothing behind it, so the result is false.
		if (!cogGeneralContourSegmentIterator.IsFirst)
		{
			while (num < 3)
			{
				cogGeneralContourSegmentIterator.MoveToPrevious();
				num++;
				if (!hasNonLineSegment && cogGeneralContourSegmentIterator.SegmentType != LineSegmentType)
				{
					hasNonLineSegment = true;
				}
				if (cogGeneralContourSegmentIterator.StartFlags != FixedVertexFlag || cogGeneralContourSegmentIterator.IsFirst)
				{
					break;
				}
			}

			// num can reach 3 only when the first two steps both found fixed, non-first segments.
			// Example: two steps back, ending on the first segment, where one of the two is an
			// arc, give num == 2 and a non-line segment, so the result is true. Two plain lines
			// give false.
			if (num > 2 || (num == 2 && hasNonLineSegment))
			{
				return true;
			}
		}

		return false;
	}

	internal static unsafe int AddLineSegmentFromShape(ccLineSeg* norbelorShape, CogGeneralContour contour, CogGeneralContourSegmentIterator nextSeg, CogGeneralContourVertexConstants startFlags, CogGeneralContourVertexConstants endFlags)
	{
		// The end is read before the start, but the call below passes them in start, end order.
		DoubleBlock* lineSegDiff = (DoubleBlock*)LineSegGetEnd(norbelorShape);
		DoubleBlock* lineSegDiff2 = (DoubleBlock*)LineSegGetStart(norbelorShape);
		return AddLineSegmentToContour(lineSegDiff2, lineSegDiff, contour, nextSeg, startFlags, endFlags);
	}

	internal static unsafe CogPointMarker ToPointMarker(cc2Point* norbelorShape)
	{
		CogPointMarker cogPointMarker = new CogPointMarker();
		cogPointMarker.X = point2GetX(norbelorShape);
		cogPointMarker.Y = point2GetY(norbelorShape);
		return cogPointMarker;
	}

	/// <summary>
	/// Returns null instead of a CogLineSegment when the native segment is marked empty, so callers
	/// must check for null.
	/// </summary>
	internal static unsafe CogLineSegment ToLineSegment(ccLineSeg* norbelorShape)
	{
		if (IsLineSegMarkedEmpty(norbelorShape))
		{
			return null;
		}

		CogLineSegment cogLineSegment = new CogLineSegment();
		cogLineSegment.SetStartEnd(vector2GetX((DoubleBlock*)LineSegGetStart(norbelorShape)), vector2GetY((DoubleBlock*)LineSegGetStart(norbelorShape)), vector2GetX((DoubleBlock*)LineSegGetEnd(norbelorShape)), vector2GetY((DoubleBlock*)LineSegGetEnd(norbelorShape)));
		return cogLineSegment;
	}

	/// <summary>
	/// Passing null and zero flags leaves the choice of where segments go and which vertex flags
	/// they get to MakeNORBELORVisionproShape.
	/// </summary>
	internal static unsafe CogGeneralContour ToGeneralContour(ccPolyline* norbelorShape)
	{
		CogGeneralContour cogGeneralContour = new CogGeneralContour();
		MakeNORBELORVisionproShape(norbelorShape, cogGeneralContour, null, 0, 0);
		return cogGeneralContour;
	}

	/// <summary>
	/// Width and height are differences of the corners. For example, upper-left (10, 20) and
	/// lower-right (40, 60) give a rectangle at (10, 20) that is 30 wide and 40 high.
	/// </summary>
	internal static unsafe CogRectangle ToRectangle(ccRect* norbelorShape)
	{
		CogRectangle cogRectangle = new CogRectangle();
		cogRectangle.SetXYWidthHeight(vector2GetX((DoubleBlock*)RectGetUpperLeft(norbelorShape)), vector2GetY((DoubleBlock*)RectGetUpperLeft(norbelorShape)), vector2GetX(RectGetLowerRight(norbelorShape)) - vector2GetX((DoubleBlock*)RectGetUpperLeft(norbelorShape)), vector2GetY(RectGetLowerRight(norbelorShape)) - vector2GetY((DoubleBlock*)RectGetUpperLeft(norbelorShape)));
		return cogRectangle;
	}

	/// <summary>
	/// The pixel rectangle's integer corner and size are widened to double with no change of value.
	/// </summary>
	internal static unsafe CogRectangle ToRectangle(ccPelRect* norbelorShape)
	{
		CogRectangle cogRectangle = new CogRectangle();
		int* ptr = pelGetPelPoint2Y(pelRectGetUpperLeft((NativePelRectBase*)norbelorShape));
		int* ptr2 = pelGetPelPoint2X(pelRectGetUpperLeft((NativePelRectBase*)norbelorShape));
		cogRectangle.SetXYWidthHeight(*ptr2, *ptr, pelRectGetWidth((NativePelRectBase*)norbelorShape), pelRectGetHeight((NativePelRectBase*)norbelorShape));
		return cogRectangle;
	}

	internal static unsafe CogRectangle ToRectangle(NativeRectDouble* norbelorShape)
	{
		CogRectangle cogRectangle = new CogRectangle();
		double* ptr = point2DGetY(rect2DGetUpperLeft(norbelorShape));
		double* ptr2 = point2DGetX(rect2DGetUpperLeft(norbelorShape));
		cogRectangle.SetXYWidthHeight(*ptr2, *ptr, rect2DGetWidth(norbelorShape), rect2DGetHeight(norbelorShape));
		return cogRectangle;
	}

	internal static unsafe CogCircle ToCircle(ccCircle* norbelorShape)
	{
		CogCircle cogCircle = new CogCircle();
		cogCircle.SetCenterRadius(vector2GetX((DoubleBlock*)CircleGetCenter(norbelorShape)), vector2GetY((DoubleBlock*)CircleGetCenter(norbelorShape)), CircleGetRadius(norbelorShape));
		return cogCircle;
	}

	/// <summary>
	/// Rounds each edge half away from zero on its own and then takes the size as the difference of
	/// the rounded edges, so the pixel box covers the rounded edges rather than a rounded width.
	/// Example: x = 1.4 and width = 2.2 give a left edge of 1, a right edge of round(3.6) = 4, and
	/// a width of 3. A negative x of -1.6 rounds to -2.
	/// </summary>
	internal static unsafe ccPelRect* FillPelRectFromRectangle(ccPelRect* norbelorShape, CogRectangle vpShape)
	{
		double xUR = default;
		double yUR2 = default;
		double width = default;
		double height = default;
		// The out variables are named as they stand, but GetXYWidthHeight fills the corner, width
		// and height in that order.
		vpShape.GetXYWidthHeight(out xUR, out yUR2, out width, out height);
		double num = ((xUR >= 0.0) ? (xUR + 0.5) : (xUR - 0.5));
		int xPixelUL = (int)num;
		double num2 = ((yUR2 >= 0.0) ? (yUR2 + 0.5) : (yUR2 - 0.5));
		int yPixelUL = (int)num2;
		double num3 = xUR + width;
		double num4 = ((num3 >= 0.0) ? (num3 + 0.5) : (num3 - 0.5));
		int num5 = (int)num4;
		double num6 = yUR2 + height;
		double num7 = ((num6 >= 0.0) ? (num6 + 0.5) : (num6 - 0.5));
		// The integer cast truncates, so adding or subtracting 0.5 first turns it into rounding.
		pelRectSetVal(norbelorShape, xPixelUL, yPixelUL, num5 - xPixelUL, (int)num7 - yPixelUL);
		return norbelorShape;
	}

	/// <summary>
	/// Copies the corner and size unchanged as doubles. Unlike FillPelRectFromRectangle, no
	/// rounding takes place.
	/// </summary>
	internal static unsafe NativeRectDouble* FillShapeRectangle(NativeRectDouble* norbelorShape, CogRectangle vpShape)
	{
		double x;
		double y;
		double width;
		double height;
		vpShape.GetXYWidthHeight(out x, out y, out width, out height);
		rect2DSetVal(norbelorShape, x, y, width, height);
		return norbelorShape;
	}

	internal static unsafe void FreeShapeHandle(NativeShapeHandle* pData)
	{
		bufferDestroy((NativeHandleBase*)pData);
	}

	/// <summary>
	/// Release hooks such as this one have an empty body, so calling them releases nothing.
	/// </summary>
	internal static unsafe void ReleaseEmptyHandle(NativeShapeHandleA* pData)
	{
	}

	internal static unsafe void FreeShapeHandleWithBase(NativeShapeHandleB* pData)
	{
		bufferDestroy((NativeHandleBase*)pData);
	}

	internal static unsafe void ReleaseEmptyHandleB(NativeShapeHandleD* pData)
	{
	}

	/// <summary>
	/// Picks RightHanded or LeftHanded from the native image and forwards to the CreateShapeModel
	/// overload that takes a polarity.
	/// </summary>
	internal static unsafe ICogShapeModel CreateShapeModel(ccShape* norbelorShape, cc_PelBuffer* norbelorImage, CogNORBELORShapeUtilities.BadShapeTypeAction act, double tolerance, double spacing, [MarshalAs(UnmanagedType.U1)] bool connectShapes, double connectTolerance)
	{
		CogNORBELORShapeUtilities.NORBELORPolarity polarity = (IsImageRightHanded(norbelorImage) ? CogNORBELORShapeUtilities.NORBELORPolarity.RightHanded : CogNORBELORShapeUtilities.NORBELORPolarity.LeftHanded);
		return CreateShapeModel(norbelorShape, polarity, act, tolerance, spacing, connectShapes, connectTolerance);
	}

	/// <summary>
	/// Same choice of handedness as CreateShapeModel, but the result goes into vpColl instead of
	/// being returned.
	/// </summary>
	internal static unsafe void CreateShapeModelInto(ccShape* norbelorShape, cc_PelBuffer* norbelorImage, CogNORBELORShapeUtilities.BadShapeTypeAction act, double tolerance, double spacing, [MarshalAs(UnmanagedType.U1)] bool connectShapes, double connectTolerance, ICogShapeModelCollection vpColl)
	{
		CogNORBELORShapeUtilities.NORBELORPolarity polarity = (IsImageRightHanded(norbelorImage) ? CogNORBELORShapeUtilities.NORBELORPolarity.RightHanded : CogNORBELORShapeUtilities.NORBELORPolarity.LeftHanded);
		CreateShapeModelInto(norbelorShape, polarity, act, tolerance, spacing, connectShapes, connectTolerance, vpColl);
	}

	internal static unsafe void FreeShapeHandleC(NativeShapeHandleE* pData)
	{
		bufferDestroy((NativeHandleBase*)pData);
	}

	internal static unsafe void ReleaseEmptyHandleC(NativeShapeHandleF* pData)
	{
	}

	/// <summary>
	/// Writes to *sameHandedness whether the transform from the image's selected space "." to "#"
	/// keeps orientation, meaning its determinant is positive. It returns false only when the
	/// transform from "." to the shape's space is a linear identity within 1e-12, and true in every
	/// other case, including a non-linear transform.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetShapeHandedness(string shapeSSN, ICogImage vpImage, bool* sameHandedness, out ICogTransform2D pImgSSFromShapeSS)
	{
		ICogTransform2D iCogTransform2D = null;
		pImgSSFromShapeSS = null;
		try
		{
			// Only the three space-tree name exceptions are turned into
			// CogImageBadSelectedSpaceNameException.
			iCogTransform2D = vpImage.GetTransform(".", "#");
		}
		catch (CogException ex)
		{
			if (ex is CogSpaceTreeNameNotInTreeException || ex is CogSpaceTreeNameNotUniqueException || ex is CogSpaceTreeInvalidNameSyntaxException)
			{
				throw new CogImageBadSelectedSpaceNameException("The image has an invalid selected space name.", ex);
			}
		}
		// The transform is linearized at the origin, and only the sign of the determinant is used.
		// A negative value means a mirror.
		double num = iCogTransform2D.LinearTransform(0.0, 0.0).MatrixDeterminant;
		int num2 = ((num > 0.0) ? 1 : 0);
		*sameHandedness = (sbyte)num2 != 0;
		try
		{
			pImgSSFromShapeSS = vpImage.GetTransform(".", shapeSSN);
		}
		catch (CogException ex2)
		{
			if (ex2 is CogSpaceTreeNameNotInTreeException || ex2 is CogSpaceTreeNameNotUniqueException || ex2 is CogSpaceTreeInvalidNameSyntaxException)
			{
				// The same name errors on the shape's space are reported as
				// CogOperatorInvalidShapeException, not as an image error.
				throw new CogOperatorInvalidShapeException("The shape has an invalid selected space name.", ex2);
			}
		}
		CogTransform2DLinear cogTransform2DLinear = pImgSSFromShapeSS as CogTransform2DLinear;
		if (cogTransform2DLinear != null)
		{
			int num3 = (cogTransform2DLinear.Identity(1e-12) ? 1 : 0);
			return (byte)num3 == 0;
		}
		return true;
	}

	internal static unsafe void FreeLine(NativeLineHandle* pData)
	{
		LineDestroy((ccLine*)(void*)pData);
	}

	internal static unsafe void FreeLineSegment(NativeLineSegmentHandle* pData)
	{
		LineSegDestroy((ccLineSeg*)(void*)pData);
	}

	internal static unsafe void FreeAffineRectangle(NativeAffineHandle* pData)
	{
		AffineRectangleDestroy((ccAffineRectangle*)(void*)pData);
	}

	internal static unsafe void FreeCircle(NativeCircleHandle* pData)
	{
		CircleDestroy((ccCircle*)(void*)pData);
	}

	internal static unsafe void FreeEllipse(NativeEllipseHandle* pData)
	{
		EllipseDestroy((ccEllipse2*)(void*)pData);
	}

	internal static unsafe void FreeEllipseArc(NativeEllipseArcHandle* pData)
	{
		ccEllipseArcDestroy((ccEllipseArc2*)(void*)pData);
	}

	/// <summary>
	/// Returns true when the transform from the shape's selected space to "#" has a positive
	/// determinant.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsImageRightHanded(ICogShape vpShape, ICogImage vpImage)
	{
		ICogTransform2D iCogTransform2D = null;
		try
		{
			iCogTransform2D = vpImage.GetTransform(vpShape.SelectedSpaceName, "#");
		}
		catch (CogException ex)
		{
			if (ex is CogSpaceTreeNameNotInTreeException || ex is CogSpaceTreeNameNotUniqueException || ex is CogSpaceTreeInvalidNameSyntaxException)
			{
				// When the shape names ".", the faulty name lies in the image's selected space, so
				// the image exception is thrown. Otherwise the shape is blamed.
				if (vpShape.SelectedSpaceName.Equals("."))
				{
					throw new CogImageBadSelectedSpaceNameException("The image has an invalid selected space name.", ex);
				}
				throw new CogOperatorInvalidShapeException("The shape has an invalid selected space name.", ex);
			}
		}
		int num = ((iCogTransform2D.LinearTransform(0.0, 0.0).MatrixDeterminant > 0.0) ? 1 : 0);
		return (byte)num != 0;
	}

	/// <summary>
	/// When the shape shares the image's handedness, only PositivePolarity sets the flag. Otherwise
	/// only NegativePolarity sets it, so a mirrored shape flips the meaning. Example:
	/// NegativePolarity with shapeHasImageHandedness false sets the flag. AnyPolarity always leaves
	/// the flag false and sets relativePolarity instead.
	/// </summary>
	internal static unsafe ccShapeModelProps* ToShapeModelPropsWithHandedness(ccShapeModelProps* norbelorShapeModelProps, double weight, CogShapeModelPolarityConstants polarity, [MarshalAs(UnmanagedType.U1)] bool shapeHasImageHandedness)
	{
		bool b = (shapeHasImageHandedness ? (polarity == PositivePolarity) : (polarity == NegativePolarity));
		byte relativePolarity = (byte)((polarity == AnyPolarity) ? 1 : 0);
		shapeModelPropsSetVal(norbelorShapeModelProps, b, weight, relativePolarity != 0, 1.0);
		return norbelorShapeModelProps;
	}

	/// <summary>
	/// Same mapping as ToShapeModelPropsWithHandedness, keyed on shapeIsRightHanded instead.
	/// </summary>
	internal static unsafe ccShapeModelProps* ToShapeModelPropsRightHanded(ccShapeModelProps* norbelorShapeModelProps, double weight, CogShapeModelPolarityConstants polarity, [MarshalAs(UnmanagedType.U1)] bool shapeIsRightHanded)
	{
		bool b = (shapeIsRightHanded ? (polarity == PositivePolarity) : (polarity == NegativePolarity));
		byte relativePolarity = (byte)((polarity == AnyPolarity) ? 1 : 0);
		shapeModelPropsSetVal(norbelorShapeModelProps, b, weight, relativePolarity != 0, 1.0);
		return norbelorShapeModelProps;
	}

	/// <summary>
	/// Without a handedness input, the flag is set for NegativePolarity and relativePolarity for
	/// AnyPolarity. PositivePolarity therefore leaves both false, which is the opposite of the
	/// handedness variants when the handedness input is true.
	/// </summary>
	internal static unsafe ccShapeModelProps* ToShapeModelProps(ccShapeModelProps* norbelorShapeModelProps, double weight, CogShapeModelPolarityConstants polarity)
	{
		byte b = (byte)((polarity == AnyPolarity) ? 1 : 0);
		byte b2 = (byte)((polarity == NegativePolarity) ? 1 : 0);
		byte relativePolarity = (byte)((b != 0) ? 1u : 0u);
		byte obj = b2;
		shapeModelPropsSetVal(norbelorShapeModelProps, obj != 0, weight, relativePolarity != 0, 1.0);
		return norbelorShapeModelProps;
	}

	internal static unsafe string ToManagedString(NativeString* norbelorStr)
	{
		// Builds a managed copy of the characters behind stdStringGet. ReadNativeString does the
		// same.
		return new string(stdStringGet(norbelorStr));
	}

	internal static unsafe string ReadNativeString(NativeString* norbelorStr)
	{
		return new string(stdStringGet(norbelorStr));
	}

	/// <summary>
	/// An existing CogTransform2DLinear is returned as is. Any other transform must report Linear,
	/// or CogTransformNotLinearException is thrown, and is then linearized at the origin.
	/// </summary>
	internal static CogTransform2DLinear ToLinearTransform(ICogTransform2D vpXform)
	{
		CogTransform2DLinear cogTransform2DLinear = vpXform as CogTransform2DLinear;
		if (cogTransform2DLinear == null)
		{
			if (!vpXform.Linear)
			{
				throw new CogTransformNotLinearException();
			}
			cogTransform2DLinear = vpXform.LinearTransform(0.0, 0.0);
		}
		return cogTransform2DLinear;
	}

	/// <summary>
	/// Overload for any ICogTransform2D. It linearizes through ToLinearTransform, so non-linear
	/// input throws, and returns the same native pointer for chaining.
	/// </summary>
	internal static unsafe ComputeBlock* ApplyTransform(ComputeBlock* norbelorXform, ICogTransform2D vpXform)
	{
		ApplyTransform(norbelorXform, ToLinearTransform(vpXform));
		return norbelorXform;
	}

	internal static unsafe CogTransform2DLinear ToMatrixTransform(ComputeBlock* norbelorXform)
	{
		CogTransform2DLinear cogTransform2DLinear = new CogTransform2DLinear();
		// The four matrix elements are read row by row, (0,0), (0,1), (1,0), (1,1), followed by
		// the translation x and y.
		cogTransform2DLinear.SetMatrixElementsTranslation(matrixGetElement(matXlateGetMatrix(norbelorXform), 0, 0), matrixGetElement(matXlateGetMatrix(norbelorXform), 0, 1), matrixGetElement(matXlateGetMatrix(norbelorXform), 1, 0), matrixGetElement(matXlateGetMatrix(norbelorXform), 1, 1), vector2GetX(matXlateGetTranslation(norbelorXform)), vector2GetY(matXlateGetTranslation(norbelorXform)));
		return cogTransform2DLinear;
	}

	internal static unsafe void FreeBadType(ccArchive.BadType* pEx)
	{
		DestroyArchiveError((ccArchive.Errors*)pEx);
	}

	/// <summary>
	/// Copies rhs into lhs and returns lhs, so the call can be chained like an assignment.
	/// </summary>
	internal static unsafe ccPelRect* CopyPelRect(ccPelRect* lhs, ccPelRect* rhs)
	{
		pelRectCopy((NativePelRectBase*)lhs, (NativePelRectBase*)rhs);
		return lhs;
	}

	/// <summary>
	/// A null region gives null. Otherwise the region is mapped from its own selected space into
	/// "#", and a new shape with all parts copied is returned.
	/// </summary>
	internal static ICogShape MapRegionToShape(ICogRegion vpRegion, ICogImage vpInputImage)
	{
		if (vpRegion == null)
		{
			return null;
		}
		ICogTransform2D iCogTransform2D = vpInputImage.GetTransform("#", ((ICogShape)vpRegion).SelectedSpaceName);
		return ((ICogShape)vpRegion).Map(iCogTransform2D, CopyAllShapeParts);
	}

	internal static unsafe void ReleaseEmptyBufferA(NativeBufferA* pData)
	{
	}

	internal static unsafe void ReleaseEmptyBufferB(NativeBufferB* pData)
	{
	}

	internal static unsafe void ReleaseEmptyBufferC(NativeBufferC* pData)
	{
	}

	internal static void ThrowNoPixelsRegion()
	{
		throw new CogOperatorInvalidRegionException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkRegionNoPixels));
	}

	internal static void ThrowImageClipped()
	{
		throw new CogImageClippedException();
	}

	/// <summary>
	/// A box with zero width or height that touches the image, under the pelRectIntersects test
	/// with third argument true, is reported as having no pixels. That check runs first, so such a
	/// box is not reported as clipped.
	/// </summary>
	internal static unsafe void ValidateRoiInImage(ccPelRect* roiBoundingBox, ccPelRect* imageRect)
	{
		bool flag = default;
		if (pelRectGetWidth((NativePelRectBase*)roiBoundingBox) == 0 || pelRectGetHeight((NativePelRectBase*)roiBoundingBox) == 0)
		{
			flag = pelRectIntersects((NativePelRectBase*)roiBoundingBox, (NativePelRectBase*)imageRect, true);
			if (flag)
			{
				ThrowNoPixelsRegion();
			}
		}
		// Any box that fails the intersection test with third argument false throws
		// CogImageClippedException.
		flag = pelRectIntersects((NativePelRectBase*)roiBoundingBox, (NativePelRectBase*)imageRect, false);
		if (!flag)
		{
			ThrowImageClipped();
		}
	}

	/// <summary>
	/// Allocates a normal GCHandle with a null target and stores its value as 64 bits in the slot.
	/// SetGcHandleTarget8 later points it at the pixel memory, and FreeGcHandle must be called once
	/// at the end.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe GcHandle8* AllocateGcHandle(GcHandle8* pThis)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)pThis = value.ToInt64();
		return pThis;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(GcHandle8* pThis)
	{
		// Rebuilds the GCHandle from the stored 64-bit value, frees it, and zeroes the slot. A
		// second call then finds IntPtr.Zero, and converting that to a GCHandle throws
		// InvalidOperationException.
		IntPtr value = new IntPtr(*(long*)pThis);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(long*)pThis = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe GcHandle8* SetGcHandleTarget8(GcHandle8* pThis, ICogImage8PixelMemory pointer)
	{
		IntPtr value = new IntPtr(*(long*)pThis);
		GCHandle gCHandle = (GCHandle)value;
		// Only the target changes; the handle value in the slot stays the same.
		gCHandle.Target = pointer;
		return pThis;
	}

	[SecuritySafeCritical]
	internal static unsafe ICogImage8PixelMemory GetGcHandleTarget8(GcHandle8* pThis)
	{
		IntPtr value = new IntPtr(*(long*)pThis);
		GCHandle gCHandle = (GCHandle)value;
		// The cast throws InvalidCastException if the target is not 8-bit pixel memory. A null
		// target returns null.
		return (ICogImage8PixelMemory)gCHandle.Target;
	}

	/// <summary>
	/// The 16-bit twin of AllocateGcHandle. It follows the same slot layout and the same call
	/// order.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe GcHandle16* AllocateGcHandle16(GcHandle16* pThis)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)pThis = value.ToInt64();
		return pThis;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeGcHandle16(GcHandle16* pThis)
	{
		IntPtr value = new IntPtr(*(long*)pThis);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(long*)pThis = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe GcHandle16* SetGcHandleTarget16(GcHandle16* pThis, ICogImage16PixelMemory pointer)
	{
		IntPtr value = new IntPtr(*(long*)pThis);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = pointer;
		return pThis;
	}

	[SecuritySafeCritical]
	internal static unsafe ICogImage16PixelMemory GetGcHandleTarget16(GcHandle16* pThis)
	{
		IntPtr value = new IntPtr(*(long*)pThis);
		GCHandle gCHandle = (GCHandle)value;
		return (ICogImage16PixelMemory)gCHandle.Target;
	}

	internal static unsafe void ReleaseEmptyBufferD(NativeBufferD* pData)
	{
	}

	internal static unsafe void ReleaseEmptyBufferE(NativeBufferE* pData)
	{
	}

	internal static unsafe void ReleaseEmptyBufferF(NativeBufferF* pData)
	{
	}

	internal static unsafe void ReleaseEmptyBufferG(NativeBufferG* pData)
	{
	}

	internal static unsafe void ReleaseEmptyBufferH(NativeBufferH* pData)
	{
	}

	/// <summary>
	/// Constructs the native result vector in place. DisposeAlignResultSet must be called on the
	/// same memory to destroy it.
	/// </summary>
	internal static unsafe ccOmniViewAlignResultSet* InitAlignResultSet(ccOmniViewAlignResultSet* that)
	{
		ResultVectorConstruct((DataBlock02*)that);
		return that;
	}

	internal static unsafe void DisposeAlignResultSet(ccOmniViewAlignResultSet* that)
	{
		ResultVectorDestroy((DataBlock02*)that);
	}

	internal static unsafe void ReleaseEmptyBufferI(NativeBufferI* pData)
	{
	}

	internal static unsafe void ReleaseEmptyBufferJ(NativeBufferJ* pData)
	{
	}

	/// <summary>
	/// Always runs the destructor. The memory itself is deleted only when bit 0 of flag is set, so
	/// a flag of 0 suits an object whose storage the caller still owns. The pointer is returned
	/// either way.
	/// </summary>
	internal static unsafe void* DeleteCameraCalib(cc3DCameraCalib* thisPointer, uint flag)
	{
		CameraCalibDestroy(thisPointer);
		if ((flag & 1u) != 0L)
		{
			delete((void*)thisPointer);
		}
		return thisPointer;
	}

	internal static unsafe int ClassifyEllipseKind(ccEllipse2* norbelorShape)
	{
		DoubleBlock* radii = EllipseGetRadii(norbelorShape);

		if (VectorIsZero(radii))
		{
			return 0;
		}

		DoubleBlock* radii2 = EllipseGetRadii(norbelorShape);
		double width = vector2GetX(radii2);
		DoubleBlock* radii3 = EllipseGetRadii(norbelorShape);
		double height = vector2GetY(radii3);

		if (width != 0.0 && height != 0.0)
		{
			return 2;
		}

		return 1;
	}

	/// <summary>
	/// Converts each child of the graphic list into a VisionPro graphic and appends it to
	/// vpCollection in list order. An empty list adds nothing.
	/// </summary>
	internal static unsafe void ApplyGraphicsToCollection(ccGraphicList* glist, CogNORBELORShapeUtilities.BadShapeTypeAction act, double tolerance, double spacing, [MarshalAs(UnmanagedType.U1)] bool connectShapes, double connectTolerance, CogGraphicCollection vpCollection)
	{
		DataBlock12* arg = ccGraphicList_getChildren(glist);

		ulong num = 0uL;
		if (0uL < graphListSize(arg))
		{
			do
			{
				NativeGraphic* val = graphListGet(arg, num);
				// Children without a graphic are skipped. Conversions that return null are skipped
				// too, so the collection can end up smaller than the list.
				if (ccInteractiveGraphic_getGraphic(val) != null)
				{
					ICogGraphic iCogGraphic = MakeVPGraphic(ccInteractiveGraphic_getUIGraphic(val), act, tolerance, spacing);
					if (iCogGraphic != null)
					{
						// The child's color is copied from its native props, overriding whatever
						// color MakeVPGraphic gave the graphic.
						iCogGraphic.Color = ConvertUIColorToGraphicsColor(ccGraphicProps_getColor(ccInteractiveGraphic_getProps(val)));
						vpCollection.Add(iCogGraphic);
					}
				}
				num++;
			}
			while (num < graphListSize(arg));
		}
	}

	internal static unsafe void ReleaseEmptyBufferK(NativeBufferK* pData)
	{
	}

	internal static unsafe void ReleaseEmptyBufferL(NativeBufferL* pData)
	{
	}

	internal static unsafe NativeShapeRef* CopyAssignShape(NativeShapeRef* thisPointer, NativeShapeRef* rhs)
	{
		// Copy-constructs into thisPointer, whereas AssignShapeOperator assigns over an existing
		// value. The two use different native routines.
		ManagedCopyConstruct((NativeTnRef*)thisPointer, (NativeTnRef*)rhs);
		return thisPointer;
	}

	internal static unsafe NativeShapeRef* AssignShapeOperator(NativeShapeRef* thisPointer, NativeShapeRef* rhs)
	{
		ManagedAssign((NativeToRef*)thisPointer, (NativeToRef*)rhs);
		return thisPointer;
	}

	internal static unsafe NativeTnRef* AssignTnOperator(NativeTnRef* thisPointer, NativeTnRef* rhs)
	{
		ManagedAssign((NativeToRef*)thisPointer, (NativeToRef*)rhs);
		return thisPointer;
	}

	internal static unsafe void ReleaseEmptyBufferM(NativeBufferM* pData)
	{
	}

	internal static unsafe void ReleaseEmptyBufferN(NativeBufferN* pData)
	{
	}

	internal static unsafe void ReleaseEmptyBufferO(NativeBufferO* pData)
	{
	}

	/// <summary>
	/// The list capacity is set from the native size first. Each element is then copied by value in
	/// order, and an empty vector gives an empty list.
	/// </summary>
	internal static unsafe List<double> ToDoubleList(DataBlock18* norbelorVec)
	{
		List<double> list = new List<double>((int)stdVectorSize(norbelorVec));
		ulong num = 0uL;
		if (0uL < stdVectorSize(norbelorVec))
		{
			do
			{
				double* ptr = stdVectorGet(norbelorVec, num);
				list.Add(*ptr);
				num++;
			}
			while (num < stdVectorSize(norbelorVec));
		}
		return list;
	}

	internal static unsafe void ReleaseEmptyBufferP(NativeBufferP* pData)
	{
	}

	internal static unsafe void ReleaseEmptyBufferQ(NativeBufferQ* pData)
	{
	}

	internal static unsafe void ReleaseEmptyBufferR(NativeBufferR* pData)
	{
	}

	internal static unsafe void ReleaseEmptyBufferS(NativeBufferS* pData)
	{
	}

	internal static unsafe void ReleaseEmptyBufferT(NativeBufferT* pData)
	{
	}

	internal static unsafe void ReleaseEmptyBufferU(NativeBufferU* pData)
	{
	}

	/// <summary>
	/// Same destroy-then-optionally-delete pattern as DeleteCameraCalib, where bit 0 of flag
	/// decides the delete.
	/// </summary>
	internal static unsafe void* DeleteDoubleVector(DataBlock18* thisPointer, uint flag)
	{
		DoubleVectorDestroy(thisPointer);
		if ((flag & 1u) != 0L)
		{
			delete((void*)thisPointer);
		}
		return thisPointer;
	}

	internal static unsafe void* DeleteUnwrapResult(ccOmniViewUnwrapResult* thisPointer, uint flag)
	{
		omniViewUnwrapResult_dtor(thisPointer);
		if ((flag & 1u) != 0L)
		{
			delete((void*)thisPointer);
		}
		return thisPointer;
	}

	internal static unsafe void DisposeVb(NativeVb* pData)
	{
		bufferDestroy((NativeHandleBase*)pData);
	}

	internal static unsafe void ReleaseEmptyBufferV(NativeBufferV* pData)
	{
	}

	/// <summary>
	/// uint.MaxValue in __native_dllmain_reason serves as the unset marker, so this is true once
	/// any reason has been recorded.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainNotDetached()
	{
		int num = ((__native_dllmain_reason != uint.MaxValue) ? 1 : 0);
		return (byte)num != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllProcessAttach()
	{
		return (byte)((__native_dllmain_reason == 1u) ? 1 : 0) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllProcessDetach()
	{
		return (byte)((__native_dllmain_reason == 0u) ? 1 : 0) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsVcclrItNotReset()
	{
		int num = ((__native_vcclrit_reason != uint.MaxValue) ? 1 : 0);
		return (byte)num != 0;
	}

	/// <summary>
	/// True when no DllMain reason is recorded, or a vcclrit reason is, or the DllMain reason is 1
	/// or 0. Example: a DllMain reason of 2 with no vcclrit reason gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeRuntimeIdle()
	{
		int num = ((__native_dllmain_reason != uint.MaxValue) ? 1 : 0);
		if ((byte)num == 0)
		{
			return true;
		}
		int num2 = ((__native_vcclrit_reason != uint.MaxValue) ? 1 : 0);
		if ((byte)num2 != 0)
		{
			return true;
		}
		int num3 = (((byte)((__native_dllmain_reason != 1) ? 1 : 0) == 0 || (byte)((__native_dllmain_reason != 0) ? 1 : 0) == 0) ? 1 : 0);
		return (byte)num3 != 0;
	}

	internal static void ThrowNestedLoadFailure(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadFailure(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadFailureWithInner(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds the handler to ModuleUninitializer's list; RegisterUnloadEvents uses it for
	/// OnUnloadEvent.
	/// </summary>
	internal static void RegisterUninitializer(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	[SecuritySafeCritical]
	internal static unsafe int KeepAliveCookie(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldRunNativeExit()
	{
		// True when a DllMain reason is set but nativeDllInitialized is still false. It is also
		// true when a vcclrit reason is set while nativeVcclritInitialized is false and the
		// startup state is still uninitialized.
		int num = ((IsDllMainReasonSet() && !nativeDllInitialized) || (IsVcclritReasonSet() && !nativeVcclritInitialized && __native_startup_state == __enative_startup_state.__uninitialized)) ? 1 : 0;
		return (byte)num != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeInitialized()
	{
		return nativeInitialized;
	}

	internal static void ResetStartupCounter()
	{
		startupCounter = 0;
	}

	internal static void ResetStartupFlag()
	{
		startupFlag = 0;
	}

	internal static void ResetExitFlag()
	{
		exitFlag = false;
	}

	internal static void ResetProgressStateA()
	{
		progressStateA = Progress.State.NotStarted;
	}

	internal static void ResetProgressStateB()
	{
		progressStateB = Progress.State.NotStarted;
	}

	internal static void ResetProgressStateC()
	{
		progressStateC = Progress.State.NotStarted;
	}

	internal static void ResetProgressStateD()
	{
		progressStateD = Progress.State.NotStarted;
	}

	[SecurityCritical]
	internal static unsafe void InitDefaultAppDomainFailure(LanguageSupport* pLanguageSupport)
	{
		// The failure message is stored in the language-support error slot before
		// ResetInitialization runs, so it names the step that is in progress.
		marshalStringToNativeAnsi((NativeLoadErrorBase*)pLanguageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		ResetInitialization();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void RegisterUnloadEvents(LanguageSupport* pLanguageSupport)
	{
		// The message is recorded first; then OnUnloadEvent is registered.
		marshalStringToNativeAnsi((NativeLoadErrorBase*)pLanguageSupport, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUninitializer(new EventHandler(OnUnloadEvent));
	}

	[SecurityCritical]
	internal static void AppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Always runs _exit_callback and clears both initialized flags. _cexit runs, and the startup
	/// state is reset, only when isImageTerminationOrExitCalled was set, and that flag is cleared
	/// so the cleanup happens once.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int NativeExitCallback(void* cookie)
	{
		_exit_callback();
		nativeDllInitialized = false;
		if (isImageTerminationOrExitCalled)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			isImageTerminationOrExitCalled = false;
		}
		nativeVcclritInitialized = false;
		return 0;
	}

	[PrePrepareMethod]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnUnloadEvent(object source, EventArgs arguments)
	{
		// Runs only after startup, when startupCounter is non-zero. The interlocked exchange lets
		// the first unload event through and ignores later ones.
		if (startupCounter != 0 && Interlocked.Exchange(ref startupFlag, 1) == 0)
		{
			// The decrement happens before AppExitCallback, so only the app domain that brings
			// remainingAppDomains to zero tears down the scaffolding after its exit callback.
			bool flag = Interlocked.Decrement(ref remainingAppDomains) == 0;
			AppExitCallback();
			if (flag)
			{
				unloadScaffolding();
			}
		}
	}
}
