using System;
using System.Collections;

namespace Cognex.Explorer.InSight.JobView
{
  /// <summary>
  /// Reads the view's saved settings (written from the job view's LoadSettings, the one caller).
  /// </summary>
  internal static class HashtableExtensions
  {
    /// <summary>
    /// Hands the value saved under the key to apply. Returns true when a value was there and apply
    /// took it; a missing key, or a value apply can't read (a parse or cast failure), leaves the
    /// setting as it was and returns false.
    /// </summary>
    public static bool SafeApply(this Hashtable settings, string key, Action<object> apply)
    {
      object value = settings[key];
      if (value == null)
      {
        return false;
      }
      try
      {
        apply(value);
        return true;
      }
      catch (FormatException) { }
      catch (InvalidCastException) { }
      catch (ArgumentException) { }
      catch (OverflowException) { }
      return false;
    }
  }
}
