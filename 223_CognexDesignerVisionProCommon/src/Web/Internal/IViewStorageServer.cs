using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Cognex.Designer.Remote.View;

namespace Cognex.Designer.VisionPro.Common.Web.Internal
{
	/// <summary>
	/// Maps toolblock images to view addresses, then serves each stored view by address as a raster
	/// image or as SVG until it is released.
	/// </summary>
	public interface IViewStorageServer
	{
		/// <summary>
		/// Returns url to access image record
		/// </summary>
		/// <param name="source">Name of toolblock</param>
		/// <param name="image">cognex image object</param>
		string GetViewUrl(string source, object image);
		/// <summary>
		/// Releases view to not waste memory
		/// </summary>
		void ReleaseView(string viewUrl);

		/// <summary>
		/// Returns view record for specific url
		/// </summary>
		/// <param name="viewUrl">Url to access view</param>
		ViewRecord GetViewRecord(string viewUrl);

		/// <summary>
		/// Writes image of the view into stream
		/// </summary>
		/// <param name="imageUrl">Url of the image</param>
		/// <param name="steam">Stream to store image data</param>
		/// <param name="token">Cancellation token to stop long running job</param>
		/// <param name="expectedWidth">Expected width</param>
		/// <param name="expectedHeight">Expected height</param>
		/// <param name="crop">Crop rectangle of the image</param>
		Task WriteImageToStreamAsync(string imageUrl, Stream steam, CancellationToken token, int expectedWidth, int expectedHeight, Int32Rect crop);
		/// <summary>
		/// Writes svg image of the view into stream
		/// </summary>
		/// <param name="svgUrl">Url of the svg image</param>
		/// <param name="steam">Stream to store image data</param>
		/// <param name="token">Cancellation token to stop long running job</param>
		/// <param name="scale">Resulting scaling</param>
		/// <param name="rotation">Rotation</param>
		/// <param name="styleOnly">True if only styles are used</param>
		/// <param name="excludeStyle">True if style-related information should be filtered out</param>
		Task WriteSvgToStreamAsync(string svgUrl, Stream steam, CancellationToken token, double scale, int rotation, bool styleOnly, bool excludeStyle);
	}
}
