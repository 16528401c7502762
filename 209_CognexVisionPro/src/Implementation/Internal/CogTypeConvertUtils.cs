using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace Cognex.VisionPro.Implementation.Internal
{
/// <summary>
/// This class provides additional functionality on top of what
/// System.ComponentModel.TypeDescriptor provides.  This class
/// attempts to leverage the existing TypeDescriptor code before writing a lot
/// of manual conversion by hand.
/// </summary>
public class CogTypeConvertUtils
  {
  /// <summary>
  /// Given source and destination primitive types, returns true if a value of
  /// the source type can be widened to the destination type.
  /// </summary>
  /// <param name="srcType">Source Type</param>
  /// <param name="destType">Destination Type</param>
  /// <returns>true if both types are primitive and the conversion is allowed.</returns>
  static public bool CanConvertPrimitive(Type srcType, Type destType)
  {

    // Non-primitive types such as decimal and string always give false here, even when a
    // conversion exists.
    if (srcType.IsPrimitive && destType.IsPrimitive)
    {
      TypeCode srcCode = Type.GetTypeCode(srcType);
      TypeCode destCode = Type.GetTypeCode(destType);
      
      // An identical type code returns true, including Boolean to Boolean, which no branch below
      // allows otherwise.
      if (srcCode == destCode)
        return true;

      switch (srcCode)
      {
        // Char widens only to integral types of 16 bits or more; Int16, Single and Double are
        // excluded.
        case TypeCode.Char:
          switch (destCode)
          {
            case TypeCode.UInt16:
            case TypeCode.UInt32:
            case TypeCode.Int32:
            case TypeCode.UInt64:
            case TypeCode.Int64:
              return true;
            default:
              return false;
          }

        // Byte may widen to Char, but not to SByte.
        case TypeCode.Byte:
          switch (destCode)
          {
            case TypeCode.Char:
            case TypeCode.UInt16:
            case TypeCode.Int16:
            case TypeCode.UInt32:
            case TypeCode.Int32:
            case TypeCode.UInt64:
            case TypeCode.Int64:
            case TypeCode.Single:
            case TypeCode.Double:
              return true;
            default:
              return false;
          }

        // Signed sources never widen to unsigned types; for example, SByte to UInt16 is false.
        case TypeCode.SByte:
          switch (destCode)
          {
            case TypeCode.Int16:
            case TypeCode.Int32:
            case TypeCode.Int64:
            case TypeCode.Single:
            case TypeCode.Double:
              return true;
            default:
              return false;
          }

        case TypeCode.UInt16:
          switch (destCode)
          {
            case TypeCode.UInt32:
            case TypeCode.Int32:
            case TypeCode.UInt64:
            case TypeCode.Int64:
            case TypeCode.Single:
            case TypeCode.Double:
              return true;
            default:
              return false;
          }

        case TypeCode.Int16:
          switch (destCode)
          {
            case TypeCode.Int32:
            case TypeCode.Int64:
            case TypeCode.Single:
            case TypeCode.Double:
              return true;
            default:
              return false;
          }

        case TypeCode.UInt32:
          switch (destCode)
          {
            case TypeCode.UInt64:
            case TypeCode.Int64:
            case TypeCode.Single:
            case TypeCode.Double:
              return true;
            default:
              return false;
          }

        case TypeCode.Int32:
          switch (destCode)
          {
            case TypeCode.Int64:
            case TypeCode.Single:
            case TypeCode.Double:
              return true;
            default:
              return false;
          }

        // 64-bit integers widen only to floating point. Int64 to Int32 is false, while Int32 to
        // Int64 is true.
        case TypeCode.UInt64:
          switch (destCode)
          {
            case TypeCode.Single:
            case TypeCode.Double:
              return true;
            default:
              return false;
          }

        case TypeCode.Int64:
          switch (destCode)
          {
            case TypeCode.Single:
            case TypeCode.Double:
              return true;
            default:
              return false;
          }

        case TypeCode.Single:
          if (destCode == TypeCode.Double)
            return true;
          else
            return false;

        default:
          // Boolean, IntPtr and UIntPtr reach this point whenever source and destination differ.
          return false; // unknown primitive
      } // switch (srcCode)
    } // if  both primitive

  return false;
  }

  /// <summary>
  /// Given source and destination types, returns true if ConvertValue
  /// would work with objects of those types.
  /// </summary>
  /// <param name="srcType">Source Type</param>
  /// <param name="destType">Destination Type</param>
  /// <returns>true if ConvertValue would work on objects of these types.</returns>
  static public bool CanConvertType(Type srcType, Type destType)
  {

    if (destType == srcType)
      {
      return true;
      }

    // If destType is enum, and the srcType is a derived class,
    // then the conversion can take place because you can assign down to enum type.
    if ((destType == typeof(System.Enum)) && (srcType.IsSubclassOf(destType)))
      {
        return true;
      }

    // Some code needs desperately to check conversion with System.ValueType... so support it.
    if(destType == typeof(System.ValueType) && (srcType.GetField("MinValue", BindingFlags.Static | BindingFlags.Public) != null))
      {
        return true;
      }

    // String sources are decided by the destination and string converters, as in ConvertValue;
    // none of the checks below run for them.
    if ((srcType == typeof(string)) && (destType != typeof(string)))
      {
      TypeConverter converter2 = TypeDescriptor.GetConverter(destType);
      return (converter2.CanConvertFrom(srcType) || TypeDescriptor.GetConverter(srcType).CanConvertTo(destType));
      }

    TypeConverter srcConverter = TypeDescriptor.GetConverter(srcType);
    TypeConverter destConverter = TypeDescriptor.GetConverter(destType);
    // The conversion must be possible in both directions, through either type's converter.
    if (
        (srcConverter.CanConvertFrom(destType) || destConverter.CanConvertTo(srcType))
        &&
        (srcConverter.CanConvertTo(destType) || destConverter.CanConvertFrom(srcType))
       )
      {
      return true;
      }

    // Enums are compared through their underlying types, without widening. An enum backed by Int32
    // matches int, but not long.
    if ((srcType.IsSubclassOf(typeof(Enum))) || (destType.IsSubclassOf(typeof(Enum))))
      {
      Type srcUnderlying;
      if (srcType.IsSubclassOf(typeof(Enum)))
        {
        srcUnderlying = Enum.GetUnderlyingType(srcType);
        }
      else
        {
        srcUnderlying = srcType;
        }

      Type destUnderlying;
      if (destType.IsSubclassOf(typeof(Enum)))
        {
        destUnderlying = Enum.GetUnderlyingType(destType);
        }
      else
        {
        destUnderlying = destType;
        }

      return ((destUnderlying == srcUnderlying));
      }
    else
      {
      // Anything else that is not an enum falls back to primitive widening.
      return CanConvertPrimitive(srcType, destType);
      }
  }

  /// <summary>
  /// Returns a value of type destType initialized from value, which is an object of
  /// type srcType.
  /// </summary>
  /// <param name="value">Value object.</param>
  /// <param name="srcType">Type of the value object.</param>
  /// <param name="destType">Type of object to create.</param>
  /// <returns>New object of type destType initialized from value.</returns>
  /// <exception cref="System.InvalidCastException">
  /// This error is generated if <paramref name="value" /> cannot be
  /// converted to a type of <paramref name="destType" />.
  /// </exception>
  static public object ConvertValue(object value, Type srcType, Type destType)
  {
    // A subclass value is returned as the same instance, not copied. IsSubclassOf is false for
    // interfaces, so interface targets go on to the converters.
    if (srcType == destType || srcType.IsSubclassOf(destType))
      return value;

    // The destination converter is tried before the source converter. ConvertFrom without a
    // culture uses the current culture when parsing strings.
    TypeConverter destConverter = TypeDescriptor.GetConverter(destType);
    if (destConverter.CanConvertFrom(srcType))
      return destConverter.ConvertFrom(value);

    TypeConverter srcConverter = TypeDescriptor.GetConverter(srcType);
    if (srcConverter.CanConvertTo(destType))
      return srcConverter.ConvertTo(value, destType);

    // Manually convert values
    return ManuallyConvertValue(value, destType);
  }

  /// <summary>
  /// Converts a value to the destination type, going through enum underlying types where needed.
  /// </summary>
  /// <param name="value">Value to convert.</param>
  /// <param name="destinationType">Type to convert to.</param>
  /// <returns>The converted value.</returns>
  private static object ManuallyConvertValue(object value, Type destinationType)
  {
    if (value is Enum)
    {
      // An enum source is first reduced to its underlying integer and then converted again. For
      // example, an enum value backed by int 3 becomes int 3 before reaching the destination.
      return ManuallyConvertValue(Convert.ChangeType(value,Enum.GetUnderlyingType(value.GetType())), destinationType);
    }

    if (destinationType.IsSubclassOf(typeof(Enum)))
    {
      Type valueType = value.GetType();
      Type enumUnderlying = Enum.GetUnderlyingType(destinationType);
      object convertedVal = null;
      
      if(valueType == enumUnderlying)
      {
        convertedVal = value;
      }
      else
      {
        // If the underlying type's converter cannot accept the value, convertedVal stays null and
        // control falls through to Convert.ChangeType, which throws InvalidCastException for an
        // enum destination.
        TypeConverter converter = TypeDescriptor.GetConverter(enumUnderlying);
        if( converter.CanConvertFrom(valueType) )
        {
          convertedVal = converter.ConvertFrom(value);
        }
      }      
  
      if( convertedVal != null )
      {
        // Enum.ToObject accepts any integral value, including ones with no named member; for
        // example, 99 yields an enum holding 99.
        return Enum.ToObject(destinationType, convertedVal);
      }
    }

    // The value must implement IConvertible and fit the destination; for example, 300 converted to
    // Byte throws OverflowException.
    return Convert.ChangeType(value, destinationType);
  }
}
}
