/*
 * Code-behind for the default acquisition preview template, plus a view model that turns an
 * Acquisition's file path into a bitmap for binding. Setting Model replaces Image, which raises
 * PropertyChanged only when the bitmap changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cognex.Filmstrip.Helpers;
using Cognex.Filmstrip.Properties;

namespace Cognex.Filmstrip.Preview
{
    partial class DefaultAcquisitionPreviewTemplate
    {
        public DefaultAcquisitionPreviewTemplate()
        {
            InitializeComponent();
        }
    }

    class DefaultAcquisitionPreviewViewModel : IAcquisitionPreviewViewModel, INotifyPropertyChanged
    {
        private BitmapSource _image;
        private Acquisition _model;

        public ImageSource DeviceIcon { get; }

        public Acquisition Model
        {
            get => _model;
            set
            {
                _model = value;
                // There is no equality check, so assigning the same model again reloads the bitmap
                // from its path. A null model clears the image.
                Image = _model == null ? null : BitmapHelper.CreateBitmapSource(_model.Path);
            }
        }

        public BitmapSource Image
        {
            get => _image;
            set
            {
                // The static Equals handles nulls, so clearing an already empty image raises
                // nothing.
                if (Equals(value, _image))
                {
                    return;
                }

                _image = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
