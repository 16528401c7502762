using System;

namespace Cognex.VisionPro
{ // Public-documented ##UserDoc
	/// <summary>
	/// <para>
	/// This class represents the underlying data structure used by the
	/// comprehensive Statistics tool set.</para>
	/// <para>
	/// It contains several basic statistics (counts, minimum, maximum, mean,
	/// standard deviation) as well as data structures to support
	/// computational flow and the adjustment of output values based on
	/// confidence.</para>
	/// </summary>
	[Serializable]
	public class CogStatisticsSimple : Implementation.CogSerializableObjectBase
	{ // Public-Documented ##UserDoc
		// Instances are supposed to be immutable after construction.
		private int mCount;
		private double mMin;
		private double mMax;
		private double mSum;
		// Needed to be able to compute our own mean based on the whatever counting conventions&types
		// we want to count with.
		private double mSumSq;

		/// <summary>
		/// Initializes the properties of the instance.
		/// </summary>
		/// <param name="valueCount">The count (how many values were summed.)
		/// (must be > 0 to be useful)</param>
		/// <param name="valueMin">The minimum value</param>
		/// <param name="valueMax">The maximum value.
		/// (must be > valid Min)</param>
		/// <param name="valueSum">The sum of all values</param>
		/// <param name="valueSumSq">The sum of the squares of the values
		/// (must be >= 0)
		/// </param>
		/// <seealso cref="Count"/>
		/// <seealso cref="Min"/>
		/// <seealso cref="Max"/>
		/// <seealso cref="Sum"/>
		/// <seealso cref="SumSq"/>
		public CogStatisticsSimple(
			int valueCount,
			double valueMin, double valueMax,
			double valueSum, double valueSumSq
			)
		{
			// Count must be at least 1, so Mean and RMS never divide by zero.
			if (valueCount < 1)
			{
				throw new ArgumentOutOfRangeException("valueCount");
			}
			if (valueMin > valueMax)
			{
				throw new ArgumentOutOfRangeException("valueMin, valueMax");
			}
			// Sum and SumSq are not checked against each other, so an inconsistent pair can only
			// give a negative variance, which Variance then clamps to 0.
			if (valueSumSq < 0.0)
			{
				throw new ArgumentOutOfRangeException("valueSumSq");
			}

			mCount = valueCount;
			mMin = valueMin;
			mMax = valueMax;
			mSum = valueSum;
			mSumSq = valueSumSq;
		}

		/// <summary>
		/// Produces an independent duplicate of the provided instance.
		/// </summary>
		/// <param name="other">The instance to copy from.</param>
		/// <remarks>
		/// Having the copy be independent primarily means that
		/// the returned object can be freely disposed
		/// without affecting the original and still
		/// receive correct behavior.
		/// </remarks>
		public CogStatisticsSimple(CogStatisticsSimple other)
		{ // Public-Documented ##UserDoc
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}

			mCount = other.mCount;
			mMin = other.mMin;
			mMax = other.mMax;
			mSum = other.mSum;
			mSumSq = other.mSumSq;
		}

		// required for serialization when inherited from ISerializable.
		// This implements default behavior.  If you want to store other
		// things, define your own SerializationInfo constructor.
		/// <summary>
		/// This constructor is used for de-serializing instances
		/// previously serialized.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/>
		/// to deserialize from.
		/// The content of the current serializable
		/// object is stored into it, but it is usually
		/// created as the result of a call to get_GetObjectData,
		/// as part of serializing the enclolsing object in which
		/// the current object is embedded.</param>
		/// <param name="context"></param>
		/// <remarks>
		/// This is a constructor intended only for use by the
		/// deserialization process. Application usage should
		/// treat it as if it were non-public.
		/// </remarks>
		protected CogStatisticsSimple(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context
			)
			: base(info, context)
		{
		}

		/// <summary>
		/// Produces a simple count of the quantity of measured values
		/// which contributed to this instance.
		/// </summary>
		public int Count
		{ // Public-Documented ##UserDoc
			get
			{
				return mCount;
			}
		}

		/// <summary>
		/// The minimum value of all measured values.
		/// </summary>
		public double Min
		{ // Public-Documented ##UserDoc
			get
			{
				return mMin;
			}
		}

		/// <summary>
		/// The maximum value of all measured values.
		/// </summary>
		public double Max
		{ // Public-Documented ##UserDoc
			get
			{
				return mMax;
			}
		}

		/// <summary>
		/// The sum of all measured values.
		/// </summary>
		public double Sum
		{ // Public-Documented ##UserDoc
			get
			{
				return mSum;
			}
		}

		public double SumSq
		{ // Public-Documented ##UserDoc
			get
			{
				return mSumSq;
			}
		}

		public double Mean
		{ // Public-Documented ##UserDoc
			get
			{
				return mSum / mCount;
			}
		}

		/// <summary>
		/// The RMS (root mean square) value of all measured values.
		/// </summary>
		public double RMS
		{ // Public-Documented ##UserDoc
			get
			{
				return Math.Sqrt(SumSq / Count);
			}
		}

		/// <summary>
		/// The sample variance of all measured values; zero when fewer
		/// than two values were measured.
		/// </summary>
		public double Variance
		{ // Public-Documented ##UserDoc
			get
			{
				// Gives (SumSq - Sum²/n)/(n-1). Example: values 1,2,3 give Sum 6, SumSq 14, Mean
				// 2, so (14 - 12)/2 = 1.
				double dVariance = (mCount > 1) ? (mSumSq - mSum * Mean) / (mCount - 1) : 0;

				// Sometimes this happens, due to floating point error. The
				// reality, due to rounding, is that the average (total) consistency pass
				// should be considered perfect.
				if (!(dVariance > 0))
				{
					return 0;
				}
				else
				{
					return dVariance;
				}
			}
		}

		/// <summary>
		/// The standard deviation of all measured values, which is the
		/// square root of <see cref="Variance"/>.
		/// </summary>
		public double StdDev
		{ // Public-Documented ##UserDoc
			get
			{
				return Math.Sqrt(Variance);
			}
		}
	}
}
