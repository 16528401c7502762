using System;

namespace Cognex.Designer.Core.ObjectModel
{
    /// <summary>
    /// <see cref="ConvertEx.ChangeType"/> as an extension of the value to convert.
    /// </summary>
    public static class ConvertExtensions
    {
        public static object ChangeType(this object value, Type destinationType, IFormatProvider provider = null, bool createValueForNullValueTypes = false)
        {
            return ConvertEx.ChangeType(value, destinationType, provider, createValueForNullValueTypes);
        }
    }
}
