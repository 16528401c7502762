/*
 * Shortens a type name by removing one known leading namespace prefix.
 */
namespace Cognex.Designer.Devices.IO.IDE.Helpers
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Handy extension methods for string processing.
    /// </summary>
    public static class StringExtensions
    {
        public static string StripNameSpaces(this string typeName)
        {
            // The full name stays a candidate, so First always has an element and an unmatched
            // name comes back unchanged.
            var names = new List<string> { typeName };
            names.AddRange(
                new[] { "PrecisionIO", "Cognex", "System" }
                .Where(nameSpace => typeName.StartsWith(nameSpace + "."))
                .Select(nameSpace => typeName.Substring(nameSpace.Length + 1)));

            // For "Cognex.Designer.Foo", the candidates are the full name and "Designer.Foo". The
            // shortest wins, so only one prefix is removed.
            return names.OrderBy(s => s.Length).First();
        }
    }
}
