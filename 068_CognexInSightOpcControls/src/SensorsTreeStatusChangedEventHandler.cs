namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// Takes the same SensorStatusChangedEventArgs as SensorStatusChangedEventHandler, but under a
	/// different delegate type.
	/// </summary>
	public delegate void SensorsTreeStatusChangedEventHandler(object sender, SensorStatusChangedEventArgs e);
}
