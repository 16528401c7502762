/*
 * Static numeric helpers: wrapping an angle into one turn, clamping to inclusive bounds, range
 * tests, tolerance comparison and decimal truncation. Each method is pure and stands alone, with
 * no shared state.
 */
using System;

namespace Cognex.InSight
{
	static class SolmetorMath
	{
		public static double NormalizeDegrees(double degrees)
		{
			// Whole turns are subtracted so the result lies in [0, 360). For -30, floor(-0.083) is
			// -1, so the result is -30 + 360 = 330. For 725, floor(2.01) is 2, so the result is
			// 725 - 720 = 5.
			degrees -= Math.Floor(degrees / 360) * 360;
			return degrees;
		}

		public static sbyte Clamp(sbyte value, sbyte min, sbyte max)
		{
			// Min against max runs first and Max against min runs last, so when min exceeds max
			// the result is min.
			return Math.Max(min, Math.Min(value, max));
		}
		public static byte Clamp(byte value, byte min, byte max)
		{
			return Math.Max(min, Math.Min(value, max));
		}
		public static short Clamp(short value, short min, short max)
		{
			return Math.Max(min, Math.Min(value, max));
		}
		public static ushort Clamp(ushort value, ushort min, ushort max)
		{
			return Math.Max(min, Math.Min(value, max));
		}
		public static int Clamp(int value, int min, int max)
		{
			return Math.Max(min, Math.Min(value, max));
		}
		public static uint Clamp(uint value, uint min, uint max)
		{
			return Math.Max(min, Math.Min(value, max));
		}
		public static long Clamp(long value, long min, long max)
		{
			return Math.Max(min, Math.Min(value, max));
		}
		public static ulong Clamp(ulong value, ulong min, ulong max)
		{
			return Math.Max(min, Math.Min(value, max));
		}
		public static float Clamp(float value, float min, float max)
		{
			return Math.Max(min, Math.Min(value, max));
		}
		public static double Clamp(double value, double min, double max)
		{
			return Math.Max(min, Math.Min(value, max));
		}
		public static decimal Clamp(decimal value, decimal min, decimal max)
		{
			return Math.Max(min, Math.Min(value, max));
		}
		public static T Clamp<T>(T value, T min, T max)
			where T : IComparable<T>
		{
			// Max is tested before min. When min exceeds max, a value above max returns max and
			// any other value returns min.
			return (value.CompareTo(max) > 0) ? max : ((value.CompareTo(min) < 0) ? min : value);
		}

		public static bool IsValidRange<T>(T min, T max)
			where T : IComparable<T>
		{
			return (min.CompareTo(max) <= 0);
		}

		public static bool IsInRange<T>(T value, T min, T max)
			where T : IComparable<T>
		{
			// Reversed bounds throw instead of returning false. Both bounds are inclusive.
			if (min.CompareTo(max) > 0)
			{
				throw new ArgumentOutOfRangeException(string.Format("{0} is greater than {1}", min, max));
			}
			else
			{
				return (min.CompareTo(value) <= 0) && (value.CompareTo(max) <= 0);
			}
		}
		public static int ToRangeOrDefault(int value, int min, int max, int defaultValue)
		{
			// Bounds are inclusive, and an out-of-range value is replaced, not clamped. For
			// example, 11 with range 0..10 and default 5 returns 5.
			return ((value < min) || (value > max)) ? defaultValue : value;
		}
		public static bool AreEpsilonEqual(float v1, float v2, float epsilon)
		{
			// A difference equal to the tolerance counts as equal: 1.0 and 1.25 with epsilon 0.25
			// return true.
			return (Math.Abs(v1 - v2) <= epsilon);
		}
		public static bool AreEpsilonEqual(double v1, double v2, double epsilon)
		{
			return (Math.Abs(v1 - v2) <= epsilon);
		}
		public static bool AreEpsilonEqual(decimal v1, decimal v2, decimal epsilon)
		{
			return (Math.Abs(v1 - v2) <= epsilon);
		}
		public static double Truncate(this double value, int decimalPlaces)
		{
			var factor = Math.Pow(10, decimalPlaces);
			// The value is scaled, its fraction is dropped toward zero, and it is scaled back. For
			// example, 3.14159 at 2 places becomes 314.159, then 314, then 3.14, and -3.149 gives
			// -3.14.
			return Math.Truncate(factor * value) / factor;
		}
	}
}
