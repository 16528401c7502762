using System.Windows.Media;
using Cognex.Designer.Devices;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.IconProviders
{
    /// <summary>
    /// Base class for communication device icon providers in the VisionPro software package.
    /// </summary>
    /// <typeparam name="T">
    /// <see cref="Device" />.
    /// </typeparam>
    internal abstract class CommunicationDeviceIconProvider<T> : IIconProvider<T> where T : Device
    {
        /// <inheritdoc />
        public bool IsOverlaySupported
        {
            // All communication device icons accept overlays, unlike the category providers, which
            // return false.
            get { return true; }
        }

        /// <inheritdoc />
        public object Subject { get; set; }

        /// <inheritdoc />
        public ImageSource GetIcon()
        {
            // The path is resolved against this provider's assembly name, so derived classes
            // defined elsewhere would look in their own assembly for the image.
            return AssemblyResourceLoader.GetImage("/Images/large/Icon_repository.png", GetType().Assembly.GetName().Name);
        }
    }
}
