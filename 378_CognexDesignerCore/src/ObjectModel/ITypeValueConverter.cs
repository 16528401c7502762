/*
 * Converter contract that checks which types it supports, then converts values to or from them.
 */
using System;

namespace Cognex.Designer.Core.ObjectModel
{
    public interface ITypeValueConverter
    {
        bool CanConvertTo(Type type);
        bool CanConvertFrom(Type type);
        object ConvertFrom(object value, Type sourceType);
        object ConvertTo(object value, Type destinationType);
    }
}
