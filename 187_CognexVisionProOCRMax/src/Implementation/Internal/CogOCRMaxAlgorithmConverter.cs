using System;

namespace Cognex.VisionPro.OCRMax.Implementation.Internal
{
    /// <summary>
    /// Converts a classifier's algorithm setting into a Boolean
    /// (true when the classifier is set to train), and back again.
    /// </summary>
    public class CogOCRMaxAlgorithmConverter : Cognex.VisionPro.Implementation.Internal.ICogControlValueAdapter, Cognex.VisionPro.Implementation.Internal.ICogControlValueConverter
    {

        // This function converts from a raw value to a cooked value.
        public object Convert(object rawValue)
        {
            // The unboxing cast throws InvalidCastException if the raw value is null or not this
            // enum type.
            CogOCRMaxClassifierAlgorithmConstants raw = (CogOCRMaxClassifierAlgorithmConstants)rawValue;

            return (raw == CogOCRMaxClassifierAlgorithmConstants.Train) ? (true) : (false);

        }

        // This function converts from a cooked value back to a raw value.
        public object ConvertBack(object cookedValue)
        {
            bool cooked = (bool) cookedValue;

            // False always maps to Classify, so any other algorithm setting read in is lost after
            // a round trip through the checkbox.
            return cooked ? (CogOCRMaxClassifierAlgorithmConstants.Train) : (CogOCRMaxClassifierAlgorithmConstants.Classify);
        }

        // Declares the type of the cooked value
        public Type AdaptedType
        {
            get { return typeof(bool); }
        }

        // Declares the type of the raw value
        public Type UnadaptedType
        {
            get { return typeof(CogOCRMaxClassifierAlgorithmConstants); }
        }

    }
}
