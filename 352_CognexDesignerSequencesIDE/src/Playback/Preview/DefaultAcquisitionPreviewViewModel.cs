/*
 * View model for the default acquisition preview. Assigning an Acquisition loads the bitmap at its
 * Path through PlaybackHelper and exposes it as Image.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Playback.Preview
{
    internal class DefaultAcquisitionPreviewViewModel : ViewModelBase, IAcquisitionPreviewViewModel
    {
        private BitmapSource _image;
        private Acquisition _model;
        private readonly ImageSource _deviceIcon;

        public ImageSource DeviceIcon
        {
            get { return _deviceIcon; }
        }

        public Acquisition Model
        {
            get { return _model; }
            set
            {
                _model = value;
                // A null model clears the image. Otherwise the bitmap is reloaded from the path on
                // every set, even when the same instance is assigned again.
                Image = _model == null ? null : PlaybackHelper.CreateBitmapSource(_model.Path);
            }
        }

        public BitmapSource Image
        {
            get { return _image; }
            set
            {
                // Notifies only when the bitmap actually differs from the current one.
                if (Equals(value, _image))
                    return;

                _image = value;
                OnPropertyChanged("Image");
            }
        }
    }
}
