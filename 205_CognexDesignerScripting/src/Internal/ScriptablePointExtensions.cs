using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Scripting.Internal
{
    /// <summary>
    /// Extension methods for use with collections of scriptable points.
    /// </summary>
    public static class ScriptablePointExtensions
    {
        /// <summary>
        /// Gets the script point from within the given enumerable matching the given ID.
        /// </summary>
        /// <param name="scriptPoints">The scriptable points.</param>
        /// <param name="id">The ID to search for.</param>
        /// <returns>The scriptable point, or null if not found.</returns>
        public static ScriptablePoint GetScriptPoint(this IEnumerable<ScriptablePoint> scriptPoints, string id)
        {
            // Linear scan; the first match wins when several points share an Id, and a null
            // sequence throws.
            foreach (var item in scriptPoints)
            {
                // Uses string ordinal equality, so ids that differ only in case don't match and a
                // null id matches only a point whose Id is null.
                if (item.Id == id)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Determines if this enumeration contains a script point with the given ID.
        /// </summary>
        /// <param name="scriptPoints">The scriptable points.</param>
        /// <param name="id">The ID to search for.</param>
        /// <returns>True if an object with the given ID is present in this enumeration.</returns>
        public static bool ContainsKey(this IEnumerable<ScriptablePoint> scriptPoints, string id)
        {
            // Same match rules as GetScriptPoint: ordinal, case-sensitive, and it stops at the
            // first hit. An empty sequence returns false.
            foreach (var item in scriptPoints)
            {
                if (item.Id == id)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
