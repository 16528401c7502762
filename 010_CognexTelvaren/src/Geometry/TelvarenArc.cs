/*
 * Models a circular arc as a centre, a radius, and a start and sweep angle in degrees, and turns
 * it into points. Points use Center.Y minus the sine term, so on a y-down surface a positive sweep
 * turns counter-clockwise. GetAlong finds one point at a fraction of the sweep, and ToVectors
 * samples the whole arc as a polyline. A negative radius acts as a positive radius with the start
 * angle turned by 180 degrees.
 */
#region Using directives

using System;
using System.Globalization;
#endregion

namespace Cognex.Telvaren.Geometry
{
	public struct TelvarenArc
	{
		#region Public constructors

		/// <summary>
		/// Constructor for an Arc.
		/// </summary>
		public TelvarenArc( TelvarenVector2F center, float radius, float startAngle, float sweepAngle )
		{
			Center = center;
			Radius = radius;
			StartAngle = startAngle;
			SweepAngle = sweepAngle;
		}

		#endregion

		#region Public fields

		public TelvarenVector2F Center;

		public float Radius;

		public float StartAngle;

		public float SweepAngle;
		#endregion

		#region Operators

		public static bool operator ==(TelvarenArc first, TelvarenArc second)
		{
			return
				(		( first.Center		== second.Center	)
					&&	( first.Radius		== second.Radius	)
					&&	( first.StartAngle	== second.StartAngle)
					&&	( first.SweepAngle	== second.SweepAngle)
				);
		}

		public static bool operator !=(TelvarenArc first, TelvarenArc second)
		{
			return !( first == second );
		}

		#endregion

		#region Equals

		public override bool Equals( object obj )
		{
			return ( obj is TelvarenArc ) ? ( this == (TelvarenArc) obj ) : false;
		}

		#endregion Equals

		#region GetHashCode

		[CoverageExclude]
		public override int GetHashCode()
		{
			return Center.GetHashCode() ^ Radius.GetHashCode() ^ StartAngle.GetHashCode() ^ SweepAngle.GetHashCode();
		}

		#endregion GetHashCode

		#region ToString

		public override string ToString()
		{
			return "CenterX="			+ Center.X.ToString(CultureInfo.CurrentCulture) +
				",CenterY="				+ Center.Y.ToString(CultureInfo.CurrentCulture) +
				",Radius="				+ Radius.ToString(CultureInfo.CurrentCulture) +
				",StartAngle="			+ StartAngle.ToString(CultureInfo.CurrentCulture) +
				",SweepAngle="			+ SweepAngle.ToString(CultureInfo.CurrentCulture);
		}

		#endregion

		#region IsEmpty

		/// <summary>
		/// IsEmpty
		/// </summary>
		/// <returns></returns>
		public bool IsEmpty
		{
			get 
			{ 
				return	Center.IsEmpty && 
						Radius == 0.0f && StartAngle == 0.0f && SweepAngle == 0.0f;  
			}
		}
		#endregion

		#region Empty

		/// <summary>
		/// Empty
		/// </summary>
		/// <returns></returns>
		[CoverageExclude]
		public static TelvarenArc Empty
		{
			get { return new TelvarenArc(); }
		}
		#endregion

		public TelvarenVector2F Midpoint
		{
			get { return GetAlong( 0.5f ); }
		}
		
		/// <summary>
		/// A portion of 0 gives the start point and 1 the end. For a quarter circle from 0 degrees
		/// with radius 10 about (0,0), 0 gives (10,0) and 0.5 gives about (7.07,-7.07).
		/// </summary>
		public TelvarenVector2F GetAlong( float portion )
		{
			if ( Radius < 0.0f )
			{
				double angle = ( StartAngle + 180.0f + SweepAngle * portion ) * Math.PI / 180.0;
				return new TelvarenVector2F(
					(float)( Center.X - Radius * Math.Cos( angle ) ),
					(float)( Center.Y + Radius * Math.Sin( angle ) ) );
			}

			double radAngle = ( StartAngle + SweepAngle * portion ) * Math.PI / 180.0;
			return new TelvarenVector2F(
				(float)( Center.X + Radius * Math.Cos( radAngle ) ),
				(float)( Center.Y - Radius * Math.Sin( radAngle ) ) );
		}

		public TelvarenVector2F[] ToVectors( float maxDeflection )
		{
			if ( Radius < 0.0f )
			{
				// Makes the radius positive and recurses, which matches GetAlong's 180-degree
				// turn.
				return new TelvarenArc( Center, -Radius,	StartAngle + 180.0f, SweepAngle ).ToVectors( maxDeflection );
			}

			if ( Radius == 0.0f)
			{
				return new TelvarenVector2F[] { Center };
			}

			// The allowed gap between chord and arc is capped at half the radius, which keeps the
			// acos argument at 0.5 or above.
			maxDeflection = Math.Min( Math.Abs( maxDeflection ), ( 0.5f ) * Radius);
			// A chord spanning angle phi deviates from the arc by R(1-cos(phi/2)), so the widest
			// segment in degrees is acos(1-d/R)*360/pi. With R 10 and d 0.5 that is about 36.4
			// degrees, so a 90-degree sweep needs 3 segments.
			double	segmentCount	= Math.Ceiling(Math.Abs(SweepAngle) / (Math.Acos(1.0f - maxDeflection / Radius) * 360.0 / (Math.PI)) );
			// Capped at the circumference rounded up, which is 63 for radius 10; the cap also
			// bounds the count when d is 0 and the division above yields infinity.
			int		segments	= (int)Math.Min(segmentCount, Math.Ceiling(2.0 * Math.PI * Radius));
			// A zero sweep gives no segments and a single point.
			double	segmentSweep = segments <= 0 ? 0 : SweepAngle/segments * ( Math.PI / 180.0 );
			double	angle		= StartAngle * Math.PI / 180.0;
			// Both ends are included, so there is one more point than segments.
			TelvarenVector2F[]	result		= new TelvarenVector2F[segments+1];

			for (int i=0; i<=segments; i++)
			{
				result[i].X	= (float)(Center.X + Radius * Math.Cos(angle));
				result[i].Y	= (float)(Center.Y - Radius * Math.Sin(angle));
				angle += segmentSweep;
			}
			return result;
		}
	}
}
