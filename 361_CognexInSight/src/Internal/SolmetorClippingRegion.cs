/*
 * Represents a clipping area as a polygon, a rectangle or a native region handle, and converts
 * between these forms on demand. The native handle and the managed Region are each built on first
 * request and cached. Dispose deletes the cached handle and disposes the cached Region. Intersect
 * keeps two rectangles in managed form and otherwise combines native handles into a new
 * handle-backed instance.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Implementation;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public class SolmetorClippingRegion : IDisposable
    {
        public SolmetorClippingRegion(Point[] polygonPoints)
        {
            if (polygonPoints == null)
            {
                throw new ArgumentNullException("polygonPoints");
            }

            // Fewer than three vertices cannot enclose an area, and GetBounds and HRegion read
            // this array without further checks.
            if (polygonPoints.Length < 3)
            {
                throw new ArgumentException("Polygon must have at least 3 points!", "polygonPoints");
            }
            // The caller's array is kept by reference, so later edits to it change the bounds and
            // any handle not yet created.
            mPoints = polygonPoints;
        }

        public SolmetorClippingRegion(Rectangle rectangle)
        {
            mRectangle = rectangle;
            mIsRectangular = true;
        }

        /// <summary>
        /// This instance takes ownership of the handle and deletes it on Dispose. With no points
        /// and no rectangle, GetBounds asks the handle for its box.
        /// </summary>
        public SolmetorClippingRegion(IntPtr hRegion)
        {
            mHRegion = hRegion;
        }

        ~SolmetorClippingRegion()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The native handle is deleted on both paths, but the cached Region is disposed only from
        /// Dispose, because a finalizer must not touch other managed objects.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // First release unmanaged resources
            if (mHRegion != IntPtr.Zero)
            {
                TelvarenNativeMethods.DeleteRegion(mHRegion);
                mHRegion = IntPtr.Zero;
            }

            if (disposing)
            {
                // Now, release managed resources
                if (mRegion != null)
                    mRegion.Dispose();
            }
        }

        public bool IsRectangular
        {
            get
            {
                return mIsRectangular;
            }
        }

        public Rectangle GetBounds()
        {
            if (this.IsRectangular)
                return mRectangle;

            if (mPoints != null)
            {
                // Each point is a zero-size rectangle unioned into the bounds. For example, (2,5),
                // (8,1) and (4,9) give X=2, Y=1, width 6 and height 8.
                Rectangle r = new Rectangle(mPoints[0].X, mPoints[0].Y, 0, 0), bounds = r;

                for (int i = 1; i < mPoints.Length; i++)
                {
                    r.Location = mPoints[i];
                    bounds = Rectangle.Union(bounds, r);
                }

                return bounds;
            }
            else
            {
                TelvarenNativeMethods.RECT bounds;
                TelvarenNativeMethods.GetRgnBox(this.HRegion, out bounds);
                return (Rectangle)(TelvarenRectangle)bounds;
            }
        }

        public static SolmetorClippingRegion Intersect(SolmetorClippingRegion a, SolmetorClippingRegion b)
        {
            // A null argument returns the other argument itself, not a copy, so both references
            // share one instance and its disposal.
            if (a == null)
            {
                return b;
            }
            else if (b == null)
            {
                return a;
            }
            else if (a.IsRectangular && b.IsRectangular)
            {
                return new SolmetorClippingRegion(Rectangle.Intersect(a.mRectangle, b.mRectangle));
            }
            else
            {
                // An empty region is the destination for the AND combine. Reading a.HRegion and
                // b.HRegion may create and cache handles inside a and b.
                IntPtr hRgnIntersect = TelvarenNativeMethods.CreateRectRgn(0, 0, 0, 0);
                TelvarenNativeMethods.CombineRgn(hRgnIntersect, a.HRegion, b.HRegion, TelvarenNativeMethods.RGN.RGN_AND);

                return new SolmetorClippingRegion(hRgnIntersect);
            }
        }

        internal IntPtr HRegion
        {
            get
            {
                // A zero handle means none has been built yet. Once built, it is cached until
                // Dispose.
                if (mHRegion == IntPtr.Zero)
                {
                    if (this.IsRectangular)
                    {
                        mHRegion = TelvarenNativeMethods.CreateRectRgn(mRectangle.X,
                            mRectangle.Y, mRectangle.Right, mRectangle.Bottom);
                    }
                    else
                    {
                        TelvarenVector2[] points = new TelvarenVector2[mPoints.Length];

                        for (int i = 0; i < mPoints.Length; i++)
                        {
                            points[i] = (TelvarenVector2)mPoints[i];
                        }

                        mHRegion = TelvarenNativeMethods.CreatePolygonRgn(points, points.Length, 2/* WINDING*/);
                    }
                }

                return mHRegion;
            }
        }

        public Region GetRegion()
        {
            // The Region is built once and reused. When it comes from HRegion, the handle stays
            // owned by this instance.
            if (mRegion == null)
            {
                if (this.IsRectangular)
                {
                    mRegion = new Region(mRectangle);
                }
                else
                {
                    mRegion = Region.FromHrgn(this.HRegion);
                }
            }

            return mRegion;
        }

        public static implicit operator SolmetorClippingRegion(Rectangle r)
        {
            return new SolmetorClippingRegion(r);
        }

        public static implicit operator Region(SolmetorClippingRegion r)
        {
            // A null clipping region converts to a null Region.
            if (r == null)
            {
                return null;
            }

            return r.GetRegion();
        }

        private readonly bool mIsRectangular;
        private Rectangle mRectangle;
        private readonly Point[] mPoints;
        /// <summary>
        /// Lazily created by HRegion, or supplied to the handle constructor. It is released by
        /// Dispose.
        /// </summary>
        private IntPtr mHRegion;
        private Region mRegion;
    }
}
