/*
 * Supplies the explorer icon for an InSightDevice and is exported through MEF as the icon provider
 * for that device type. A caller sets Subject first, then calls GetIcon, which reads the device's
 * hardware display model. An IS7000Series device gets an image loaded from an absolute URI. Every
 * other case, including no subject or no model, falls back to the resource icon registered for
 * InSightDevice.
 */
using System.Composition;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.InSight.Multicam.Device;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.Designer.InSight.Multicam.IDE.Internal {

    [Export(
    typeof(IIconProvider<InSightDevice>))]
    public class InSightIconProvider : IIconProvider<InSightDevice>, IIconProvider {
        private InSightDevice device;

        public object Subject {
            get => device;
            set {
                InSightDevice newDevice = value as InSightDevice;
                // Null clears the subject, but any non-null value that is not an InSightDevice
                // throws instead of being silently stored as null.
                if (newDevice == null && value != null) {
                    throw new System.InvalidOperationException(
                    btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3574));
                }
                device = newDevice;
            }
        }

        /// <summary>
        /// The explorer may draw the device's state (disconnected, wrong model) over this icon.
        /// </summary>
        public bool IsOverlaySupported => true;

        public ImageSource GetIcon() {
            HardwareModel? displayModel;
            // The field is read once so the null check and the model read use the same device.
            InSightDevice currentDevice = device;
            if (currentDevice != null) {
                displayModel = currentDevice.HardwareDisplayModel;
            }
            else {
                displayModel = null;
            }
            // A null device and a null model both leave displayModel empty, so both take the
            // default icon.
            if (displayModel.HasValue &&
            displayModel.GetValueOrDefault() == HardwareModel.IS7000Series) {
                return GetModelIcon();
            }
            return GetDefaultIcon();
        }

        private static ImageSource GetModelIcon() {
            return CreateImage(
            btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3702));
        }

        private static ImageSource GetDefaultIcon() {
            return (ImageSource)AssemblyResourceLoader.GetIconFor(
            typeof(InSightDevice));
        }

        private static ImageSource CreateImage(string uri) {
            // Each call builds a new BitmapImage, and the URI must be absolute or the Uri
            // constructor throws.
            return new BitmapImage(new System.Uri(uri,System.UriKind.Absolute));
        }
    }
}
