using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Implementation;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// SOLMETOR version of the <see cref="Region"/> class that encapsulates a regions of an image.
	/// </summary>
	[ComVisible(false)]
	public class SolmetorClippingRegion : IDisposable
	{
		/// <summary>
		/// Creates a <see cref="SolmetorClippingRegion"/> instance from a set of points
		/// defining a polygon.
		/// </summary>
		/// <param name="polygonPoints">The polygon points.</param>
		public SolmetorClippingRegion(Point[] polygonPoints)
		{
			if (polygonPoints == null)
			{
				throw new ArgumentNullException(Strings.NL("polygonPoints"));
			}
			// Fewer than three points cannot enclose an area, so such a polygon is rejected up
			// front.
			if (polygonPoints.Length < 3)
			{
				throw new ArgumentException(Strings.NL("Polygon must have at least 3 points!"), Strings.NL("polygonPoints"));
			}
			mPoints = polygonPoints;
		}

		/// <summary>
		/// Creates a <see cref="SolmetorClippingRegion"/> instance from a rectangle.
		/// </summary>
		/// <param name="rectangle">The rectangle that represents the clip.</param>
		public SolmetorClippingRegion(Rectangle rectangle)
		{
			mRectangle = rectangle;
			mIsRectangular = true;
		}

		/// <summary>
		/// Takes ownership of a native region handle; this instance deletes it on dispose, and
		/// neither mPoints nor the rectangle is set.
		/// </summary>
		private SolmetorClippingRegion(IntPtr hRegion)
		{
			mHRegion = hRegion;
		}

		/// <summary>
		/// Called by the garbage collector when this object is destroyed.
		/// </summary>
		~SolmetorClippingRegion()
		{
			Dispose(false);
		}

		/// <summary>
		/// Performs the final cleanup of a <see cref="SolmetorClippingRegion"/> object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (mHRegion != IntPtr.Zero)
			{
				TelvarenNativeMethods.DeleteRegion(mHRegion);
				mHRegion = IntPtr.Zero;
			}
			if (disposing)
			{
				if (mRegion != null)
				{
					mRegion.Dispose();
				}
			}
		}

		/// <summary>Indicates whether the region is rectangular. </summary>
		/// <returns>true if the region is rectangular; otherwise, false.</returns>
		public bool IsRectangular
		{
			get { return mIsRectangular; }
		}

		/// <summary>
		/// Returns the rectangular bounds of the region.
		/// </summary>
		public Rectangle GetBounds()
		{
			if (IsRectangular)
			{
				return mRectangle;
			}
			else if (mPoints != null)
			{
				// Starts from a zero-size rectangle at the first point and unions in zero-size
				// rectangles at each other point, giving the points' bounding box.
				Rectangle r = new Rectangle(mPoints[0].X, mPoints[0].Y, 0, 0);
				Rectangle u = r;
				for (int i = 1; i < mPoints.Length; i++)
				{
					r.Location = mPoints[i];
					u = Rectangle.Union(u, r);
				}
				return u;
			}
			else
			{
				TelvarenNativeMethods.RECT rc = new TelvarenNativeMethods.RECT();
				// Reached only for regions built from a native handle, such as the result of a
				// non-rectangular Intersect.
				TelvarenNativeMethods.GetRgnBox(HRegion, ref rc);
				return (Rectangle)(TelvarenRectangle)rc;
			}
		}

		/// <summary>
		/// Returns the intersection of two clip regions.
		/// </summary>
		/// <param name="a">The first clip region.</param>
		/// <param name="b">The second clip region.</param>
		/// <returns>The intersection of two clip regions.</returns>
		public static SolmetorClippingRegion Intersect(SolmetorClippingRegion a, SolmetorClippingRegion b)
		{
			// A null argument means no clip, so the other region is returned as is, not a copy;
			// the caller then shares that instance.
			if (a == null)
			{
				return b;
			}
			if (b == null)
			{
				return a;
			}
			if (a.IsRectangular && b.IsRectangular)
			{
				return new SolmetorClippingRegion(Rectangle.Intersect(a.mRectangle, b.mRectangle));
			}

			// An empty region is created first only as the destination that CombineRgn overwrites
			// with the AND of both regions.
			IntPtr hRgn = TelvarenNativeMethods.CreateRectRgn(0, 0, 0, 0);
			TelvarenNativeMethods.CombineRgn(hRgn, a.HRegion, b.HRegion, TelvarenNativeMethods.RGN.AND);
			return new SolmetorClippingRegion(hRgn);
		}

		internal IntPtr HRegion
		{
			get
			{
				// The native region is built lazily and cached; its lifetime ends with this
				// instance's Dispose.
				if (mHRegion == IntPtr.Zero)
				{
					if (IsRectangular)
					{
						mHRegion = TelvarenNativeMethods.CreateRectRgn(mRectangle.X, mRectangle.Y, mRectangle.Right, mRectangle.Bottom);
					}
					else
					{
						TelvarenVector2[] p = new TelvarenVector2[mPoints.Length];
						for (int i = 0; i < mPoints.Length; i++)
						{
							p[i] = mPoints[i];
						}
						mHRegion = TelvarenNativeMethods.CreatePolygonRgn(p, p.Length, 1);
					}
				}
				return mHRegion;
			}
		}

		/// <summary>
		/// Returns a .NET <see cref="Region"/> for this instance. Only supported for rectangular regions.
		/// </summary>
		public Region GetRegion()
		{
			if (mRegion == null)
			{
				if (IsRectangular)
				{
					mRegion = new Region(mRectangle);
				}
				else
				{
					// Polygon and native-handle regions have no managed Region form, so this
					// throws for every non-rectangular instance.
					throw new NotSupportedException();
				}
			}
			return mRegion;
		}

		/// <summary>
		/// Converts a rectangle to a <see cref="SolmetorClippingRegion"/>.
		/// </summary>
		/// <param name="r">.NET rectangle value</param>
		/// <returns>SolmetorClippingRegion instance wrapper.</returns>
		public static implicit operator SolmetorClippingRegion(Rectangle r)
		{
			return new SolmetorClippingRegion(r);
		}

		/// <summary>
		/// Converts a <see cref="SolmetorClippingRegion"/> to a <see cref="Region"/>.
		/// </summary>
		public static implicit operator Region(SolmetorClippingRegion r)
		{
			// Lets a null clip convert to a null Region, unlike calling GetRegion directly.
			if (r == null)
			{
				return null;
			}
			return r.GetRegion();
		}

		private readonly bool mIsRectangular;
		private Rectangle mRectangle;
		private readonly Point[] mPoints;
		private IntPtr mHRegion;
		private Region mRegion;
	}
}
