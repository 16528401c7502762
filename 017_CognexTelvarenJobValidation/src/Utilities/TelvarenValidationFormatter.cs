/*
 * Turns a validation value into display text. Null becomes empty, whole-valued floats and doubles
 * print as integers, and fractional ones get three or six decimals. Strings are wrapped in double
 * quotes, and anything else uses ToString.
 */
namespace Cognex.Telvaren.JobValidation.Utilities
{
    public static class TelvarenValidationFormatter
    {
        public static string FormatValue(object obj)
        {
            if (obj == null)
            {
                return string.Empty;
            }
            else if (obj.GetType() == typeof(float))
            {
                float val = System.Convert.ToSingle(obj);
                // The cast drops the fraction, so comparing it with the original shows whether the
                // value is whole: 2.0f prints "2", while 2.5f prints "2.500".
                int truncVal = (int) val;
                if (val != truncVal)
                    return string.Format("{0:f3}", val);
                else
                    return string.Format("{0}", truncVal);
            }
            else if (obj.GetType() == typeof(double))
            {
                double val = System.Convert.ToDouble(obj);
                int truncVal = (int) val;
                if (val != truncVal)
                    return string.Format("{0:f6}", val);
                else
                    return string.Format("{0}", truncVal);
            }
            else if (obj.GetType() == typeof(string))
            {
                return string.Format("\"{0}\"", obj);
            }
            else
            {
                return obj.ToString();
            }
        }
    }
}
