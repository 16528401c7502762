/*
 * Implements a 2D affine transform stored as six floats: a 2x2 linear part (m11, m12, m21, m22)
 * plus an offset (dx, dy). TransformPoint maps (x, y) to (m11*x + m12*y + dx, m21*x + m22*y + dy).
 * Invert and Multiply each build a new Matrix and copy it back through the Elements setter, so
 * both change this instance in place.
 */
using System;

namespace System.Drawing.Drawing2D
{
	public class Matrix
	{
		private float m11;
		private float m12;
		
		private float m21;
		private float m22;
		
		private float dx;
		private float dy;

		public Matrix()
		{
			// The other four fields default to zero, so a new matrix is the identity and
			// IsIdentity is true.
			this.m11 = this.m22 = 1;
		}

		public Matrix (float m11, float m12, float m21, float m22, 
			float dx, float dy)
		{
			this.m11 = m11;
			this.m12 = m12;
			this.m21 = m21;
			this.m22 = m22;
			this.dx = dx;
			this.dy = dy;
		}
		public Matrix (Matrix other)
		{
			this.m11 = other.m11;
			this.m12 = other.m12;
			this.m21 = other.m21;
			this.m22 = other.m22;
			this.dx = other.dx;
			this.dy = other.dy;
		}

        public bool IsIdentity
        {
            get
            {
                return this.dx == 0 && this.dy == 0 && this.m11 == 1 && this.m12 == 0 && this.m21 == 0 && this.m22 == 1;
            }
        }

		/// <summary>
		/// Inverts matrix
		/// </summary>
		public void Invert ()
		{
			// d is the reciprocal of the determinant. For a singular matrix it becomes infinity
			// and the elements turn infinite or NaN without an exception. For a translation
			// (1,0,0,1,3,4), d is 1 and the inverse is (1,0,0,1,-3,-4).
			float d = 1/(this.m11*this.m22 - this.m12*this.m21);
			Matrix M2 = new Matrix(	this.m22*d,
									-this.m12*d,
									-this.m21*d,
									this.m11*d,
									this.m22*d*(-this.dx) + this.m12*d*(this.dy),
									this.m21*d*(this.dx) + -this.m11*d*this.dy);
			this.Elements = M2.Elements;
		}

		/// <summary>
		/// Transforms the specified point by this matrix
		/// </summary>
		public PointF TransformPoint (PointF v)
		{
			return new PointF(this.m11 * v.X + this.m12 * v.Y + this.dx,
					this.m21 * v.X + this.m22 * v.Y + this.dy);
		}

		/// <summary>
		/// Transforms the specified points by this matrix
		/// </summary>
		public void TransformPoints(PointF[] pts)
		{
			for (int i = 0; i < pts.Length; i++)
			{
				// Each point is overwritten in place in the caller's array.
				pts[i] = this.TransformPoint(pts[i]);
			}
		}

		/// <summary>
		/// Multiplies this matrix by another
		/// </summary>
		public void Multiply(Matrix matrix)
		{
			// The product transforms a point by this matrix first and by the argument second.
			// Applying translation (1,0,0,1,5,0) to the identity yields offset 5.
			Matrix M2 = new Matrix(	matrix.m11*this.m11 + matrix.m12*this.m21, 
									matrix.m11*this.m12 + matrix.m12*this.m22, 
									matrix.m21*this.m11 + matrix.m22*this.m21, 
									matrix.m21*this.m12 + matrix.m22*this.m22, 
									matrix.m11*this.dx + matrix.m12*this.dy + matrix.dx, 
									matrix.m21*this.dx + matrix.m22*this.dy + matrix.dy);
			this.Elements = M2.Elements;
		}

		/// <summary>
		/// Gets/sets the matrix's elements.
		/// </summary>
		public float [] Elements
		{
			// The getter returns a new array in m11, m12, m21, m22, dx, dy order, so editing that
			// array leaves the matrix unchanged until it is assigned back.
			get	{ return new float[] { m11, m12, m21, m22, dx, dy }; } 
			set {
				// Exactly six values are required; any other length, or null, throws
				// ArgumentException.
				if (value == null || value.Length != 6)
				{
					throw new ArgumentException();
				}
				this.m11 = value[0];
				this.m12 = value[1];
				this.m21 = value[2];
				this.m22 = value[3];
				this.dx = value[4];
				this.dy = value[5];
			}	
		}
		
		public float OffsetX
		{
			get	{ return dx; }
			set { dx = value; }
		}

		public float OffsetY
		{
			get { return dy; }
			set { dy = value; }
		}
	}
}
