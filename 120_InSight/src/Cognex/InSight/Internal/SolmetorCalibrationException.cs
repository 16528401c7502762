using System;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// An exception thrown by the Calibrate Grid tool when you attempt to use it to map image points to world coordinates without having done any calibration.
	/// </summary>
	public class SolmetorCalibrationException : Exception
	{
		/// <summary>
		/// The default message is the generic calibration-failed string.
		/// </summary>
		public SolmetorCalibrationException ()
			: this(Strings.CalibrateGrid_CalibrationFailed)
		{
		}

		public SolmetorCalibrationException (string message)
            : base(message)
		{
		}
		
		public SolmetorCalibrationException (string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
