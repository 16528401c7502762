namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// Event handler signature taking the sender and a SensorsTreeEventArgs argument.
	/// </summary>
	public delegate void SensorsTreeEventHandler(object sender, SensorsTreeEventArgs e);
}
