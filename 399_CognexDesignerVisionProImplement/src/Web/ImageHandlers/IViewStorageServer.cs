/*
 * Declares view storage operations: map a source and image to a view URL, look up or release views
 * by URL, and stream image or SVG content.
 */
using Cognex.Designer.VisionPro.Implementation.Web.DataContracts;
using System.IO;
using System.Threading.Tasks;
using System.Windows;

namespace Cognex.Designer.VisionPro.Implementation.Web.ImageHandlers
{
  interface IViewStorageServer
  {
    /// <summary>
    /// Returns the remote view record type, not the local data contract ViewRecord.
    /// </summary>
    Cognex.Designer.Remote.View.ViewRecord GetViewRecord(string viewUrl);
    string GetViewUrl(string source, object image);
    void ReleaseView(string viewUrl);
    Task WriteImageToStreamAsync(string imageUrl, Stream steam, System.Threading.CancellationToken token, int expectedWidth, int expectedHeight, Int32Rect crop);
    Task WriteSvgToStreamAsync(string svgUrl, Stream steam, System.Threading.CancellationToken token, double scale, int rotation, bool styleOnly, bool excludeStyle);
  }
}
