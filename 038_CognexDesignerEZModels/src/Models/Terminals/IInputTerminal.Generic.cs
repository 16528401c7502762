namespace Cognex.Designer.EZ.Models.Terminals
{
	/// <summary>
	/// An input terminal that reads values of type T.
	/// </summary>
	public interface IInputTerminal<T> : IInputTerminal
	{
	}
}
