namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// Handler taking only the sender, so these events carry no argument data.
	/// </summary>
	public delegate void TagListContentsChangedEventHandler(object sender);
}
