namespace Cognex.Designer.EZ.Models
{
	/// <summary>
	/// Holds tools, looked up by id through the collection's indexer.
	/// </summary>
	public interface IToolContainer
	{
		ToolCollection Tools { get; }
	}
}
