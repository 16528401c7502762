using System.Composition;
using System.Windows.Media;

using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Devices.TCPIP;

namespace Cognex.Designer.VisionPro.IDE.Exports.IconProviders
{
    /// <summary>
    /// This export is here to work around Prism's inability to resolve assemblies with the Pack URI format.
    /// Most of our icons are in the Cognex.Designer.Resources.IDE.dll, which adds the 2nd assembly for resolution.
    /// Without this export, the Prism lookup would fail (VS cannot currently handle such complicated assembly paths).
    /// </summary>
    [Export(typeof(IIconProvider<TcpClientDevice>))]
    internal class TcpClientDeviceIconProvider : IIconProvider<TcpClientDevice>
    {
        /// <summary>
        /// Never changes, so the TCP client icon is always shown without an overlay.
        /// </summary>
        private readonly bool isOverlaySupported = false;
        private object subject;

        public ImageSource GetIcon()
        {
            // Ignores Subject, so every TcpClientDevice gets the same icon, looked up by the
            // TcpClientDevice type.
            return (ImageSource)AssemblyResourceLoader.GetIconFor(typeof(TcpClientDevice));
        }

        public bool IsOverlaySupported
        {
            get { return this.isOverlaySupported; }
        }

        /// <summary>
        /// Stored only, because GetIcon never reads it.
        /// </summary>
        public object Subject
        {
            get { return this.subject; }
            set { this.subject = value; }
        }
    }
}
