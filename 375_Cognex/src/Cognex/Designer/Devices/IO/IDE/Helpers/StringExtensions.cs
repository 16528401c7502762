using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Devices.IO.IDE.Helpers
{
  /// <summary>
  /// Extension class for the string type.
  /// </summary>
  public static class StringExtensions
  {
    /// <summary>
    /// Strips the given type name of its namespace.
    /// </summary>
    /// <param name="typeName">The typename to strip the namespaces from.</param>
    /// <returns>The type name without namespaces.</returns>
    public static string StripNameSpaces(this string typeName)
    {
      string[] nameSpaces = new string[]
      {
        ResourceAccess.StringLookup.nqljbsZ4HR(1914),
        ResourceAccess.StringLookup.nqljbsZ4HR(1960),
        ResourceAccess.StringLookup.nqljbsZ4HR(1996)
      };
      // The unchanged name stays a candidate, so a name that matches none of the prefixes comes
      // back as it was.
      List<string> candidates = new List<string>() { typeName };
      candidates.AddRange(nameSpaces
        .Where(nameSpace => typeName.StartsWith(nameSpace + ResourceAccess.StringLookup.nqljbsZ4HR(3750)))
        .Select(nameSpace => typeName.Substring(nameSpace.Length + 1)));
      // The shortest candidate wins, so the longest matching namespace is stripped.
      return candidates.OrderBy(s => s.Length).First();
    }
  }
}
