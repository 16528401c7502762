/*
 * Wraps one imported image for binding, together with a flag that records whether the image has
 * been added; both values are written through the base class's SetBackingField.
 */
using MivaNix;
using Cognex.VisionProUI.Controls.Internal.ViewModels;

namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel
{
    public class ImportedImage : NotifyObject
    {
        private IImage _image;
        private bool _hasBeenAdded;

        /// <summary>
        /// HasBeenAdded is not set here, so it starts as false, the default for a bool.
        /// </summary>
        public ImportedImage(IImage image)
        {
            Image = image;
        }

        public IImage Image
        {
            get => _image;
            set
            {
                SetBackingField(ref _image, value);
            }
        }
        public bool HasBeenAdded
        {
            get => _hasBeenAdded;
            set
            {
                SetBackingField(ref _hasBeenAdded, value);
            }
        }
    }
}
