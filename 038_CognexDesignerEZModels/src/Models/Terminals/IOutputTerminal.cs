namespace Cognex.Designer.EZ.Models.Terminals
{
	/// <summary>
	/// A terminal that gives a tool's result to the inputs linked to it.
	/// </summary>
	public interface IOutputTerminal : ITerminal
	{
	}
}
