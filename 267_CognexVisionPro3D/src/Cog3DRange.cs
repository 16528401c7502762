/*
 * Stores a numeric interval as a start, an end and a range kind (Empty, Partial or Full).
 * Endpoints are readable and compared only for Partial, and Start and End throw Cog3DException
 * otherwise. The constructor builds a Partial range, CreateFullRange builds a Full one, and a
 * default instance is Empty since Empty is 0. GetNORBELORByValue passes the range to Module1
 * routines through a caller-supplied ccRange pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Cognex.VisionPro;
using Cognex.VisionPro.Core;

namespace Cognex.VisionPro3D
{
	[Serializable]
	public struct Cog3DRange
	{
		private double mStart;

		private double mEnd;

		private Cog3DRangeTypeConstants mRangeType;

		/// <summary>
		/// start equal to end is allowed, so (3, 3) is accepted while (5, 3) throws
		/// ArgumentException. NaN endpoints pass the check because comparisons with NaN are false.
		/// </summary>
		public Cog3DRange(double start, double end)
		{
			mStart = start;
			mEnd = end;
			mRangeType = Cog3DRangeTypeConstants.Partial;
			if (start > end)
			{
				throw new ArgumentException("start > end");
			}
		}

		/// <summary>
		/// Picks a Module1 call by kind, passing the endpoints only for Partial, and returns the
		/// same pointer. The caller must supply valid ccRange storage, and any kind outside the
		/// three throws Cog3DException.
		/// </summary>
		internal unsafe ccRange* GetNORBELORByValue(ccRange* a)
		{
			switch (mRangeType)
			{
			case Cog3DRangeTypeConstants.Empty:
				Module1.fzb(a);
				break;
			case Cog3DRangeTypeConstants.Full:
				Module1.fza(a);
				break;
			case Cog3DRangeTypeConstants.Partial:
				Module1.eua(a, mStart, mEnd);
				break;
			default:
				throw new Cog3DException("Invalid range type.");
			}
			return a;
		}

		public static Cog3DRange CreateFullRange()
		{
			Cog3DRange result = default(Cog3DRange);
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
		/// Empty equals Empty and Full equals Full regardless of stored fields. Partial needs
		/// exactly equal doubles, so NaN endpoints never compare equal.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(Cog3DRange alpha, Cog3DRange beta)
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
		public static bool operator !=(Cog3DRange alpha, Cog3DRange beta)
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
				return text + ": [" + num2.ToString() + " - " + num.ToString() + "]";
			}
			return text;
		}

		/// <summary>
		/// An endpoint difference equal to epsilon still matches: starts 1.0 and 1.5 with epsilon
		/// 0.5 pass. Kinds must match exactly.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool RealEqual(Cog3DRange a, Cog3DRange b, double epsilon)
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
