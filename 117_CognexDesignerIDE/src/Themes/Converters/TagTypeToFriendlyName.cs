/*
 * Converts between a tag data Type and a display name for WPF bindings. Each direction checks the
 * system tag table first, then falls back to the type service or resolver.
 */
namespace Cognex.Designer.IDE.Themes.Converters
{
  using System;
  using System.Globalization;
  using System.Linq;
  using System.Windows.Data;
  using Cognex.Designer.Core.Internal.TypeLoader;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using Cognex.Designer.Core.Tags;

  [ValueConversion(typeof(Type), typeof(string))]
  public class TagTypeToFriendlyName : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var type = value as Type;
      // A null value or any value that is not a Type yields null.
      if (type == null)
      {
        return null;
      }

      var st = SystemTags.SystemTagTypes.FirstOrDefault(x => x.DataType == type);
      // With no match, FirstOrDefault returns the default element, whose DataType is null.
      if (st.DataType == null)
      {
        return TypeService.ResolveTypeName(type, true);
      }

      return st.DisplayName;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null)
      {
        return null;
      }

      string typeString = value.ToString();

      // The match is exact and case-sensitive, and the first entry wins when display names repeat.
      var st = SystemTags.SystemTagTypes.FirstOrDefault(x => x.DisplayName == typeString);
      if (st.DataType == null)
      {
        Type type = SystemTypeResolver.TypeFromName(typeString);
        return type;
      }

      return st.DataType;
    }
  }
}
