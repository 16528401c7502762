/*
 * Stores an angle interval as a start, an end and a range kind (Empty, Partial or Full), where the
 * endpoints only matter for Partial. The Start and End getters throw Cog3DException for any other
 * kind. Exact and tolerance equality both compare kinds first and look at endpoints only when both
 * ranges are Partial. A default instance is Empty because Empty is 0, while CreateFullRange gives
 * Full.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Cognex.VisionPro;
using Cognex.VisionPro.Core;

namespace Cognex.VisionPro3D
{
	[Serializable]
	public struct Cog3DAngleRange
	{
		private double mStart;

		private double mEnd;

		private Cog3DRangeTypeConstants mRangeType;

		/// <summary>
		/// Leaves mStart and mEnd at 0.0, and they stay unreadable because Start and End throw for
		/// Full.
		/// </summary>
		public static Cog3DAngleRange CreateFullRange()
		{
			Cog3DAngleRange result = default(Cog3DAngleRange);
			result.mRangeType = Cog3DRangeTypeConstants.Full;
			return result;
		}

		public double Start {
			get {
				if (mRangeType != Cog3DRangeTypeConstants.Partial)
				{
					throw new Cog3DException("Not Partial Range.");
				}
				return mStart;
			}
		}

		public double End {
			get {
				if (mRangeType != Cog3DRangeTypeConstants.Partial)
				{
					throw new Cog3DException("Not Partial Range.");
				}
				return mEnd;
			}
		}

		public Cog3DRangeTypeConstants RangeType {
			get {
				return mRangeType;
			}
		}

		/// <summary>
		/// Two Empty ranges, or two Full ranges, are equal whatever they store. Partial ranges need
		/// exactly equal doubles, so [0, 1] and [0, 1.0000001] differ, and a NaN endpoint makes a
		/// range unequal even to itself.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(Cog3DAngleRange alpha, Cog3DAngleRange beta)
		{
			if (alpha.mRangeType != beta.mRangeType)
			{
				return false;
			}
			if (alpha.mRangeType == Cog3DRangeTypeConstants.Partial)
			{
				if (alpha.mRangeType != Cog3DRangeTypeConstants.Partial)
				{
					throw new Cog3DException("Not Partial Range.");
				}
				double num = alpha.mStart;
				if (beta.mRangeType != Cog3DRangeTypeConstants.Partial)
				{
					throw new Cog3DException("Not Partial Range.");
				}
				if (num == beta.mStart && alpha.End == beta.End)
				{
					return true;
				}
				return false;
			}
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(Cog3DAngleRange alpha, Cog3DAngleRange beta)
		{
			return !(alpha == beta);
		}

		public override string ToString()
		{
			string text;
			switch (mRangeType)
			{
			case Cog3DRangeTypeConstants.Empty:
				text = "< Cog3DRangeTypeConstants::Empty >";
				break;
			case Cog3DRangeTypeConstants.Partial:
				text = "< Cog3DRangeTypeConstants::Partial >";
				break;
			case Cog3DRangeTypeConstants.Full:
				text = "< Cog3DRangeTypeConstants::Full >";
				break;
			default:
				text = "< Invalid range type >";
				break;
			}
			if (mRangeType == Cog3DRangeTypeConstants.Partial)
			{
				if (mRangeType != Cog3DRangeTypeConstants.Partial)
				{
					throw new Cog3DException("Not Partial Range.");
				}
				double num = mEnd;
				if (mRangeType != Cog3DRangeTypeConstants.Partial)
				{
					throw new Cog3DException("Not Partial Range.");
				}
				double num2 = mStart;
				// Partial start 10 and end 20 give "< Cog3DRangeTypeConstants::Partial >: [10 -
				// 20]", with the numbers formatted by the current culture.
				return text + ": [" + num2.ToString() + " - " + num.ToString() + "]";
			}
			return text;
		}

		/// <summary>
		/// Works like == but lets endpoints differ by up to epsilon inclusive. With epsilon 0.1,
		/// starts 0.0 and 0.1 pass, while 0.0 and 0.11 fail. Kinds must still match exactly.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool RealEqual(Cog3DAngleRange a, Cog3DAngleRange b, double epsilon)
		{
			if (a.mRangeType != b.mRangeType)
			{
				return false;
			}
			if (a.mRangeType == Cog3DRangeTypeConstants.Partial)
			{
				if (a.mRangeType != Cog3DRangeTypeConstants.Partial)
				{
					throw new Cog3DException("Not Partial Range.");
				}
				double num = a.mStart;
				if (b.mRangeType != Cog3DRangeTypeConstants.Partial)
				{
					throw new Cog3DException("Not Partial Range.");
				}
				if (Math.Abs(num - b.mStart) > epsilon)
				{
					return false;
				}
				if (Math.Abs(a.End - b.End) > epsilon)
				{
					return false;
				}
			}
			return true;
		}
	}
}
