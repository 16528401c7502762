using System;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren;

namespace Cognex.Telvaren.JobValidation.Utilities
{
    /// <summary>
    /// ValidationStatusUtilities provides a set of utilities for working with ValidationStatus objects, including
    /// returning sets of ValidationStatus objects
    /// </summary>
    public static class TelvarenValidationStatusUtilities
    {
        /// <summary>
        /// Downgrade is used to combine two ValidationStatus vales in a way that properly tracks which is more severe
        /// The most severe always wins
        /// </summary>
        /// <param name="currentStatus"></param>
        /// <param name="newStatus"></param>
        /// <returns></returns>
        public static TelvarenValidationStatus Downgrade(TelvarenValidationStatus currentStatus, TelvarenValidationStatus newStatus)
        {
            // The severity order kept here is Unknown < Pass < CannotEvaluate < Repaired < Fail,
            // so a later status only replaces the current one when it ranks higher; Unknown never
            // overwrites anything.
            switch (newStatus)
            {
                case TelvarenValidationStatus.Unknown        : return currentStatus;
                // Pass only moves an Unknown result forward; any status already recorded stays, so
                // Pass then Fail ends as Fail.
                case TelvarenValidationStatus.Pass           : return (currentStatus==TelvarenValidationStatus.Unknown) ? TelvarenValidationStatus.Pass : currentStatus;
                // CannotEvaluate does not replace Repaired or Fail, so folding it into an
                // Unknown start records CannotEvaluate.
                case TelvarenValidationStatus.CannotEvaluate : return (currentStatus==TelvarenValidationStatus.Fail || currentStatus==TelvarenValidationStatus.Repaired) ? currentStatus : TelvarenValidationStatus.CannotEvaluate;
                // Repaired leaves Fail as it is but replaces every other status, including
                // Unknown.
                case TelvarenValidationStatus.Repaired       : return (currentStatus == TelvarenValidationStatus.Fail) ? currentStatus : TelvarenValidationStatus.Repaired;
                case TelvarenValidationStatus.Fail           : return TelvarenValidationStatus.Fail;
            }
            // Reached only for values outside the declared enum members; the current status is
            // kept.
            return currentStatus;
        }

    }

    /// <summary>
    /// ValidationFormatter is used to provided uniform formatting for data that might be displayed in the UI
    /// for example, formatting action values for display in all action descriptions (screens, assertions, global and folder descriptions)
    /// </summary>
    public static class TelvarenValidationFormatter
    {
        /// <summary>
        /// FormatValue takes a value of arbitrary type (as object), and formats it if needed. It works on floats, doubles
        /// and strings, which are the types of things that have special formatting needs. It returns type string.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string FormatValue(object obj)
        {
            if (obj == null) return "";

            // floats are formatted with three decimal places (as long as they have a non-zero fractional part)
            if (obj is float)
            {
                // The cast to int truncates toward zero, so 2.5f gives 2 and prints "2.500", while
                // 3.0f prints "3". Values beyond the int range give an unspecified whole part and
                // take the "f3" branch.
                float fValue = Convert.ToSingle(obj);
                int wholePart = (int)fValue;
                return (fValue != wholePart) ? String.Format("{0:f3}", fValue) : String.Format("{0}", wholePart);
            }

            // doubles are formatted with six decimal places (as long as they have a non-zero fractional part)
            if (obj is double)
            {
                double dValue = Convert.ToDouble(obj);
                int wholePart = (int)dValue;
                // Same whole-number test as for floats, with six decimals: 0.25 prints "0.250000",
                // 4.0 prints "4".
                return (dValue != wholePart) ? String.Format("{0:f6}", dValue) : String.Format("{0}", wholePart);
            }

            // strings are formatted in quotes
            if (obj is string)
            {
                return String.Format("\"{0}\"", obj);
            }

            return obj.ToString();
        }

   }
}
