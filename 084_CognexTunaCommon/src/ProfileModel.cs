/*
 * Defines a profile point (X, Z, a saturation code and a raw intensity) and a model that holds a
 * list of such points.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Cognex.Tuna.Common
{
	public struct ProfilePoint
	{
		public double X;

		public double Z;

		public int SatInfo;

		public int Raw;

		public bool IsValid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A point is valid whenever its saturation code is nonzero. Code 0, from a
				// below-threshold peak or a missing decoded peak, marks it invalid.
				return SatInfo != 0;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProfilePoint(double x, double z, int satInfo, int raw)
		{
			X = x;
			Z = z;
			SatInfo = satInfo;
			Raw = raw;
		}
	}
	public class ProfileModel
	{
		private List<ProfilePoint> _points;

		public List<ProfilePoint> Points
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _points;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_points = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProfileModel(List<ProfilePoint> points)
		{
			// Keeps the caller's list reference, so later changes to that list show through
			// Points. Only this constructor assigns it.
			Points = points;
		}
	}
}
