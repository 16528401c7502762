namespace Cognex.Designer.EZ.Models
{
	/// <summary>
	/// An ordered set of tools that runs as one.
	/// </summary>
	public interface IToolChain : IToolContainer
	{
		void Run();
	}
}
