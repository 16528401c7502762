using System.Composition;
using System.Windows.Media;

using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Devices.Rs232.Internal; // the serial device is built from part 418

namespace Cognex.Designer.VisionPro.IDE.Exports.IconProviders
{
    /// <summary>
    /// This export is here to work around Prism's inability to resolve assemblies with the Pack URI format.
    /// Most of our icons are in the Cognex.Designer.Resources.IDE.dll, which adds the 2nd assembly for resolution.
    /// Without this export, the Prism lookup would fail (VS cannot currently handle such complicated assembly paths).
    /// </summary>
    [Export(typeof(IIconProvider<SerialDevice>))]
    internal class SerialDeviceIconProvider : IIconProvider<SerialDevice>
    {
        /// <summary>
        /// Never changes, so the serial device icon is always shown without an overlay.
        /// </summary>
        private readonly bool isOverlaySupported = false;
        private object subject;

        public ImageSource GetIcon()
        {
            // Ignores Subject, so every SerialDevice gets the same icon, looked up by the
            // SerialDevice type.
            return AssemblyResourceLoader.GetIconFor(typeof(SerialDevice));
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
