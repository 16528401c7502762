/*
 * A named value read and written as object, with its type, read-only and writable flags, and a
 * change event. A provider finds one by path. The generic form adds a typed Value and is hidden
 * from COM, which cannot describe generics.
 */
using System;
using System.Runtime.InteropServices;

using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Data
{
  public interface ITelvarenDynamicValue : ITelvarenNamedItem
  {
    Type PropertyType { get; }
    bool IsReadOnly { get; }
    bool IsWritable { get; }
    object GetValue();
    void SetValue(object value);
    event EventHandler ValueChanged;
  }

  public interface ITelvarenDynamicValueProvider
  {
    ITelvarenDynamicValue GetDynamicValue(string path);
  }

  [ComVisible(false)]
  public interface ITelvarenDynamicValue<T> : ITelvarenDynamicValue
  {
    T Value { get; set; }
  }
}
