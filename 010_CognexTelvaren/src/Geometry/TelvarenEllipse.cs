/*
 * Describes an axis-aligned ellipse by its centre and its full width and height, and provides its
 * bounding rectangle and a mapping through a linear transform. Size is the whole extent, not a
 * radius, which is why BoundingBox subtracts half of it from the centre.
 */
using System.Diagnostics.CodeAnalysis;
#region Using directives

using System;
using System.Globalization;


#endregion

namespace Cognex.Telvaren.Geometry
{
	public struct TelvarenEllipse
	{
		#region Public constructors

		/// <summary>
		/// Constructor for an Ellipse.
		/// </summary>
		public TelvarenEllipse( float centerX, float centerY, float sizeX, float sizeY )
		{
			Center.X = centerX;
			Center.Y = centerY;
			Size.X = sizeX;
			Size.Y = sizeY;
		}

		public TelvarenEllipse( TelvarenVector2F center, TelvarenVector2F size )
		{
			Center = center;
			Size = size;
		}

		#endregion

		#region Public fields

		public TelvarenVector2F Center;

		public TelvarenVector2F Size;

		#endregion

		#region Operators

		public static bool operator ==(TelvarenEllipse first, TelvarenEllipse second)
		{
			return
				(		( first.Center	== second.Center	)
					&&	( first.Size	== second.Size		)
				);
		}

		public static bool operator !=(TelvarenEllipse first, TelvarenEllipse second)
		{
			return !( first == second );
		}

		#endregion

		#region Equals

		public override bool Equals( object obj )
		{
			return ( obj is TelvarenEllipse ) ? ( this == (TelvarenEllipse) obj ) : false;
		}

		#endregion Equals

		#region GetHashCode

		[CoverageExclude]
		public override int GetHashCode()
		{
			return Center.GetHashCode() ^ Size.GetHashCode();
		}

		#endregion GetHashCode

		#region ToString

		public override string ToString()
		{
			return "CenterX="			+ Center.X.ToString( CultureInfo.CurrentCulture  ) +
				",CenterY="				+ Center.Y.ToString( CultureInfo.CurrentCulture  ) +
				",SizeX="				+ Size.X.ToString( CultureInfo.CurrentCulture  ) +
				",SizeY="				+ Size.Y.ToString( CultureInfo.CurrentCulture  );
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
				return Center.IsEmpty && Size.IsEmpty;  
			}
		}
		#endregion

		#region IsZeroSize

		/// <summary>
		/// IsZeroSize
		/// x or y of Size is 0
		/// </summary>
		/// <returns></returns>
		public bool IsZeroSize
		{
			get 
			{ 
				// One zero axis is enough to make the ellipse degenerate, whereas IsEmpty needs
				// every component to be zero.
				return Size.X == 0 || Size.Y == 0;  
			}
		}


		#endregion

		#region Empty

		/// <summary>
		/// Empty
		/// </summary>
		/// <returns></returns>
		[CoverageExclude]
		public static TelvarenEllipse Empty
		{
			get { return new TelvarenEllipse(); }
		}
		#endregion

		#region BoundingBox

		/// <summary>
		/// BoundingBox
		/// 
		/// </summary>
		public TelvarenRectangleF BoundingBox
		{
			get
			{
				// A centre of (10,10) and a size of (4,6) give a box starting at (8,7) that is 4
				// wide and 6 tall.
				return new TelvarenRectangleF( Center.X - Size.X / 2.0f,
										  Center.Y - Size.Y / 2.0f,
										  Size.X,
										  Size.Y );
			}
		}

		#endregion // BoundingBox


		#region MapLinear


		public TelvarenEllipse MapLinear( ITelvarenTransform2DLinear transform )
		{
			// A null transform is handled like the identity.
			if ( transform == null || transform.IsIdentity )
			{
				return this;
			}
			// The result still has only a centre and an axis-aligned size, so transforms that fail
			// IsOrthogonal are rejected.
			if ( !transform.IsOrthogonal )
			{
				throw new InvalidOperationException( "Cannot map through a transform with non-orthogonal rotation or shear." );
			}

			// The centre moves as a point, translation included, while the size is mapped as a
			// vector and so is not translated.
			TelvarenVector2F origin = transform.MapPoint( Center );

			TelvarenVector2F size = transform.MapVector( Size );
			// Mapped components can come out negative, for example under a mirroring, so they are
			// made positive again as extents.
			size.X = Math.Abs( size.X );
			size.Y = Math.Abs( size.Y );

			return new TelvarenEllipse( origin, size );
		}

		#endregion


	}
}
