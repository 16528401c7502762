namespace Cognex.Designer.Remote
{
	using System.ComponentModel;
	using Cognex.Designer.Remote.View;
	
	/// <summary>
	/// Represents an image residing on a remote server.
	/// </summary>
	[TypeConverter(typeof(RemoteImageRefConverter))]
	public interface IRemoteImage
	{
		/// <summary>
		/// Gets the mime type of the image data
		/// </summary>
		string ContentType { get; }

		/// <summary>
		/// Gets the uri to the image.
		/// </summary>
		string Url { get; }
	}
}
