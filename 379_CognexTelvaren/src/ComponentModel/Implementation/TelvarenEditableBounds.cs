namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/**
	 * @brief Describes fixed minimum and maximum limits.
	 */
	public class TelvarenEditableBounds : ITelvarenEditableBounds
	{
		/**
		 * @brief Defines fixed bounds.
		 * 
		 * @param minimum
		 * The value of the lower bound.
		 * 
		 * @param maximum
		 * The value of the upper bound.
		 */
		public TelvarenEditableBounds( double minimum, double maximum )
		{
			_minimum = minimum;
			_maximum = maximum;
		}

		/**
		 * @brief Gets the smallest acceptable value.
		 * 
		 * @returns The value.
		 */
		public double Minimum
		{
			get { return _minimum; }
		}

		/**
		 * @brief Gets the largest acceptable value.
		 * 
		 * @returns The value.
		 */
		public double Maximum
		{
			get { return _maximum; }
		}

		private readonly double _minimum;
		private readonly double _maximum;
	}
}
