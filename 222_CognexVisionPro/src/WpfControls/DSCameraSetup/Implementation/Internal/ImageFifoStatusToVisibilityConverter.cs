namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Shell;

    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    /// <summary>
    /// Conversion between <see cref="ImageFifoStatus"/> and its designated <see cref="Visibility"/> value.
    /// </summary>
    [ValueConversion(typeof(ImageFifoStatus), typeof(Visibility))]
    public class ImageFifoStatusToVisibilityConverter : StrongTypedConverterBase<ImageFifoStatus, Visibility>
    {
        /// <summary>
        /// Creates an instance of the <see cref="ImageFifoStatusToVisibilityConverter"/> class.
        /// </summary>        
        public ImageFifoStatusToVisibilityConverter()
        {
            // Lists start empty so XAML can add items to them without creating the list.
            this.VisibleValues = new List<string>();
            this.CollapsedValues = new List<string>();
            this.HiddenValues = new List<string>();
        }

        /// <summary>
        /// List of values corresponding to Visibility.Visible
        /// </summary>
        public List<string> VisibleValues { get; set; }
        /// <summary>
        /// List of values corresponding to Visibility.Collapsed
        /// </summary>
        public List<string> CollapsedValues { get; set; }
        /// <summary>
        /// List of values corresponding to Visibility.Hidden
        /// </summary>
        public List<string> HiddenValues { get; set; }

        /// <summary>
        /// Convert the status value to one of the specified visibility value
        /// </summary>
        protected override Visibility ConvertValue(ImageFifoStatus value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Checked in the order hidden, collapsed, visible; a status listed in several lists
            // takes the first match.
            if (this.HiddenValues.Contains(value.ToString()))
            {
                return Visibility.Hidden;
            }

            if (this.CollapsedValues.Contains(value.ToString()))
            {
                return Visibility.Collapsed;
            }

            // Unlike the other visibility converters here, an unlisted status is also Visible, so
            // this test does not change the result.
            if (this.VisibleValues.Contains(value.ToString()))
            {
                return Visibility.Visible;
            }
            else
                return Visibility.Visible;
        }

        /// <summary>
        /// This method is unsupported
        /// </summary>
        protected override ImageFifoStatus ConvertValueBack(Visibility value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Backward conversion is not supported");
        }
    }
}
