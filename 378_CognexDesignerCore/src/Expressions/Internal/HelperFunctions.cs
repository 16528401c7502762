using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Core.Expressions.Internal
{
  /// <summary>
  /// Abstract with only static members, so it is never instantiated.
  /// </summary>
  internal abstract class HelperFunctions
  {
    /// <summary>
    /// Determines if the value is of a numeric type.
    /// </summary>
    /// <remarks>
    /// Remarks:
    /// More information about numeric types in .NET can be found here:
    /// http://msdn.microsoft.com/en-us/library/t3s09b56.aspx
    /// </remarks>
    /// <param name="value">The value to test.</param>
    /// <returns>True if the <paramref name="value"/> is of a numeric type, false otherwise.</returns>
    public static bool IsNumericValue(object value)
    {
      if (value == null)
      {
        return false;
      }

      return IsNumericType(value.GetType());
    }

    /// <summary>
    /// Determines if the given type is a numeric type.
    /// </summary>
    /// <remarks>
    /// More information about numeric types in .NET can be found here:
    /// http://msdn.microsoft.com/en-us/library/t3s09b56.aspx
    /// </remarks>
    public static bool IsNumericType(Type type)
    {
      return TypeHelper.IsNumericType(type);
    }

    /// <summary>
    /// Determines if a type may be converted into another type using a simple cast,
    /// i.e. if <paramref name="actualType"/> inherits from the expected type,
    /// or if both types are numeric.
    /// </summary>
    public static bool CanConvertTo<T>(Type actualType)
    {
      return CanConvertTo(actualType, typeof(T));
    }

    /// <summary>
    /// Determines if a type may be converted into another type using a simple cast,
    /// i.e. if <paramref name="actualType"/> inherits from <paramref name="expectedType"/>,
    /// or if both types are numeric.
    /// </summary>
    public static bool CanConvertTo(Type actualType, Type expectedType)
    {
      if (expectedType == null)
      {
        return false;
      }

      if (actualType == null)
      {
        // A null actual type stands for a null value. It fits any reference type but no value
        // type, and Nullable<T> counts as a value type here.
        return !expectedType.GetTypeInfo().IsValueType;
      }

      if (expectedType.GetTypeInfo().IsAssignableFrom(actualType.GetTypeInfo()))
      {
        return true;
      }

      // Any numeric pair is accepted regardless of range. For example, double to byte passes here,
      // yet ConvertTo can then overflow.
      if (IsNumericType(expectedType))
      {
        return IsNumericType(actualType);
      }

      return false;
    }


    /// <summary>
    /// Determines the common type that corresponds to all the given types.
    /// </summary>
    public static Type GetCommonType(params Type[] argumentTypes)
    {
      return GetCommonType(0, argumentTypes);
    }

    /// <summary>
    /// Determines the common type that corresponds to all the given types.
    /// </summary>
    public static Type GetCommonType(int startIndex, params Type[] argumentTypes)
    {
      // startIndex must index into argumentTypes; an empty array throws. Types before startIndex
      // are ignored.
      var suggestedTypeForArguments = argumentTypes[startIndex];
      bool makingCommonTypeNecessary = IsNumericType(suggestedTypeForArguments);

      // we advance one item,
      // as we only need to iterate on types at positions after the first type
      int i = startIndex + 1;

      while (i < argumentTypes.Length)
      {
        var currentType = argumentTypes[i];

        // if the currentType equals the suggestedTypeForArguments: check the next argument
        if (currentType == suggestedTypeForArguments)
        {
          i += 1;
          continue;
        }

        // if the suggestedTypeForArguments is a numeric type and the currentType is numeric as well: use double
        if (makingCommonTypeNecessary && IsNumericType(currentType))
        {
          // Any two differing numeric types widen to double, even where a wider exact type exists.
          // For example, {int, long} gives double, and {int, decimal} also gives double, losing
          // decimal precision.
          suggestedTypeForArguments = typeof(double);
          i += 1;
          continue;
        }

        // if the currentType can be converted to the suggestedTypeForArguments: check the next argument
        if (CanConvertTo(currentType, suggestedTypeForArguments))
        {
          makingCommonTypeNecessary = false;
          i += 1;
          continue;
        }

        // if the suggestedTypeForArguments can be converted to the currentType: use the currentType instead
        if (CanConvertTo(suggestedTypeForArguments, currentType))
        {
          makingCommonTypeNecessary = false;
          // The result moves to the more general type. For example, {string, object} gives object.
          suggestedTypeForArguments = currentType;
          i += 1;
          continue;
        }

        // Two unrelated types end the search at once with Object. For example, {string, int} gives
        // Object.
        return typeof(Object);
      }

      return suggestedTypeForArguments;
    }

    /// <summary>
    /// Converts the given value into a value of another type.
    /// </summary>
    public static T ConvertTo<T>(object value)
    {
      // The unboxing cast works because a successful ConvertTo always returns exactly T or a
      // subtype of it.
      return (T)ConvertTo(value, typeof(T));
    }

    /// <summary>
    /// Converts the given value into a value of another type.
    /// </summary>
    public static object ConvertTo(object value, Type expectedType)
    {
      Type valueType;
      if (value == null)
      {
        // Nullable<T> counts as a value type, so converting null to int? throws too.
        if (expectedType.GetTypeInfo().IsValueType)
          throw new ArgumentNullException(nameof(value));

        // Setting it to null
        return null;
      }
      else
      {
        // Matching types already?
        valueType = value.GetType();
        if (expectedType.GetTypeInfo().IsAssignableFrom(valueType.GetTypeInfo()))
        {
          return value;
        }

        if (!IsNumericType(valueType) || !IsNumericType(expectedType))
        {
          throw new ArgumentException(string.Format(Texts.SID_CANNOT_CONVERT_FUNCTION_PARAMETER,
            valueType.Name, expectedType.Name));
        }
      }

      // Numeric types implement IConvertible. These conversions throw OverflowException when out
      // of range (300 to byte), and a float or double to an integer rounds to nearest even (2.5
      // gives 2, 3.5 gives 4).
      var convertible = (IConvertible)value;
      if (expectedType == typeof(sbyte))
      {
        return convertible.ToSByte(m_invariantCulture);
      }
      if (expectedType == typeof(byte))
      {
        return convertible.ToByte(m_invariantCulture);
      }
      if (expectedType == typeof(short))
      {
        return convertible.ToInt16(m_invariantCulture);
      }
      if (expectedType == typeof(ushort))
      {
        return convertible.ToUInt16(m_invariantCulture);
      }
      if (expectedType == typeof(int))
      {
        return convertible.ToInt32(m_invariantCulture);
      }
      if (expectedType == typeof(uint))
      {
        return convertible.ToUInt32(m_invariantCulture);
      }
      if (expectedType == typeof(long))
      {
        return convertible.ToInt64(m_invariantCulture);
      }
      if (expectedType == typeof(ulong))
      {
        return convertible.ToUInt64(m_invariantCulture);
      }
      if (expectedType == typeof(float))
      {
        return convertible.ToSingle(m_invariantCulture);
      }
      if (expectedType == typeof(double))
      {
        return convertible.ToDouble(m_invariantCulture);
      }
      if (expectedType == typeof(decimal))
      {
        return convertible.ToDecimal(m_invariantCulture);
      }

      // Reached when TypeHelper counts expectedType as numeric but it is none of the eleven types
      // handled above.
      throw new ArgumentException(string.Format(Texts.SID_CANNOT_CONVERT_FUNCTION_PARAMETER,
        valueType.Name, expectedType.Name));
    }

    private static readonly CultureInfo m_invariantCulture = CultureInfo.InvariantCulture;
  }
}
