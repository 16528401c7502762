using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Cognex.Explorer.Framework;

/// <summary>Contains common utility functions that didn't seem to fit anywhere else.</summary>
public static class Util {
	/// <summary>Swaps the values of two references</summary>
	/// <typeparam name="T">The type of the two references</typeparam>
	/// <param name="rhs">The first reference</param>
	/// <param name="lhs">The second reference</param>
	public static void Swap<T>(ref T rhs, ref T lhs) {
		T t = rhs;
		rhs = lhs;
		lhs = t;
	}

	/// <summary>Compares two blocks of memory</summary>
	/// <param name="lhs">The memory address for the first block of memory</param>
	/// <param name="rhs">The memory address for the second block of memory</param>
	/// <param name="numBytes">The number of bytes to compare</param>
	/// <returns>0 if they are the same, 1 if lhs compares greater to rhs, or -1 if lhs compares less than rhs</returns>
	public static int CompareMemory(System.IntPtr lhs, System.IntPtr rhs, long numBytes) {
		return Win32.memcmp(lhs, rhs, numBytes);
	}

	/// <summary>Determines if two blocks of memory are equal</summary>
	/// <param name="lhs">The memory address for the first block of memory</param>
	/// <param name="rhs">The memory address for the second block of memory</param>
	/// <param name="numBytes">The number of bytes to compare</param>
	public static bool IsMemoryEqual(System.IntPtr lhs, System.IntPtr rhs, long numBytes) {
		// Only a zero result counts as equal, and numBytes bytes must be readable at both
		// addresses.
		return Util.CompareMemory(lhs, rhs, numBytes) == 0;
	}

	/// <summary>Translates a method expression lambda into the method's info</summary>
	/// <typeparam name="T">The method's type</typeparam>
	/// <param name="expression">The method lambda</param>
	/// <returns>The method's info</returns>
	public static MemberInfo GetMethodInfo<T>(Expression<System.Action<T>> expression) {
		// The body must be a method call such as x => x.Run(0). Any other body throws
		// InvalidCastException here.
		MethodCallExpression methodCallExpression = (MethodCallExpression)expression.Body;
		return methodCallExpression.Method;
	}

	/// <summary>Finds the maximum value in an array</summary>
	/// <param name="values">The values to evaluate</param>
	/// <returns>The maximum value</returns>
	public static int Max(params int[] values) {
		// An empty array throws InvalidOperationException and a null array throws
		// ArgumentNullException. The same holds for the float and double overloads.
		return values.Max();
	}

	/// <summary>Finds the maximum value in an array</summary>
	/// <param name="values">The values to evaluate</param>
	/// <returns>The maximum value</returns>
	public static float Max(params float[] values) {
		return values.Max();
	}

	/// <summary>Finds the maximum value in an array</summary>
	/// <param name="values">The values to evaluate</param>
	/// <returns>The maximum value</returns>
	public static double Max(params double[] values) {
		return values.Max();
	}

	/// <summary>Determines the maximum width/height per dimension from two Sizes</summary>
	/// <param name="lhs">One of the sizes to compare</param>
	/// <param name="rhs">One of the sizes to compare</param>
	/// <param name="allowNegativeSizes">When true, will also allow maximizing against empty sizes, which usually aren't accurate comparison results.</param>
	/// <returns>The size with the maximum width and height between both specified sizes</returns>
	public static Size Max(Size lhs, Size rhs, bool allowNegativeSizes = false) {
		Size output = new Size(System.Math.Max(lhs.Width, rhs.Width), System.Math.Max(lhs.Height, rhs.Height));

		// Unless rhs is empty or the caller opts in, the result is run again against Size.Empty,
		// so negative dimensions become zero. The nested call passes true, so it returns at once.
		// For example, (-5, 3) and (-2, -4) give (-2, 3), which stays (-2, 3) before flooring and
		// becomes (0, 3) after.
		if(allowNegativeSizes || rhs.IsEmpty)
			return output;

		// Re-run in "allow empty values" mode for the Max function.
		return Util.Max(output, Size.Empty, true);
	}

	/// <summary>Determines the minimum width/height per dimension from two Sizes</summary>
	/// <param name="rhs">One of the sizes to compare</param>
	/// <param name="lhs">One of the sizes to compare</param>
	/// <param name="allowNegativeSizes">When true, will also allow minimizing against empty sizes, which usually aren't accurate comparison results.</param>
	/// <returns>The size with the minimum width and height between both specified sizes</returns>
	public static Size Min(Size lhs, Size rhs, bool allowNegativeSizes = false) {
		// This uses the same flooring as Max. For example, (-5, 3) and (2, -4) give (-5, -4),
		// which then becomes (0, 0).
		Size output = new Size(System.Math.Min(lhs.Width, rhs.Width), System.Math.Min(lhs.Height, rhs.Height));

		if(allowNegativeSizes || rhs.IsEmpty)
			return output;

		return Util.Max(output, Size.Empty, true);
	}

	/// <summary>Restricts minimum/maximum constraints on each dimension of a Size with another one.</summary>
	/// <param name="minimum">The minimum permitted size</param>
	/// <param name="value">The value to clamp, having a possibly valid width and height</param>
	/// <param name="maximum">The maximum permitted size</param>
	/// <returns>The size with the clamped width and height</returns>
	public static Size Clamp(Size minimum, Size value, Size maximum) {
		// Limit the returned value by the next higher boundary.
		Size output = Util.Max(minimum, value);

		// Return the clamped Size.  It will never exceed the maximum clamped size.
		return Util.Min(output, maximum);
	}

	/// <summary>Determines if the rectangle is within the specified bounds.  If not, the method will emit a human-readable string indicates why.</summary>
	/// <param name="bounds">Bounds to which the rect must fit</param>
	/// <param name="rect">The rectangle to check for bounds</param>
	/// <param name="reason">If not within the bounds, provides a human-readable string describing the deficiency</param>
	/// <returns>true if rect fits into bounds, false otherwise (with the appropriate reason</returns>
	public static bool IsInBounds(Rectangle bounds, Rectangle rect, out string reason) {
		// A rect fully inside returns true with a null reason.
		if(bounds.Contains(rect)) {
			reason = null;
			return true;
		}

		List<string> problems = new List<string>();

		// Overflow is measured from the bounds' edges. For 100x100 bounds at 0,0 and a
		// rect at X=-3 with width 110, leftBy is 3 and rightBy is -3 + 110 - 100 = 7.
		int leftBy = bounds.X - rect.X;
		int rightBy = (rect.X + rect.Width) - (bounds.X + bounds.Width);
		int topBy = bounds.Y - rect.Y;
		int bottomBy = (rect.Y + rect.Height) - (bounds.Y + bounds.Height);

		if(leftBy > 0)
			problems.Add(string.Format("{0} by {1} pixel(s)", "left", leftBy));

		if(rightBy > 0)
			problems.Add(string.Format("{0} by {1} pixel(s)", "right", rightBy));

		if(topBy > 0)
			problems.Add(string.Format("{0} by {1} pixel(s)", "top", topBy));

		if(bottomBy > 0)
			problems.Add(string.Format("{0} by {1} pixel(s)", "bottom", bottomBy));

		// Sides are listed left, right, top, bottom, giving for example "left by 3 pixel(s), right
		// by 7 pixel(s)".
		reason = string.Join(", ", problems.ToArray());
		return false;
	}
}
