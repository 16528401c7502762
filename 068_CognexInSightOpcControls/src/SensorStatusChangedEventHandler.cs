namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// Event handler signature taking the sender and a SensorStatusChangedEventArgs argument.
	/// </summary>
	public delegate void SensorStatusChangedEventHandler(object sender, SensorStatusChangedEventArgs e);
}
