/*
 * Gives the IDE the icon for VisionPro database cameras; the alias picks the Controls
 * VisionProCamera type, and both the export contract and the icon lookup use that exact type.
 */
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;
using VisionProCamera = Cognex.Designer.VisionPro.VisionProDatabase.Controls.VisionProCamera;

namespace Cognex.Designer.VisionPro.IDE.Exports.IconProviders
{
    [System.Composition.Export(typeof(IIconProvider<VisionProCamera>))]
    internal class VisionProCameraIconProvider : IIconProvider<VisionProCamera>
    {
        private readonly bool overlaySupported;
        private object subject;

        public bool IsOverlaySupported => this.overlaySupported;

        /// <summary>
        /// Accepts any value, null included; the icon ignores it.
        /// </summary>
        public object Subject
        {
            get => this.subject;
            set => this.subject = value;
        }

        public ImageSource GetIcon() => 
            AssemblyResourceLoader.GetIconFor(typeof (VisionProCamera));
    }
}
