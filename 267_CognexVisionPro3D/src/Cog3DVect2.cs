using System;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// 'Value-compatible' mimic of the NORBELOR type cc3DVect2
	/// </summary>
	[Serializable]
	public struct Cog3DVect2
	{
		/// <summary>
		/// Fields have no setters, so a value is fixed once built; the operators below write them
		/// only on fresh results.
		/// </summary>
		private double mX;
		private double mY;

		/// <summary>
		/// Create a <see cref="Cog3DVect2"/> object.
		/// </summary>
		/// <param name="initialX">initial X value</param>
		/// <param name="initialY">initial Y value</param>
		public Cog3DVect2(double initialX, double initialY)
		{
			mX = initialX;
			mY = initialY;
		}

		/// <summary>
		/// The caller supplies the native storage; the same pointer is returned so the call can sit
		/// inside an expression.
		/// </summary>
		internal unsafe aq* GetNORBELORByValue(aq* pOut)
		{
			Module1.dlf(pOut, mX, mY);
			return pOut;
		}

//==============================================
// Properties
//==============================================
		/// <summary>
		/// Vector X value
		/// </summary>
		public double X
		{
			get{return mX;}
		}
		/// <summary>
		/// Vector Y value
		/// </summary>
		public double Y
		{
			get{return mY;}
		}

		#region Operators
        /// <summary>
        /// Addition operator
        /// </summary>
		public static Cog3DVect2 operator +(Cog3DVect2 alpha, Cog3DVect2 beta)
		{
			// A parameterless struct constructor zeroes both fields before they are overwritten.
			Cog3DVect2 result = new Cog3DVect2();
			result.mX = alpha.mX + beta.mX;
			result.mY = alpha.mY + beta.mY;
			return result;
		}

        /// <summary>
        /// Subtraction operator
        /// </summary>
		public static Cog3DVect2 operator -(Cog3DVect2 alpha, Cog3DVect2 beta)
		{
			Cog3DVect2 result = new Cog3DVect2();
			result.mX = alpha.mX - beta.mX;
			result.mY = alpha.mY - beta.mY;
			return result;
		}

        /// <summary>
        /// Multiplication operator
        /// </summary>
		public static Cog3DVect2 operator *(Cog3DVect2 vect,double mult)
		{
			Cog3DVect2 result = new Cog3DVect2();
			result.mX = vect.mX * mult;
			result.mY = vect.mY * mult;
			return result;
		}

        /// <summary>
        /// Division operator
        /// </summary>
		public static Cog3DVect2 operator /(Cog3DVect2 vect,double denom)
		{
			// Only an exact zero is rejected; a tiny denominator still divides and may give
			// infinities.
			if(denom == 0.0)
				throw new ArgumentOutOfRangeException();		
			Cog3DVect2 result = new Cog3DVect2();
			result.mX = vect.mX / denom;
			result.mY = vect.mY / denom;
			return result;
		}

        /// <summary>
        /// Equality operator
        /// </summary>
		public static bool operator == (Cog3DVect2 alpha, Cog3DVect2 beta)
		{
			// Exact floating-point comparison with no tolerance, so two results that differ by
			// rounding compare unequal, and a NaN component makes a vector unequal to itself.
			if(alpha.mX == beta.mX && alpha.mY == beta.mY)
				return true;
			else
				return false;
		}

        /// <summary>
        /// Inequality operator
        /// </summary>
		public static bool operator != (Cog3DVect2 alpha, Cog3DVect2 beta)
		{
			// Kept as the exact negation of ==, so one of the two operators is always true for any
			// pair.
			if(alpha.mX == beta.mX && alpha.mY == beta.mY)
				return false;
			else
				return true;
		}
		#endregion

		/// <summary>
		/// True when each component of a and b differs by no more than epsilon.
		/// </summary>
		public static bool RealEqual(Cog3DVect2 a, Cog3DVect2 b, double epsilon)
		{
			return Math.Abs(a.mX - b.mX) <= epsilon && Math.Abs(a.mY - b.mY) <= epsilon;
		}
	}
}
