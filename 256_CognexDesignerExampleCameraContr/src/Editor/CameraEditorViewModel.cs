/*
 * Wraps a SampleCamera for WPF data binding, exposing each camera value as a property with a fixed
 * fallback when no camera is attached: 0, an empty string, "?" or a blank 300x200 image. Exposure
 * and TriggerModelSelected also write back to the camera. Once SubscribeToEvents is called, camera
 * change notifications are relayed as notifications for the matching view-model properties, and a
 * NumberReady change also refreshes LastImage. Each read of LastImage converts the camera's
 * "Image" output pin through a GDI+ bitmap into a new WPF BitmapImage.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Validation;
using Cognex.Designer.Devices;
using Cognex.Designer.Imaging;
using Cognex.Designer.UI.Utils;
using Cognex.VisionPro;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace Cognex.Designer.ExampleCamera.Controls.Editor
{
    public class CameraEditorViewModel : ViewModelBase
    {
        #region Lifecycle
        public CameraEditorViewModel()
        {
            // With no model, every getter returns its fallback value, so an instance built here
            // can sit as a placeholder DataContext.
            Model = null;
           
        }

        public CameraEditorViewModel(SampleCamera model)
        {
            Model = model;
        }
        #endregion

        #region Properties
        public double Exposure
        {
            get
            {
                if (!HasModel)
                    return 0;

                return Model.Exposure;
            }
            set
            {
                if(HasModel)
                    Model.Exposure = value;
                // Raised even without a model, so a bound control rereads the getter and snaps
                // back to 0.
                OnPropertyChanged(nameof(Exposure));
            }
        }

        public string Name
        {
            get
            {
                if (!HasModel)
                    return "";

                return Model.Name;
            }

        }

        public bool HasModel
        {
            get
            {
                return Model != null;
            }
        }

        public SampleCamera Model { get; private set; }
        

        public ImageSource LastImage
        {
            get
            {
                if (HasModel)
                {
                    // The cast reaches the output pins; if the "Image" pin value is null or not an
                    // ICogImage, the blank image below is returned instead.
                    ICogImage image = ((ImageDeviceCore)Model).OutputPins["Image"].Value as ICogImage;
                    if (image != null)
                    {
                        // The bitmap can be disposed on leaving this block because
                        // BitmapToImageSource fully decodes it before returning.
                        using (Bitmap bitmap = image.ToBitmap())
                        {
                            return BitmapToImageSource(bitmap);
                        }
                    }
                   
                } 
                
                // A new blank bitmap is created and converted on every read without a usable
                // image.
                using (Bitmap blank = new Bitmap(300, 200))
                {
                    return BitmapToImageSource(blank);
                }

            }
        }

        public int NumberReady
        {
            get
            {
                if (!HasModel)
                    return 0;

                return Model.NumberReady;
            }
        }
        
        public string Serial
        {
            get
            {
                if (!HasModel)
                    return "?";

                return Model.Serial;
            }
        }

        public Int32 TriggerModelSelected
        {
            get {
                if (!HasModel)
                    return 0;

                return (Int32)Model.TriggerModel; 
            }
            set
            {
                // Negative indexes such as -1 are ignored, and writing the current value returns
                // early, so neither case raises a notification.
                if ( HasModel && value >= 0)
                {
                    if ((Int32)Model.TriggerModel == value)
                        return;

                    Model.TriggerModel = (TriggerOption)value;
                    OnPropertyChanged(nameof(TriggerModelSelected));
                }
            }
        }


        /// <summary>
        /// Enum.GetNames orders names by value, so list position N maps to TriggerOption value N
        /// only while the enum values run 0, 1, 2 in sequence.
        /// </summary>
        public List<String> TriggerOptions
        {
            get
            {
                return Enum.GetNames(typeof(TriggerOption)).ToList();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Guards SubscribeToEvents so that repeated calls attach the handler only once.
        /// </summary>
        bool _isSubscribed = false;
        public void SubscribeToEvents()
        {
            if (!_isSubscribed)
            {
                // Model must be set here; on a view model built without a camera this line throws.
                Model.PropertyChanged += Model_PropertyChanged;
                _isSubscribed = true;
            }
        }

        /// <summary>
        /// Detaches the relay so a replaced camera no longer raises notifications into this view
        /// model.
        /// </summary>
        public void UnsubscribeFromEvents()
        {
            Model.PropertyChanged -= Model_PropertyChanged;
        }

       
        private BitmapImage BitmapToImageSource(Bitmap bitmap)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                // Save the bitmap to the memory stream as BMP
                bitmap.Save(memory, ImageFormat.Bmp);

                // Prepare memory stream
                memory.Position = 0;

                // Create a new BitmapImage
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memory;
                // OnLoad makes EndInit decode the whole stream at once; without it the image would
                // later read from the stream that the using block has already disposed.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();

                return bitmapImage;
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Works because the camera raises the same property names that the view model exposes,
            // except TriggerModel, which is renamed below.
            switch (e.PropertyName)
            {
                case nameof(Exposure):
                case nameof(Name):
                case nameof(Serial):
                    OnPropertyChanged(e.PropertyName);
                    break;
                case nameof(SampleCamera.TriggerModel):
                    OnPropertyChanged(nameof(TriggerModelSelected));
                    break;
                // A change in NumberReady also triggers a LastImage notification, so bound views
                // read and convert the camera's current image again.
                case nameof(NumberReady):
                    OnPropertyChanged(e.PropertyName);
                    OnPropertyChanged(nameof(LastImage));
                    break;

            }
        }
        #endregion

    }
}
