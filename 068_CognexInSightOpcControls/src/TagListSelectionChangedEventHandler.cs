namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// Event handler signature taking the sender and a TagListSelectionChangedEventArgs argument.
	/// </summary>
	public delegate void TagListSelectionChangedEventHandler(object sender, TagListSelectionChangedEventArgs e);
}
