/*
 * Sensor families are numbered 0 to 5 in order, so the default value is DS900, not None.
 */
namespace Cognex.FieldCalibrationApplication.Core
{
	public enum SensorFamily
	{
		DS900,
		DS1000,
		None,
		DS_925x,
		PGV,
		InSight8000,
		/// <summary>
		/// Alias with the same value as DS1000 (1), so the two compare equal and can't be told
		/// apart at runtime.
		/// </summary>
		TriSpector1000_DS1000 = DS1000
	}
}
