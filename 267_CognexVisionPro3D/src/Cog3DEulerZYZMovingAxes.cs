using System;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// This structure holds Euler angles for a rotation about the Z axis, then the Y axis,
	/// then the moved Z axis.
	/// </summary>
	[Serializable]
	public struct Cog3DEulerZYZMovingAxes
	{
		/// <summary>
		/// Angles are stored as given, with no wrapping or unit conversion, so equality compares
		/// the raw values.
		/// </summary>
		private double mZ;
		private double mY;
		private double mZMovedAxis;
		
		/// <summary>
		/// Instantiates a new Z, Y, then Z Euler object.
		/// </summary>
		/// <param name="angleZ">Roll (about the original z-axis)</param>
		/// <param name="angleY">Pitch (about the rotated y-axis)</param>
		/// <param name="angleZMovedAxis">Yaw (about the rotated z-axis)</param>
		public Cog3DEulerZYZMovingAxes(double angleZ, double angleY, double angleZMovedAxis)
		{
            mZ = angleZ;
            mY = angleY;
            mZMovedAxis = angleZMovedAxis;
		}


		/// <summary>
		/// Gets the roll angle.
		/// </summary>
		/// <value>The roll angle (about the original z-axis).</value>
		public double Z
		{
			get
			{
				return this.mZ;
			}
		}

		/// <summary>
		/// Gets the pitch angle.
		/// </summary>
		/// <value>The pitch angle (about the rotated y-axis).</value>
		public double Y
		{
			get
			{
				return this.mY;
			}
		}

		/// <summary>
		/// Gets the yaw angle.
		/// </summary>
		/// <value>The yaw angle (about the rotated z-axis).</value>
		public double ZMovedAxis
		{
			get
			{
				return this.mZMovedAxis;
			}
		}


		/// <summary>
		/// String version of the Euler angles
		/// </summary>
		/// <returns>A string representation of the Euler angle values.</returns>
		public override string ToString()
		{
			Cog3DVect3 temp;
			// Formatting is borrowed from Cog3DVect3, so the output reads as a vector in the order
			// Z, Y, then moved Z.
			temp = new Cog3DVect3(mZ, mY, mZMovedAxis);
			return temp.ToString();
		}


		/// <summary>
		/// Determines whether two Cog3DEulerZYZMovingAxes objects have the same value.
		/// </summary>
		/// <param name="alpha">The first instance of Cog3DEulerZYZMovingAxes.</param>
		/// <param name="beta">The second instance of Cog3DEulerZYZMovingAxes</param>
		/// <returns>True if the two Euler angle objects have the same roll, pitch and yaw values.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(Cog3DEulerZYZMovingAxes alpha, Cog3DEulerZYZMovingAxes beta)
		{
            // Exact floating-point comparison: angles that differ by a full turn, or by rounding,
            // compare unequal, and NaN never compares equal.
            return (alpha.mZ == beta.mZ) && (alpha.mY == beta.mY) && (alpha.mZMovedAxis == beta.mZMovedAxis);
		}

		/// <summary>
		/// Determines whether two Cog3DEulerZYZMovingAxes objects have different values.
		/// </summary>
		/// <param name="alpha">The first instance of Cog3DEulerZYZMovingAxes.</param>
		/// <param name="beta">The second instance of Cog3DEulerZYZMovingAxes.</param>
		/// <returns>True if the two Euler angle objects have differnet roll, pitch and yaw values.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(Cog3DEulerZYZMovingAxes alpha, Cog3DEulerZYZMovingAxes beta)
		{
			// Defined as the negation of ==, so an instance holding NaN compares unequal even to
			// itself.
			return !(alpha == beta);
		}

	}
}
