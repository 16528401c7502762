using Cognex.Telvaren;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/// <summary>
	/// A concrete implementation of a min and max for User Interface.
	/// </summary>
	public class TelvarenEditableBounds : ITelvarenEditableBounds
	{
		private readonly double _minimum;
		private readonly double _maximum;

		/// <summary>
		/// Creates an instance with the given bounds.
		/// </summary>
		/// <param name="minimum">The minimum.</param>
		/// <param name="maximum">The maximum.</param>
		public TelvarenEditableBounds( double minimum, double maximum )
		{
			_minimum = minimum;
			_maximum = maximum;
		}


		#region ITelvarenEditableBounds Members

		/// <summary>
		/// Gets the minimum for the UI.
		/// </summary>
		/// <value>The minimum value.</value>
		public double Minimum
		{
			get
			{
				return _minimum;
			}
		}

		/// <summary>
		/// Gets the max value for UI.
		/// </summary>
		/// <value>The maximum value.</value>
		public double Maximum
		{
			get
			{
				return _maximum;
			}
		}

		#endregion
	}
}
