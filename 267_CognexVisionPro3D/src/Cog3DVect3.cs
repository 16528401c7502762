using System;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// 'Value-compatible' mimic of cc3DVect3 class.
	/// </summary>
	[Serializable]
	public struct Cog3DVect3
	{
		//
		// Members
		//
		private double mX;
		/// <summary>
		/// Like the 2D vector, the three fields are read-only from outside and set only by the
		/// constructor and operators.
		/// </summary>
		private double mY;
		private double mZ;

		//
		// Constructors
		//
		/// <summary>
		/// Create a <see cref="Cog3DVect3"/> object.
		/// </summary>
		/// <param name="initialX">initial X value</param>
		/// <param name="initialY">initial Y value</param>
		/// <param name="initialZ">initial Z value</param>
		public Cog3DVect3(
			double initialX,
			double initialY,
			double initialZ)
		{
			mX = initialX;
			mY = initialY;
			mZ = initialZ;
		}

		/// <summary>
		/// Writes X, Y and Z into caller-owned native storage and returns that same pointer.
		/// </summary>
		internal unsafe at* GetNORBELORByValue(at* pOut)
		{
			Module1.ekj(pOut, mX, mY, mZ);
			return pOut;
		}


		//=============================================
		// Properties
		//=============================================
		/// <summary>
		/// Vector X value.
		/// </summary>
		public double X
		{
			get{return mX;}
		}
		/// <summary>
		/// Vector Y value.
		/// </summary>
		public double Y
		{
			get{return mY;}
		}
		/// <summary>
		/// Vector Z value.
		/// </summary>
		public double Z
		{
			get{return mZ;}
		}

		#region Operators
        /// <summary>
        /// Addition operator
        /// </summary>
		public static Cog3DVect3 operator +(Cog3DVect3 alpha, Cog3DVect3 beta)
		{
			Cog3DVect3 result = new Cog3DVect3();
			result.mX = alpha.mX + beta.mX;
			result.mY = alpha.mY + beta.mY;
			result.mZ = alpha.mZ + beta.mZ;
			return result;
		}

        /// <summary>
        /// Subtraction operator
        /// </summary>
		public static Cog3DVect3 operator -(Cog3DVect3 alpha, Cog3DVect3 beta)
		{
			Cog3DVect3 result = new Cog3DVect3();
			result.mX = alpha.mX - beta.mX;
			result.mY = alpha.mY - beta.mY;
			result.mZ = alpha.mZ - beta.mZ;
			return result;
		}
		
        /// <summary>
        /// Multiplication operator
        /// </summary>
		public static Cog3DVect3 operator *(Cog3DVect3 vect, double mult)
		{
			Cog3DVect3 result = new Cog3DVect3();
			result.mX = vect.mX * mult;
			result.mY = vect.mY * mult;
			result.mZ = vect.mZ * mult;
			return result;
		}

        /// <summary>
        /// Division operator
        /// </summary>
		public static Cog3DVect3 operator /(Cog3DVect3 vect, double denom)
		{
			// Zero is rejected before any field is touched; other values, however small, are
			// divided through.
			if(denom == 0.0)
				throw new ArgumentOutOfRangeException();		
			Cog3DVect3 result = new Cog3DVect3();
			result.mX = vect.mX / denom;
			result.mY = vect.mY / denom;
			result.mZ = vect.mZ / denom;
			return result;
		}

        /// <summary>
        /// Equality operator
        /// </summary>
		public static bool operator == (Cog3DVect3 alpha, Cog3DVect3 beta)
		{
			// Exact per-component comparison; NaN in any component makes the vectors unequal,
			// including to themselves.
			if(alpha.mX == beta.mX && alpha.mY == beta.mY && alpha.mZ == beta.mZ)
				return true;
			else
				return false;
		}

        /// <summary>
        /// Inequality operator
        /// </summary>
		public static bool operator != (Cog3DVect3 alpha, Cog3DVect3 beta)
		{
			// Defined through == so the two operators cannot drift apart.
			return !(alpha == beta);
		}
		#endregion

		/// <summary>
		/// The vector's Euclidean length.
		/// </summary>
		public double Length
		{
			get{return Math.Sqrt(mX * mX + mY * mY + mZ * mZ);}
		}

		/// <summary>
		/// True when each component of a and b differs by no more than epsilon.
		/// </summary>
		public static bool RealEqual(Cog3DVect3 a, Cog3DVect3 b, double epsilon)
		{
			return Math.Abs(a.mX - b.mX) <= epsilon && Math.Abs(a.mY - b.mY) <= epsilon && Math.Abs(a.mZ - b.mZ) <= epsilon;
		}
	}
}
