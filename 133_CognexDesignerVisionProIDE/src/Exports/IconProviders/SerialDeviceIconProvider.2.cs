/*
 * Exported under the serial-device icon contract, this provider hands back the icon resolved from
 * the SerialDevice type.
 */
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.VisionPro.Devices.Rs232;

namespace Cognex.Designer.VisionPro.IDE.Exports.IconProviders
{
    [System.Composition.Export(typeof(IIconProvider<SerialDevice>))]
    internal class SerialDeviceIconProvider : IIconProvider<SerialDevice>
    {
        private readonly bool overlaySupported;
        /// <summary>
        /// Kept only for the host to read back; GetIcon does not consult it.
        /// </summary>
        private object subject;

        public bool IsOverlaySupported => this.overlaySupported;

        public object Subject
        {
            get => this.subject;
            set => this.subject = value;
        }

        public ImageSource GetIcon() => 
            AssemblyResourceLoader.GetIconFor(typeof (SerialDevice));
    }
}
