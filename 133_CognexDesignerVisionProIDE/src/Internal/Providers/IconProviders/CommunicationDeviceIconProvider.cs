using Cognex.Designer.Devices;
using Cognex.Designer.IDE.Internal;
using System.Windows.Media;


namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.IconProviders
{

    /// <summary>
    /// Every derived provider returns the same comm-card icon, whatever the device type or Subject.
    /// Overlays are supported here, unlike the category providers.
    /// </summary>
    internal abstract class CommunicationDeviceIconProvider<T> : IIconProvider<T> where T : Device
    {
        private object _subject;

        /// <summary>
        /// Gets a Boolean indicating if icon overlay is supported.
        /// </summary>
        public bool IsOverlaySupported => true;

        /// <summary>
        /// Gets or sets the communication device.
        /// </summary>
        public object Subject { get => _subject; set => _subject = value; }

        /// <summary>
        /// Gets the icon by loading the resource.
        /// </summary>
        /// <returns>ImageSource object containing the resources.</returns>
        public ImageSource GetIcon()
        {
            // GetType() gives the derived class, so the image resolves in that subclass's
            // assembly.
            return AssemblyResourceLoader.GetImage(
                "/ImageResources/Images/16x16.CommCard_v2.png",
                GetType().Assembly.GetName().Name);
        }
    }
}
