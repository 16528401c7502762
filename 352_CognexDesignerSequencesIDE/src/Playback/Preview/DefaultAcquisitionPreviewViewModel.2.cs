/*
 * Preview view model that turns an acquisition into a displayable image. Assigning Model loads the
 * bitmap from the model's path, and Image raises a change notification only when the value
 * actually changes.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Playback.Preview
{
    internal class DefaultAcquisitionPreviewViewModel : ViewModelBase, IAcquisitionPreviewViewModel
    {
        private BitmapSource image;
        private Acquisition model;

        private readonly ImageSource deviceIcon;

        public ImageSource DeviceIcon => deviceIcon;

        public Acquisition Model
        {
            get { return model; }
            set
            {
                model = value;
                // A null model, or a path with no file on disk, leaves Image null.
                Image = model == null
                    ? null
                    : PlaybackHelper.CreateBitmapSource(model.Path);
            }
        }

        public BitmapSource Image
        {
            get { return image; }
            set
            {
                if (Equals(value, image))
                    return;

                image = value;
                OnPropertyChanged(nameof(Image));
            }
        }
    }
}
