using System;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// Snapshot.
	/// </summary>
	[Serializable]
	public struct Cog3DPositionResiduals
	{
		/// <summary>
		/// Four independent statistics, one per axis and one for distance, each already checked by
		/// its own constructor.
		/// </summary>
		private Cog3DResiduals mResidualsX;
		private Cog3DResiduals mResidualsY;
		private Cog3DResiduals mResidualsZ;
		private Cog3DResiduals mResidualsDist;

		/// <summary>
		/// Create a <see cref="Cog3DPositionResiduals"/> object.
		/// </summary>
		/// <param name="initialX">initial X value</param>
		/// <param name="initialY">initial Y value</param>
		/// <param name="initialZ">initial Z value</param>
		/// <param name="initialDistance">initial distance</param>
		public Cog3DPositionResiduals(
			Cog3DResiduals initialX,
			Cog3DResiduals initialY,
			Cog3DResiduals initialZ,
			Cog3DResiduals initialDistance)
		{
			// No cross-check between the parts; for example a distance maximum smaller than an
			// axis maximum is accepted.
			mResidualsX = initialX;
			mResidualsY = initialY;
			mResidualsZ = initialZ;
			mResidualsDist = initialDistance;
		}


		/// <summary>
		/// State residuals relative to X axis
		/// </summary>
		public Cog3DResiduals ResidualsX
		{
			get{return mResidualsX;}
		}

		/// <summary>
		/// State residuals relative to Y axis
		/// </summary>
		public Cog3DResiduals ResidualsY
		{
			get{return mResidualsY;}
		}

		/// <summary>
		/// State residuals relative to Z axis
		/// </summary>
		public Cog3DResiduals ResidualsZ
		{
			get{return mResidualsZ;}
		}

		/// <summary>
		/// State residuals relative to distance
		/// </summary>
		public Cog3DResiduals ResidualsDistance
		{
			get{return mResidualsDist;}
		}

        /// <summary>
        /// Equality operator
        /// </summary>
		public static bool operator ==(Cog3DPositionResiduals alpha, Cog3DPositionResiduals beta)
		{
			// Equal only when all four parts are equal under the exact comparison of the residuals
			// type.
			if(alpha.mResidualsX == beta.mResidualsX &&
				alpha.mResidualsY == beta.mResidualsY &&
				alpha.mResidualsZ == beta.mResidualsZ &&
				alpha.mResidualsDist == beta.mResidualsDist)
				return true;
			else
				return false;
		}

        /// <summary>
        /// Inequality operator
        /// </summary>
		public static bool operator !=(Cog3DPositionResiduals alpha, Cog3DPositionResiduals beta)
		{
			// Negation of ==, so one of the pair always holds.
			return!(alpha == beta);
		}
    }
}
