using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Sequences
{
  public abstract class SequenceThreadSafeConverters
  {
    /// <summary>
    /// One static registry shared by every caller; each access locks it.
    /// </summary>
    static readonly Dictionary<Type, Func<object, object>> Converters = new Dictionary<Type, Func<object, object>>();

    /// <summary>
    /// Registers a converter for property values to output values of a particular type.
    /// </summary>
    /// <param name="type"> The type for which the converter function applies. </param>
    /// <param name="converterFunction"> A function that takes a property value as an input and returns an output value. </param>
    public static void Register(Type type, Func<object, object> converterFunction)
    {
      if (type == null)
      {
        throw new ArgumentNullException("type");
      }

      if (converterFunction == null)
      {
        throw new ArgumentNullException("converterFunction");
      }

      // A type can be registered only once; call Reset to replace its converter.
      lock (Converters)
      {
        if (Converters.ContainsKey(type))
        {
          throw new Exception("A converter for the type " + type.Assembly.GetName().Name + " has already been registered.");
        }

        Converters.Add(type, converterFunction);
      }
    }
    /// <summary>
    /// Try to convert the given value to a thread-safe equivalent.
    ///
    /// If a registered converter exists to convert values of the given value's type to
    /// a thread-safe equivalent, the function returns true, otherwise the function returns false.
    /// </summary>
    /// <param name="value"> The object value that should be converted. </param>
    /// <param name="covertedValue"> The result of the conversion, or null if no conversion function could be found. </param>
    /// <returns>True if a conversion was performed, false otherwise.</returns>
    public static bool TryConvert(object value, out object covertedValue)
    {
      // A null value throws here.
      var valueType = value.GetType();

      // The first converter whose type the value is assignable to wins. With several matching base
      // types, which one that is depends on dictionary enumeration order, not on how specific the
      // type is.
      Func<object, object> found = null;
      lock (Converters)
      {
        foreach (var converter in Converters)
        {
          if (!converter.Key.IsAssignableFrom(valueType))
          {
            continue;
          }

          found = converter.Value;
          break;
        }
      }

      if (found != null)
      {
        covertedValue = found(value);
        return true;
      }

      covertedValue = null;
      return false;
    }
    /// <summary>
    /// Remove all registered converters from this class.
    /// </summary>
    public static void Reset()
    {
      lock (Converters)
      {
        Converters.Clear();
      }
    }
  }
}
