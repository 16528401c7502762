/*
 * Converts between an OCRMax character code held as an int and its string form for display, and
 * converts back again. Both directions go through CogOCRMaxChar and pass the configurable
 * unknown-character marker, which starts as "?".
 */
using System;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.OCRMax;

namespace Cognex.VisionPro.OCRMax.Implementation.Internal
{
    public class CogOCRMaxCharAdapter : ICogControlValueAdapter,
        ICogControlValueConverter
    {
        string unknownCharMarker;

        public CogOCRMaxCharAdapter()
        {
            unknownCharMarker = "?";
        }

        public string UnknownCharMarker
        {
            get { return unknownCharMarker; }
            set
            {
                if(value == unknownCharMarker) return;
                unknownCharMarker = value;
            }
        }


			#region CogControlValueConverter members

		public object Convert(object unAdaptedValue)
		{
			// Unboxing fails unless the value is a boxed int, and a null value throws here.
			int charCode = (int)unAdaptedValue;
			return CogOCRMaxChar.GetStringFromCharCode(charCode,unknownCharMarker);
		}

		public object ConvertBack(object adaptedValue)
		{
			string asString = (string)adaptedValue;
			return CogOCRMaxChar.GetCharCodeFromString(asString,unknownCharMarker);	
		}

		/// <summary>
		/// Gives the string side of the conversion, which matches what Convert returns and what
		/// ConvertBack accepts.
		/// </summary>
		public Type AdaptedType
		{
			get
			{
				return typeof(string);
			}
		}

		public Type UnadaptedType
		{
			get
			{
				return typeof(int);
			}
		}
			#endregion
    }
}
