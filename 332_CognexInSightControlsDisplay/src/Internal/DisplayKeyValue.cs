using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Used to display key value pairs in the UI controls.
  /// </summary>
  public class DisplayKeyValue<TKey, TValue>
  {
    public KeyValuePair<TKey, TValue> Value;
    public DisplayKeyValue( KeyValuePair<TKey, TValue> v )
    {
      Value = v;
    }

    /// <summary>
    /// List controls show only the key text. A null reference key throws here.
    /// </summary>
    public override string ToString()
    {
      return Value.Key.ToString();
    }
  }
}
