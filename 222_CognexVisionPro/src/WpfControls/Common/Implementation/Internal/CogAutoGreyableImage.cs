/*
 * Image control that turns its picture grey when disabled and restores it when enabled again. A
 * static constructor hooks IsEnabled changes for this type. The handler swaps Source for a
 * greyscale conversion with a 40% opacity mask of the original, and undoes both on re-enable.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using FormsControl = System.Windows.Forms.Control;

namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{

    /// <summary>
    /// CogAutoGreyableImage is WPF analog of CogAutoGreyableImage (Windows Forms).
    /// </summary>
    [ToolboxItem(false)]
    internal class CogAutoGreyableImage : Image
    {
        #region Constructors

        static CogAutoGreyableImage()
        {
            // Overriding the metadata keeps the default of true and runs the handler on every
            // IsEnabled change of instances of this type only.
            IsEnabledProperty.OverrideMetadata(typeof(CogAutoGreyableImage), new FrameworkPropertyMetadata(true, OnAutoGreyScaleImageIsEnabledPropertyChanged));
        }

        #endregion

        #region Private Methods

        private static void OnAutoGreyScaleImageIsEnabledPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            var img = source as CogAutoGreyableImage;
            var isEnabled = Convert.ToBoolean(args.NewValue);

            if (img != null)
            {
                if (!isEnabled)
                {
                    // With no image there is nothing to grey out, so the control stays as it is.
                    if (img.Source == null)
                    {
                        return;
                    }
                    // Reloads the picture from the URI given by Source.ToString(). The original
                    // bitmap also supplies the mask below, because the single-channel Gray32Float
                    // conversion carries no transparency.
                    var bi2 = new BitmapImage(new Uri(img.Source.ToString()));
                    img.Source = new FormatConvertedBitmap(bi2, PixelFormats.Gray32Float, null, 0);
                    img.OpacityMask = new ImageBrush(bi2) { Opacity = 0.4 };
                }
                else
                {
                    // Only a FormatConvertedBitmap, as set by the disable branch, is unwrapped to
                    // its Source; any other source is kept, and the mask is cleared either way.
                    var converted = img.Source as FormatConvertedBitmap;
                    if (converted != null)
                    {
                        img.Source = converted.Source;
                    }
                    img.OpacityMask = null;
                }
            }
        }

        #endregion
    }
}
