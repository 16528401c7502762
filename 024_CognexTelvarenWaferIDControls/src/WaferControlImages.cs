/*
 * Hands out Image objects from the en-US resource set built from WaferImages, looked up either by
 * a resource name or by an imageIndexEnum value mapped to a fixed name. The constructor loads the
 * set once, and each GetImage call reloads it only while the cached set is null. Both overloads
 * share that cached field and that lookup.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Cognex.Telvaren.WaferID.Controls
{
    public class WaferControlImages
    {
        private System.Resources.ResourceSet _imageResource;
        /// <summary>
        /// The manager finds its resources through the WaferImages type, so the images must be
        /// compiled in under that type's resources.
        /// </summary>
        private ResourceManager _imageManager = new System.Resources.ResourceManager(typeof(WaferImages));
        public WaferControlImages()
        {
            // With createIfNotExists and tryParents both true, a missing en-US set falls back
            // through parent cultures to the neutral resources.
            _imageResource =  _imageManager.GetResourceSet(new CultureInfo("en-US"), true, true);
        }

        public Image GetImage(string imageName)
        {
            // Retrying here covers a constructor load that left the field null; any exception is
            // swallowed, so the field can still be null afterwards.
            if (_imageResource == null)
            {
                try
                {
                    _imageResource = _imageManager.GetResourceSet(new CultureInfo("en-US"), true, true);
                }
                catch
                {
                }
            }

            // GetObject returns null for a name that isn't present, and casting null to Image
            // gives null rather than throwing.
            return (Image)_imageResource.GetObject(imageName);
        }

        public Image GetImage(imageIndexEnum imageIndex)
        {
            if (_imageResource == null)
            {
                try
                {
                    _imageResource = _imageManager.GetResourceSet(new CultureInfo("en-US"), true, true);
                }
                catch
                {
                }
            }
            string imageName;
            // Each named member maps to a resource name ending in "16"; any other value, such as
            // an integer cast to the enum, gets "Unknown16".
            switch (imageIndex)
            {
                case imageIndexEnum.Blank:
                    imageName = "Blank16";
                    break;
                case imageIndexEnum.BMPfile:
                    imageName = "BMP16";
                    break;
                case imageIndexEnum.Desktop:
                    imageName = "Desktop16";
                    break;
                case imageIndexEnum.Folder:
                    imageName = "FolderClosed16";
                    break;
                case imageIndexEnum.InSightNetwork:
                    imageName = "In_SightNetwork16";
                    break;
                case imageIndexEnum.JobFile:
                    imageName = "JobFile16";
                    break;
                case imageIndexEnum.JPGfile:
                    imageName = "JPG16";
                    break;
                case imageIndexEnum.MyComputer:
                    imageName = "MyComputer16";
                    break;
                case imageIndexEnum.MyDocuments:
                    imageName = "MyDocuments16";
                    break;
                case imageIndexEnum.NetworkShare:
                    imageName = "NetworkFolder16";
                    break;
                case imageIndexEnum.NewNetwork:
                    imageName = "NewNetworkFolder16";
                    break;
                case imageIndexEnum.OpenFolder:
                    imageName = "FolderOpen16";
                    break;
                case imageIndexEnum.PNGfile:
                    imageName = "PNG16";
                    break;
                case imageIndexEnum.USB:
                    imageName = "USB16";
                    break;
                case imageIndexEnum.Wafer:
                    imageName = "Wafer16";
                    break;
                case imageIndexEnum.WaferConnected:
                    imageName = "WaferConnected16";
                    break;
                default:
                    imageName = "Unknown16";
                    break;
            }
            // This is the same lookup as the string overload, so it behaves the same way on a
            // missing name.
            return (Image)_imageResource.GetObject(imageName);
        }
    }
}
