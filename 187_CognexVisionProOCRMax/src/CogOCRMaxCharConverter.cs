using Cognex.VisionPro.OCRMax;
using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.OCRMax
{
    public class  CogOCRMaxCharConverter : ICogControlValueConverter
    {
        /// <summary>
        /// Passed to both conversions, so codes and text round-trip only while the marker is
        /// unchanged.
        /// </summary>
        string unknownCharMarker;
        
		  public CogOCRMaxCharConverter()
        {
            // Default unknown character marker string.
            unknownCharMarker = "?";
        }//constructor

        /// <summary>
        /// Null is stored as given; the setter does no checks.
        /// </summary>
        public string  UnknownCharMarker
        {
            set
            {
                // Copy the string if different.
                if (value != unknownCharMarker)
                    unknownCharMarker = value;
            }
            get
            {
                return unknownCharMarker;
            }
        }//UnknownCharMarker setter and getter

        public object Convert(object rawValue)
        {
            string stringRawValue = (string )rawValue;
            // Parse throws on null, empty or non-numeric text, so the raw value must be a decimal
            // integer string.
            int intRawValue = Int32.Parse(stringRawValue);

            // Convert Char Code to String.
            string stringCookedValue = CogOCRMaxChar.GetStringFromCharCode(intRawValue, unknownCharMarker);

            return stringCookedValue;
           
        }//Convert

        public object ConvertBack(object cookedValue)
        {
            string stringCookedValue = (string )cookedValue;

            // Convert String to Char Code.
            int intRawValue = CogOCRMaxChar.GetCharCodeFromString(stringCookedValue, unknownCharMarker);

            // Returns a boxed int even though Convert accepts only a string, so feeding this
            // result back into Convert throws InvalidCastException.
            return intRawValue;

        }//ConvertBack

    }//CogOCRMaxCharConverter
}
