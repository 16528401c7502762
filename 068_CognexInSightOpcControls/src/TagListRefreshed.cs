namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// Event handler signature taking the sender and a TagListRefreshedEventArgs argument.
	/// </summary>
	public delegate void TagListRefreshedEventHandler(object sender, TagListRefreshedEventArgs e);
}
