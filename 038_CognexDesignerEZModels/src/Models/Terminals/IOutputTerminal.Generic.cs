namespace Cognex.Designer.EZ.Models.Terminals
{
	/// <summary>
	/// An output terminal that gives values of type T; callers tell outputs apart by T.
	/// </summary>
	public interface IOutputTerminal<T> : IOutputTerminal
	{
	}
}
