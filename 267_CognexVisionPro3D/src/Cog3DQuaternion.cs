using System;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// This structure represents a quaternion with the components W, X, Y and Z.
	/// </summary>
	[Serializable]
	public struct Cog3DQuaternion
	{
		/// <summary>
		/// Fields are declared X, Y, Z, W, but the constructor and ToString both take W first.
		/// </summary>
		private double mX;
		private double mY;
		private double mZ;
		private double mW;
		

		/// <summary>
		/// Instantiates a new quaternion object.
		/// </summary>
		/// <param name="initialW">W component.</param>
		/// <param name="initialX">X component.</param>
		/// <param name="initialY">Y component.</param>
		/// <param name="initialZ">Z component.</param>
		public Cog3DQuaternion(double initialW, double initialX, double initialY, double initialZ)
		{
			mX = initialX;
            mY = initialY;
            mZ = initialZ;
            mW = initialW;
		}

        /// <summary>
        /// Fills the caller-supplied native quaternion, passing W first, and returns that same
        /// pointer, so no native memory is allocated here.
        /// </summary>
        internal unsafe ccQuaternion * GetNORBELORByValue(ccQuaternion * byValue)
		{
                Module1.gdc(byValue, mW, mX, mY, mZ);
			return byValue;
		}

		/// <summary>
		/// Gets the W component of the quaternion.
		/// </summary>
		public double W
		{
			get
			{
				return this.mW;
			}
		}

		/// <summary>
		/// Gets the X component of the quaternion.
		/// </summary>
		public double X
		{
			get
			{
				return this.mX;
			}
		}

		/// <summary>
		/// Gets the Y component of the quaternion.
		/// </summary>
		public double Y
		{
			get
			{
				return this.mY;
			}
		}

		/// <summary>
		/// Gets the Z component of the quaternion.
		/// </summary>
		public double Z
		{
			get
			{
				return this.mZ;
			}
		}


		/// <summary>
		/// String version of the quaternion.
		/// </summary>
		/// <returns>A string representation of the quaternion.</returns>
		public override string ToString()
		{
			return "W = " + mW.ToString() + " X = " + mX.ToString() + " Y = " + mY.ToString() + " Z = " + mZ.ToString();
		}


		/// <summary>
		/// Adds two Cog3DQuaternion objects component by component.
		/// </summary>
		/// <param name="alpha">The first instance of Cog3DQuaternion.</param>
		/// <param name="beta">The second instance of Cog3DQuaternion.</param>
		/// <returns>The sum of the two quaternions.</returns>
		public static Cog3DQuaternion operator +(Cog3DQuaternion alpha, Cog3DQuaternion beta)
		{
			// The operators assign every field of the uninitialized local, which C# requires
			// before a struct local can be returned.
			Cog3DQuaternion temp;
			temp.mX = alpha.mX + beta.mX;
			temp.mY = alpha.mY + beta.mY;
			temp.mZ = alpha.mZ + beta.mZ;
			temp.mW = alpha.mW + beta.mW;
			return temp;

		}

		/// <summary>
		/// Subtracts one Cog3DQuaternion object from another component by component.
		/// </summary>
		/// <param name="alpha">The first instance of Cog3DQuaternion.</param>
		/// <param name="beta">The instance of Cog3DQuaternion to subtract.</param>
		/// <returns>The difference of the two quaternions.</returns>
		public static Cog3DQuaternion operator -(Cog3DQuaternion alpha, Cog3DQuaternion beta)
		{
			Cog3DQuaternion temp;
			temp.mX = alpha.mX - beta.mX;
			temp.mY = alpha.mY - beta.mY;
			temp.mZ = alpha.mZ - beta.mZ;
			temp.mW = alpha.mW - beta.mW;
			return temp;

		}

        /// <summary>
        /// Multiplies each component of a Cog3DQuaternion object by a double value.
        /// </summary>
        /// <param name="quaternion">A Cog3DQuaternion object.</param>
        /// <param name="mult">A double value.</param>
        /// <returns>Returns the multiplicaton of quarternion object with double value.</returns>
        public static Cog3DQuaternion operator *(Cog3DQuaternion quaternion, double mult)
		{
			// Scales all four components, including W, so the result is not normalized. For
			// example, the identity (1,0,0,0) times 2 gives (2,0,0,0).
			Cog3DQuaternion temp;
			temp.mX = quaternion.mX * mult;
			temp.mY = quaternion.mY * mult;
			temp.mZ = quaternion.mZ * mult;
			temp.mW = quaternion.mW * mult;
			return temp;
		}

		/// <summary>
		/// Determines whether two Cog3DQuaternion objects have the same value.
		/// </summary>
		/// <param name="alpha">The first instance of Cog3DQuaternion.</param>
		/// <param name="beta">The second instance of Cog3DQuaternion.</param>
		/// <returns>True if the two quaternion objects are identical.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(Cog3DQuaternion alpha, Cog3DQuaternion beta)
		{
            // Exact floating-point comparison: q and -q describe the same rotation but compare
            // unequal here.
            return (alpha.mW == beta.mW) && (alpha.mX == beta.mX) && (alpha.mY == beta.mY) && (alpha.mZ == beta.mZ);
		}

		/// <summary>
		/// Determines whether two Cog3DQuaternion objects have the different values.
		/// </summary>
		/// <param name="alpha">The first instance of Cog3DQuaternion.</param>
		/// <param name="beta">The second instance of Cog3DQuaternion.</param>
		/// <returns>True if the two quaternion objects have different values.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(Cog3DQuaternion alpha, Cog3DQuaternion beta)
		{
			return !(alpha == beta);
		}
	}
}
