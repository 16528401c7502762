namespace Cognex.Designer.EZ.Models.Terminals
{
	/// <summary>
	/// A connection point of a tool.
	/// </summary>
	public interface ITerminal
	{
		ITool Tool { get; }
	}
}
