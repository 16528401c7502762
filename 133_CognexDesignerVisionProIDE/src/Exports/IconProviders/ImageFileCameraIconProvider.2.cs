/*
 * Supplies the IDE icon for image-file cameras, found through its MEF export contract; the icon is
 * looked up by the device type alone, so the Subject a host assigns never changes it.
 */
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;
using ImageFileCamera = Cognex.Designer.VisionPro.Devices.ImageFile.ImageFileCamera;

namespace Cognex.Designer.VisionPro.IDE.Exports.IconProviders
{
    [System.Composition.Export(typeof(IIconProvider<ImageFileCamera>))]
    internal class ImageFileCameraIconProvider : IIconProvider<ImageFileCamera>
    {
        /// <summary>
        /// Never assigned, so IsOverlaySupported always reports false.
        /// </summary>
        private readonly bool overlaySupported;
        private object subject;

        public bool IsOverlaySupported => this.overlaySupported;

        public object Subject
        {
            get => this.subject;
            set => this.subject = value;
        }

        public ImageSource GetIcon() => 
            AssemblyResourceLoader.GetIconFor(typeof (ImageFileCamera));
    }
}
