/*
 * Wraps native entry points that read coordinates, matrix elements, translations and character
 * buffers from native objects, and converts between those objects and VisionPro shapes and
 * transforms. ToPelRect turns a CogRectangle into a ccPelRect that the caller supplies.
 * ToLinearTransform builds a CogTransform2DLinear from a native transform's 2x2 matrix and
 * translation. For a managed transform, it passes the work to AsLinearTransform.
 */
using System.Runtime.CompilerServices;
using System.Security;
using Standard;

internal class Module1
{
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern double GetX(m* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double GetY(m* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern ccPelRect* ConstructPelRect(ccPelRect* p0, int p1, int p2, int p3, int p4);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern double GetMatrixElement(r* p0, int p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern r* GetMatrix(s* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern m* GetTranslation(s* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern char* GetChars(Standard.l* p0);

	/// <summary>
	/// The corners are rounded, not the width and height, and size is taken as the difference of
	/// the rounded edges. For example, x=1.4 and width=2.3 give left=1 and right=3.7, which rounds
	/// to 4, so the width is 3. Rounding the width alone would give 2. The caller's t is filled in
	/// and returned.
	/// </summary>
	internal unsafe static ccPelRect* ToPelRect(ccPelRect* t, Cognex.VisionPro.CogRectangle vpShape)
	{
		vpShape.GetXYWidthHeight(out var x, out var y, out var width, out var height);
		double roundedX;
		// Adding or subtracting 0.5 before the int cast, which truncates toward zero, rounds
		// halves away from zero: 1.5 becomes 2 and -1.5 becomes -2.
		if (x < 0.0)
		{
			roundedX = x - 0.5;
		}
		else
		{
			roundedX = x + 0.5;
		}
		int left = (int)roundedX;
		double roundedY;
		if (y < 0.0)
		{
			roundedY = y - 0.5;
		}
		else
		{
			roundedY = y + 0.5;
		}
		int top = (int)roundedY;
		double right = x + width;
		double roundedRight;
		if (right < 0.0)
		{
			roundedRight = right - 0.5;
		}
		else
		{
			roundedRight = right + 0.5;
		}
		int rightEdge = (int)roundedRight;
		double bottom = y + height;
		double roundedBottom;
		if (bottom < 0.0)
		{
			roundedBottom = bottom - 0.5;
		}
		else
		{
			roundedBottom = bottom + 0.5;
		}
		ConstructPelRect(t, left, top, rightEdge - left, (int)roundedBottom - top);
		return t;
	}

	internal unsafe static string ToManagedString(Standard.l* norbelorStr)
	{
		// new string(char*) reads until the first null char, so GetChars must return a
		// null-terminated buffer.
		return new string(GetChars(norbelorStr));
	}

	internal static Cognex.VisionPro.CogTransform2DLinear AsLinearTransform(Cognex.VisionPro.ICogTransform2D vpXform)
	{
		// An input that is already a CogTransform2DLinear is returned as the same instance, not a
		// copy.
		Cognex.VisionPro.CogTransform2DLinear cogTransform2DLinear = vpXform as Cognex.VisionPro.CogTransform2DLinear;
		if (cogTransform2DLinear == null)
		{
			if (vpXform.Linear)
			{
				// Other transforms that report Linear are linearized at the origin (0, 0). Any
				// other input throws.
				cogTransform2DLinear = vpXform.LinearTransform(0.0, 0.0);
			}
			else
			{
				throw new Cognex.VisionPro.Exceptions.CogTransformNotLinearException();
			}
		}
		return cogTransform2DLinear;
	}

	internal unsafe static Cognex.VisionPro.CogTransform2DLinear ToLinearTransform(s* norbelorXform)
	{
		Cognex.VisionPro.CogTransform2DLinear cogTransform2DLinear = new Cognex.VisionPro.CogTransform2DLinear();
		// The elements are passed in the order (0,0), (0,1), (1,0), (1,1), then translation X and
		// Y.
		cogTransform2DLinear.SetMatrixElementsTranslation(GetMatrixElement(GetMatrix(norbelorXform), 0, 0), GetMatrixElement(GetMatrix(norbelorXform), 0, 1), GetMatrixElement(GetMatrix(norbelorXform), 1, 0), GetMatrixElement(GetMatrix(norbelorXform), 1, 1), GetX(GetTranslation(norbelorXform)), GetY(GetTranslation(norbelorXform)));
		return cogTransform2DLinear;
	}

	internal static Cognex.VisionPro.CogTransform2DLinear ToLinearTransform(Cognex.VisionPro.ICogTransform2D vpXform)
	{
		return AsLinearTransform(vpXform);
	}
}
