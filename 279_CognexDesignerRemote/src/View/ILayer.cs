namespace Cognex.Designer.Remote.View
{
	/// <summary>
	/// Represents a layer capable of being controlled remotely
	/// </summary>
	public interface ILayer
	{
		/// <summary>
		/// Gets or sets a value indicating the url for a remote layer connection
		/// </summary>
		string Url { get; set; }
	}
}
