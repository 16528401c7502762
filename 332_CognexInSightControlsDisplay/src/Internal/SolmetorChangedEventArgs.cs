using System;
using System.Linq;
using System.Text;
using System.Reflection;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Carries a bit mask of state flags; GetStateFlagNames turns it into readable names from the
  /// sender's public static long fields whose names start with "Sf".
  /// </summary>
  public class SolmetorChangedEventArgs : EventArgs
  {
    public readonly long StateFlags;

    public SolmetorChangedEventArgs(long stateFlags)
    {
      this.StateFlags = stateFlags;
    }

    public string GetStateFlagNames(object sender)
    {
      return GetStateFlagNames(sender.GetType(), StateFlags);
    }

    /// <summary>
    /// Joins matching names with "|"; for example flags 0x1 | 0x4 matching SfA and SfC gives
    /// "SfA|SfC". Returns an empty string when nothing matches.
    /// </summary>
    public static string GetStateFlagNames(Type senderType, long stateFlags)
    {
      StringBuilder sb = new StringBuilder();

      // get state flags defined in the class and its base classes
      bool first = false;
      FieldInfo[] fields =
          senderType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
      for (int i = 0; i < fields.Length; i++)
      {
        FieldInfo fi = fields[i];

        // does this field look like a SOLMETOR state flag?
        if (fi.Name.StartsWith("Sf") && fi.FieldType == typeof(Int64))
        {
          // does this state flag's value match the EventHandler state flags?
          if ((stateFlags & (long)fi.GetValue(null)) != 0)
          {
            // append flag name
            if (first)
              sb.Append("|");
            sb.Append(fi.Name);
            first = true;
          }
        }
      }

      return sb.ToString();
    }
  }
}
