/*
 * Provides the TCP client device icon to whatever resolves IIconProvider<TcpClientDevice>;
 * overlays are unsupported because the readonly flag is never set and stays false.
 */
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.VisionPro.Devices.TCPIP;

namespace Cognex.Designer.VisionPro.IDE.Exports.IconProviders
{
    [System.Composition.Export(typeof(IIconProvider<TcpClientDevice>))]
    internal class TcpClientDeviceIconProvider : IIconProvider<TcpClientDevice>
    {
        private readonly bool overlaySupported;
        private object subject;

        public bool IsOverlaySupported => this.overlaySupported;

        public object Subject
        {
            get => this.subject;
            set => this.subject = value;
        }

        /// <summary>
        /// Same icon for every instance, whatever Subject holds.
        /// </summary>
        public ImageSource GetIcon() => 
            AssemblyResourceLoader.GetIconFor(typeof (TcpClientDevice));
    }
}
