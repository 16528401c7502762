/*
 * Wraps one loaded IImage together with a HasBeenAdded flag, both stored through the NotifyObject
 * base's SetBackingField. ImageImporter creates one per image it reads, with the flag left false.
 */
using MivaNix;

using Cognex.VisionProUI.Controls.Internal.ViewModels;

#pragma warning disable SDK001

namespace Cognex.VisionProUI.Controls.Internal.Utils{
    public class ImportedImage : NotifyObject {
        private IImage _image;
        private bool _hasBeenAdded;

        public ImportedImage(IImage image) {
            Image = image;
        }

        public IImage Image {
            get { return _image; }
            set { SetBackingField(ref _image, value); }
        }

        public bool HasBeenAdded {
            get { return _hasBeenAdded; }
            set { SetBackingField(ref _hasBeenAdded, value); }
        }
    }
}
