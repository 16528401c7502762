using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// This is a data structure representing data which is a part of the result of this operator.
	/// Used for the validation of parameters.
    /// This class is used by unpublished tool.
	/// </summary>
	public struct Cog3DRangeImageCrossSectionProfileSharpnessData
	{
		#region " Private section "

		/// <summary>
		/// The struct is immutable; both fields are set only by the constructor.
		/// </summary>
		private Cog3DVect2 mXY;
		private double mSharpness;

		#endregion " Private section "

		#region " Construction and Cloning "

		/// <summary>
		/// Constructs this class from sharpness data in 2D
		/// </summary>
		/// <param name="x">x coordinate of the point</param>
		/// <param name="y">y coordinate of the point</param>
		/// <param name="shaprness">sharpness value assigned at that point</param>

		public Cog3DRangeImageCrossSectionProfileSharpnessData(double x, double y, double shaprness)
		{
            // The default struct value leaves mXY at Cog3DVect2's default and mSharpness at 0.
            Cog3DVect2 xy = new Cog3DVect2(x,y);
			this.mXY = xy;
			this.mSharpness = shaprness;
		}

		#endregion " Construction and cloning "

		#region "Pubic properties"

		/// <summary>
		/// X and Y point coordinates of the range image pixels that will be used to evaluate sharpness parameters
		/// </summary>

		public Cog3DVect2 XY
		{
			get 
			{
				return mXY;
			}
		}

		/// <summary>
		/// Sharpess for pixels of the range image
		/// </summary>

		public double Sharpness
		{
			get
			{
				return mSharpness;
			}
		}

		#endregion "Public properties"
	}
}
