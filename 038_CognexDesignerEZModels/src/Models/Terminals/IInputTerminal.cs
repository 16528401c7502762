namespace Cognex.Designer.EZ.Models.Terminals
{
	/// <summary>
	/// A terminal that reads from the output terminal set as its Source; null when unlinked.
	/// </summary>
	public interface IInputTerminal : ITerminal
	{
		IOutputTerminal Source { get; set; }
	}
}
