using System;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// 'Value-compatible' mimic of the NORBELOR cc3DResiduals class.
	/// </summary>
	[Serializable]
	public struct Cog3DResiduals
	{
		/// <summary>
		/// Rules kept by the public constructor: 0 &lt;= Rms &lt;= Max. The default struct value
		/// (0, 0) also meets them.
		/// </summary>
		private double mRms;
		private double mMax;

		/// <summary>
		/// Create a <see cref="Cog3DResiduals"/> object.
		/// </summary>
		/// <param name="initialRms">initial RMS value</param>		
		/// <param name="initialMax">initial max value</param>
		/// <exception cref="ArgumentException">If initialRms is negative or greater than initialMax</exception>
		public Cog3DResiduals(
			double initialRms,
			double initialMax)
		{
			// A negative RMS is rejected; a NaN passes both checks because every comparison with
			// NaN is false.
			if (initialRms < 0.0)
				throw new ArgumentException("initialRms");
			// For example Rms 2.0 with Max 1.5 throws, while Rms 1.5 with Max 1.5 is accepted.
			if (initialMax < initialRms)
				throw new ArgumentException("initialMax less than initialRms.");
			mRms = initialRms;
			mMax = initialMax;
		}

		internal unsafe cc3DResiduals* GetNORBELORByValue(cc3DResiduals* pOut)
		{
			// The native call takes the maximum before the RMS, the reverse of this constructor's
			// argument order.
			Module1.fwd(pOut, mMax, mRms);
			return pOut;
		}


		/// <summary>
		/// State RMS value.
		/// </summary>
		public double Rms
		{
			get {return mRms;}
		}
		/// <summary>
		/// State Max value.
		/// </summary>
		public double Max
		{
			get {return mMax;}
		}

		/// <summary>True when Rms and Max each differ by no more than epsilon.</summary>
		public static bool RealEqual(Cog3DResiduals a, Cog3DResiduals b, double epsilon)
		{
			return Math.Abs(a.mRms - b.mRms) <= epsilon && Math.Abs(a.mMax - b.mMax) <= epsilon;
		}

        /// <summary>
        /// Equality operator
        /// </summary>
		public static bool operator ==(Cog3DResiduals alpha, Cog3DResiduals beta)
		{
			// Both statistics must match exactly; no tolerance is applied.
			if(alpha.mRms == beta.mRms && alpha.mMax == beta.mMax)
				return true;
			else
				return false;
		}

        /// <summary>
        /// Inequality operator
        /// </summary>
		public static bool operator !=(Cog3DResiduals alpha, Cog3DResiduals beta)
		{
			if(alpha.mRms == beta.mRms && alpha.mMax == beta.mMax)
				return false;
			else
				return true;
		}
    }
}
