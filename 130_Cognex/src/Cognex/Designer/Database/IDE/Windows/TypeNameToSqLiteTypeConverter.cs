/*
 * Maps column type names in both directions of a WPF binding. A string naming BYTE, SHORTSTRING,
 * STRING or TEXT, in any letter case, becomes "TEXT". Any other string passes through unchanged,
 * and null or non-string values yield null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Designer.Database.IDE.Windows
{
    public class TypeNameToSqLiteTypeConverter : IValueConverter
    {
        public Object Convert(object value, Type targetType, Object parameter, CultureInfo culture)
        {
            string columnType;

            switch (value)
            {
                case null:
                    return null;

                case string _:
                    // Upper-casing makes "string" and "String" match the same case label; the
                    // upper-cased copy is used only for matching.
                    columnType = value.ToString().ToUpperInvariant();

                    switch (columnType)
                    {
                        case "BYTE":
                        case "SHORTSTRING":
                        case "STRING":
                        case "TEXT":
                            return "TEXT";

                        default:
                            // Returns the original value, not the upper-cased one, so "integer"
                            // stays "integer".
                            return value;
                    }
            }

            // Reached only by non-null values that are not strings.
            return null;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            string columnType;

            switch (value)
            {
                case null:
                    return null;

                case string _:
                    // Same mapping as Convert, so a converted value survives a round trip
                    // unchanged.
                    columnType = (string) value.ToString().ToUpperInvariant();

                    switch (columnType)
                    {
                        case "BYTE":
                        case "SHORTSTRING":
                        case "STRING":
                        case "TEXT":
                            return "TEXT";

                        default:
                            return value;
                    }
            }

            return null;
        }
    }
}
