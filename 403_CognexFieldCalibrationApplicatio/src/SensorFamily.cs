namespace Cognex.FieldCalibrationApplication.Core
{
	public enum SensorFamily
	{
		DS900,
		DS1000,
		/// <summary>
		/// None is declared last, so the default value is DS900, not None.
		/// </summary>
		None
	}
}
