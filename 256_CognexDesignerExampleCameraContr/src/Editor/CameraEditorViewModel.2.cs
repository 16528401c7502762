/*
 * Presents a SampleCamera to a WPF editor as bindable properties, and returns fixed defaults when
 * no camera is attached. Getters read straight from the model, and setters write to it and raise
 * change notifications. After SubscribeToEvents, the model's property changes are passed on as
 * view-model notifications. A NumberReady change also refreshes LastImage, which turns the
 * camera's "Image" output pin into a WPF image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Devices;
using Cognex.Designer.Imaging;
using Cognex.Designer.Sequences;
using Cognex.VisionPro;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.ExampleCamera;

namespace Cognex.Designer.ExampleCamera.Controls.Editor
{
    public class CameraEditorViewModel : ViewModelBase
    {
        private bool _isSubscribed;

        public CameraEditorViewModel()
        {
            Model = null;
        }

        public CameraEditorViewModel(SampleCamera model)
        {
            Model = model;
        }

        public double Exposure
        {
            get
            {
                return HasModel ? Model.Exposure : 0.0;
            }
            set
            {
                if (HasModel) Model.Exposure = value;
                // Raised even without a model, so the view re-reads and shows 0.0.
                OnPropertyChanged(nameof(Exposure));
            }
        }

        public string Name
        {
            get
            {
                return HasModel ? Model.Name : "";
            }
        }

        public bool HasModel
        {
            get { return Model != null; }
        }

        public SampleCamera Model { get; private set; }

        public ImageSource LastImage
        {
            get
            {
                if (HasModel)
                {
                    // The "as" cast gives null when the pin value is not an ICogImage, which leads
                    // to the blank image below.
                    var image = Model.OutputPins["Image"].Value as ICogImage;
                    if (image != null)
                    {
                        using (var bitmap = image.ToBitmap())
                        {
                            return BitmapToImageSource(bitmap);
                        }
                    }
                }

                using (var blank = new Bitmap(300, 200))
                {
                    return BitmapToImageSource(blank);
                }
            }
        }

        public int NumberReady
        {
            get { return HasModel ? Model.NumberReady : 0; }
        }

        public string Serial
        {
            get { return HasModel ? Model.Serial : "?"; }
        }

        public int TriggerModelSelected
        {
            get { return HasModel ? (int)Model.TriggerModel : 0; }
            set
            {
                // Negative values, such as -1 from a selector with nothing chosen, are ignored.
                if (!HasModel || value < 0) return;
                // An unchanged value returns early, so nothing is written and no notification is
                // raised.
                if (value == (int)Model.TriggerModel) return;
                Model.TriggerModel = (TriggerOption)value;
                OnPropertyChanged(nameof(TriggerModelSelected));
            }
        }

        /// <summary>
        /// TriggerModelSelected casts a list position straight to TriggerOption, so positions here
        /// match enum values only when those run 0, 1, 2 in order.
        /// </summary>
        public List<string> TriggerOptions => Enum.GetNames(typeof(TriggerOption)).ToList();

        public void SubscribeToEvents()
        {
            // Without this guard, a second call would attach the handler twice and raise each
            // notification twice.
            if (_isSubscribed) return;
            Model.PropertyChanged += Model_PropertyChanged;
            _isSubscribed = true;
        }

        public void UnsubscribeFromEvents()
        {
            // Both methods use Model directly, so they need a camera to be attached.
            Model.PropertyChanged -= Model_PropertyChanged;
            _isSubscribed = false;
        }

        private BitmapImage BitmapToImageSource(Bitmap bitmap)
        {
            using (var memory = new MemoryStream())
            {
                bitmap.Save(memory, System.Drawing.Imaging.ImageFormat.Bmp);
                memory.Position = 0;
                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memory;
                // OnLoad reads the whole stream during EndInit, so the image stays valid after the
                // using block disposes the stream.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();

                return bitmapImage;
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Exposure":
                case "Name":
                case "Serial":
                    // These model names match view-model property names and are passed on
                    // unchanged.
                    OnPropertyChanged(e.PropertyName);
                    break;
                case "TriggerModel":
                    OnPropertyChanged("TriggerModelSelected");
                    break;
                case "NumberReady":
                    OnPropertyChanged(e.PropertyName);
                    // A change in the ready count means a new image may be on the pin, so
                    // LastImage is refreshed too.
                    OnPropertyChanged("LastImage");
                    break;
                default:
                    break;
            }
        }
    }
}
