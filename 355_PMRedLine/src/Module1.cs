/*
 * Converts between VisionPro managed values (rectangles, linear transforms, regions, booleans) and
 * native structures reached through the unmanaged entry points declared at the top, and turns
 * native status codes into managed exceptions. Pixel memory is handed to native code as a 64-bit
 * slot holding a GCHandle. AllocPixelMemoryHandle must fill the slot before SetPixelMemory or
 * GetPixelMemory read it, and FreePixelMemoryHandle releases the handle and zeroes the slot.
 * Status checks treat any value with the sign bit set as failure. ThrowOnFailure maps known codes
 * to specific exceptions and passes every other failing code to ThrowInternalError.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.PMRedLine.Implementation.Resources;

internal class Module1
{
	/// <summary>
	/// These entry points have no managed body and are called as unmanaged code.
	/// SuppressUnmanagedCodeSecurity skips the per-call security stack walk, so callers must not
	/// pass unchecked pointers.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ccPelRect* InitPelRect(ccPelRect* p0, int p1, int p2, int p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetPelRectHeight(v* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetPelRectWidth(v* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetVectX(k* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetVectY(k* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetMatrixElement(m* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe m* GetXformMatrix(n* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe k* GetXformTranslation(n* p0);

	/// <summary>
	/// Both the return value and the last argument are marshaled as one-byte booleans to match the
	/// native signature.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool IsPelRectInside(v* p0, v* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int cmath_xformLinear_initMatrixTransElements(cmath_xformLinear* p0, double p1, double p2, double p3, double p4, double p5, double p6);

	/// <summary>
	/// Converts a rectangle with fractional edges into whole pixel edges, fills the caller-owned
	/// pelRect through InitPelRect and returns that same pointer.
	/// </summary>
	internal static unsafe ccPelRect* ToPelRect(ccPelRect* pelRect, CogRectangle vpShape)
	{
		double y;
		double x;
		double bottom;
		double right;
		double roundedBottom;
		double roundedRight;
		int top;
		double roundedTop;
		int left;
		double roundedLeft;
		int rightPel;
		double width;
		double height;

		vpShape.GetXYWidthHeight(out x, out y, out width, out height);
		// Each edge rounds half away from zero, so for example x = 2.3 becomes (int)2.8 = 2, and x
		// = -1.5 becomes (int)-2.0 = -2. Adding 0.5 to every value would truncate negatives toward
		// zero instead.
		if (x < 0.0)
		{
			roundedLeft = x - 0.5;
		}
		else
		{
			roundedLeft = x + 0.5;
		}
		left = (int)roundedLeft;
		if (y < 0.0)
		{
			roundedTop = y - 0.5;
		}
		else
		{
			roundedTop = y + 0.5;
		}
		top = (int)roundedTop;
		// The right and bottom edges are rounded on their own rather than the size being rounded,
		// so x = 0.4 with width = 1.2 gives left 0 and right (int)2.1 = 2, a width of 2.
		right = x + width;
		if (right < 0.0)
		{
			roundedRight = right - 0.5;
		}
		else
		{
			roundedRight = right + 0.5;
		}
		rightPel = (int)roundedRight;
		bottom = y + height;
		if (bottom < 0.0)
		{
			roundedBottom = bottom - 0.5;
		}
		else
		{
			roundedBottom = bottom + 0.5;
		}
		// Width and height are taken as the difference between the rounded edges, so they are zero
		// when both edges round to the same pixel.
		InitPelRect(pelRect, left, top, rightPel - left, (int)roundedBottom - top);
		return pelRect;
	}

	/// <summary>
	/// Returns the input unchanged when it is already a CogTransform2DLinear. Otherwise, when the
	/// transform reports itself as linear, it is linearized at (0, 0). Any other transform throws
	/// CogTransformNotLinearException.
	/// </summary>
	internal static CogTransform2DLinear ToLinearTransform(ICogTransform2D vpXform)
	{
		CogTransform2DLinear linear = vpXform as CogTransform2DLinear;
		if ((object)linear == null)
		{
			if (vpXform.Linear)
			{
				linear = vpXform.LinearTransform(0.0, 0.0);
			}
			else
			{
				throw new CogTransformNotLinearException();
			}
		}
		return linear;
	}

	/// <summary>
	/// Reads the native 2x2 matrix in the order (0,0), (0,1), (1,0), (1,1), then the translation X
	/// and Y, and passes the six values in that order to SetMatrixElementsTranslation.
	/// </summary>
	internal static unsafe CogTransform2DLinear FromNativeXform(n* norbelorXform)
	{
		CogTransform2DLinear linear = new CogTransform2DLinear();
		linear.SetMatrixElementsTranslation(GetMatrixElement(GetXformMatrix(norbelorXform), 0, 0), GetMatrixElement(GetXformMatrix(norbelorXform), 0, 1), GetMatrixElement(GetXformMatrix(norbelorXform), 1, 0), GetMatrixElement(GetXformMatrix(norbelorXform), 1, 1), GetVectX(GetXformTranslation(norbelorXform)), GetVectY(GetXformTranslation(norbelorXform)));
		return linear;
	}

	/// <summary>
	/// A null region yields null instead of an exception. Any other region is mapped from its own
	/// selected space into the image's "#" space, with all shape properties copied.
	/// </summary>
	internal static ICogShape MapRegionToPixelSpace(ICogRegion vpRegion, ICogImage vpInputImage)
	{
		ICogTransform2D transform;

		if ((object)vpRegion == null)
		{
			return null;
		}
		transform = vpInputImage.GetTransform("#", ((ICogShape)vpRegion).SelectedSpaceName);
		return ((ICogShape)vpRegion).Map(transform, CogCopyShapeConstants.All);
	}

	internal static void ThrowRegionNoPixels()
	{
		throw new CogOperatorInvalidRegionException(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkRegionNoPixels));
	}

	/// <summary>
	/// A bounding box with zero width or height that lies inside the image is reported as a region
	/// with no pixels. In every other case, a box that is not inside the image throws
	/// CogImageClippedException.
	/// </summary>
	internal static unsafe void CheckRegionInImage(ccPelRect* roiBoundingBox, ccPelRect* imageRect)
	{
		if (GetPelRectWidth((v*)roiBoundingBox) == 0 || GetPelRectHeight((v*)roiBoundingBox) == 0)
		{
			// The true flag here and the false flag below select two different modes of the native
			// inside test.
			if (IsPelRectInside((v*)roiBoundingBox, (v*)imageRect, true))
			{
				ThrowRegionNoPixels();
			}
		}
		if (!IsPelRectInside((v*)roiBoundingBox, (v*)imageRect, false))
		{
			throw new CogImageClippedException();
		}
	}

	/// <summary>
	/// The slot holds a GCHandle stored as a 64-bit integer. The handle's target is returned cast
	/// to pixel memory.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe ICogImage8PixelMemory GetPixelMemory(ec* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		return (ICogImage8PixelMemory)gcHandle.Target;
	}

	/// <summary>
	/// Replaces the target of the existing handle, so the slot must already have been filled by
	/// AllocPixelMemoryHandle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe ec* SetPixelMemory(ec* handle, ICogImage8PixelMemory pixelMemory)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		gcHandle.Target = pixelMemory;
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreePixelMemoryHandle(ec* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		// After the handle is freed the slot is set to zero, so it cannot be mistaken for a live
		// handle.
		gcHandle.Free();
		*(long*)handle = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe ec* AllocPixelMemoryHandle(ec* handle)
	{
		// A normal GCHandle with a null target is allocated. Once SetPixelMemory assigns a target,
		// the handle keeps that object reachable until FreePixelMemoryHandle runs.
		IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
		*(long*)handle = pointer.ToInt64();
		return handle;
	}

	/// <summary>
	/// Maps false to 0 and true to 1 for native calls.
	/// </summary>
	internal static int ToNativeBool([MarshalAs(UnmanagedType.U1)] bool vpBool)
	{
		int result;

		if (!vpBool)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool FromNativeBool(int cvtBool)
	{
		// Only exactly 1 counts as true, so any other non-zero value reads as false.
		bool result = cvtBool == 1;
		return result;
	}

	/// <summary>
	/// Both arguments are required. The six elements are read from the managed transform and
	/// written into the caller-owned native structure, and a native status with the sign bit set
	/// becomes CogInternalErrorException.
	/// </summary>
	internal static unsafe void ToNativeXform(CogTransform2DLinear vpXform, cmath_xformLinear* cvtXform)
	{
		if ((object)vpXform == null)
		{
			throw new ArgumentNullException("vpXform");
		}
		if (cvtXform == null)
		{
			throw new ArgumentNullException("cvtXform");
		}
		double translationY;
		double translationX;
		double elementD;
		double elementC;
		double elementB;
		double elementA;

		vpXform.GetMatrixElementsTranslation(out elementA, out elementB, out elementC, out elementD, out translationX, out translationY);
		if ((cmath_xformLinear_initMatrixTransElements(cvtXform, elementA, elementB, elementC, elementD, translationX, translationY) & int.MinValue) != 0)
		{
			throw new CogInternalErrorException("CogCVTUtilities::MakeXformLinearCVT");
		}
	}

	internal static void ThrowInternalError(int status)
	{
		string code;

		// Only a status with the sign bit set throws. For example, status int.MinValue is
		// formatted as "0X80000000". A non-negative status returns without effect.
		if ((status & int.MinValue) != 0)
		{
			code = string.Format("0X{0:X8}", status);
			throw new CogInternalErrorException(CogLocalizer.FormatString(typeof(CogResourceKeys), "RkInternalError_1", code));
		}
	}

	/// <summary>
	/// A non-negative status returns silently. For a failing status, specific codes map to specific
	/// exceptions, and any other failing code reaches ThrowInternalError, so every failing status
	/// ends in an exception.
	/// </summary>
	internal static void ThrowOnFailure(int status)
	{
		if ((status & int.MinValue) != 0)
		{
			// The masked-bits test runs before any exact-code comparison, so a code that matches
			// this pattern is always reported as a security violation.
			if ((status & 65504) == 128)
			{
				throw new CogSecurityViolationException();
			}
			// The nested comparisons split the codes at or below -2147475807 by value. Codes above
			// it are handled by the offset switch below.
			if (status <= -2147475807)
			{
				if (status != -2147475807)
				{
					if (status <= -2147480573)
					{
						if (status != -2147480573)
						{
							if (status != -2147483613)
							{
								if (status != -2147483551)
								{
									if (status == -2147480575)
									{
										throw new ArgumentOutOfRangeException(CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "ZoneAngle.Overlap", 0));
									}
								}
								else
								{
									throw new CogTimeoutExpiredException();
								}
							}
							else
							{
								throw new OutOfMemoryException();
							}
						}
						else
						{
							throw new ArgumentOutOfRangeException(CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2, "ZoneScale.Low, ZoneScale.High", 0));
						}
					}
					else
					{
						if (status != -2147480571)
						{
							if (status == -2147480570)
							{
								throw new ArgumentOutOfRangeException(CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "XYOverlap", 0.0, 1.0));
							}
						}
						else
						{
							throw new ArgumentOutOfRangeException(CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "ZoneScale.Overlap", 1));
						}
					}
				}
				else
				{
					throw new ArgumentNullException();
				}
			}
			else
			{
				// The offset turns the codes just above -2147475807 into small case numbers. For
				// example, status -2147475802 gives 4 and throws the unable-to-train error. Case
				// numbers with no entry fall through to ThrowInternalError.
				switch (status + 2147475806)
				{
				case 0:
					throw new CogImageNoPixelsException();
				case 4:
					throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogPMRedLineResourceKeys), CogPMRedLineResourceKeys.RkUnableToTrain));
				case 5:
					throw new CogOperatorNotTrainedException();
				case 7:
					throw new CogTransformNotLinearException();
				case 8:
					throw new ArgumentOutOfRangeException(CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "GrainLimitCoarse", 1));
				case 9:
					throw new ArgumentOutOfRangeException(CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "GrainLimitFine", 1));
				case 10:
					throw new ArgumentOutOfRangeException(CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "GrainLimitCoarse", "GrainLimitFine"));
				case 11:
					throw new ArgumentOutOfRangeException(CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGEandLT_3, "FeatureThreshold", 0.0, 1.0));
				case 18:
					throw new ArgumentOutOfRangeException(CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "AcceptThreshold", 0.0, 1.0));
				case 19:
					throw new ArgumentOutOfRangeException(CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "NumberToFind", 1));
				case 20:
					throw new ArgumentOutOfRangeException(CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1, "AccuracyMode"));
				case 21:
					throw new ArgumentOutOfRangeException(CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "CoarseAcceptThresholdFraction", 0.0, 1.0));
				case 22:
					throw new ArgumentOutOfRangeException(CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "ContrastFractionThreshold", 0.0, 1.0));
				}
			}
			// Reached by any failing code that none of the branches above matched, including one
			// that passes the first comparisons but matches no inner branch.
			ThrowInternalError(status);
		}
	}
}
