namespace Cognex.Designer.IDE.Internal
{
	/// <summary>
	/// Interface for providing information about a specific explorer icon category
	/// </summary>
	public interface ICategoryInfoProvider : IIconProvider
	{
		/// <summary>
		/// The location of the category icon
		/// </summary>
		string CategoryImagePath { get; }

		/// <summary>
		/// The name of the category
		/// </summary>
		string CategoryName { get; }

		/// <summary>
		/// The assigned order number
		/// </summary>
		byte OrderNumber { get; }
	}
}
