namespace Cognex.Designer.Scripting
{
    using System.Collections.Generic;

    /// <summary>
    /// Extension methods for <see cref="ScriptablePoint"/> types.
    /// </summary>
    public static class ScriptablePointExtensions
    {
        #region Public Static Methods
        /// <summary>
        /// Retrieves the script point with the specified name.
        /// </summary>
        /// <param name="scriptPoints">The collection of <see cref="ScriptablePoint"/> objects to search.</param>
        /// <param name="id">The unique identifier for the script point.</param>
        /// <returns>The script point object if found; otherwise null.</returns>
        public static ScriptablePoint GetScriptPoint(this IEnumerable<ScriptablePoint> scriptPoints, string id)
        {
            // A linear scan that returns the first match, so with duplicate ids the later points
            // are never found. Ids are compared ordinally and case-sensitively. A null element
            // throws when its Id is read.
            foreach (ScriptablePoint sp in scriptPoints)
            {
                if (sp.Id == id)
                {
                    return sp;
                }
            }

            return null;
        }

        /// <summary>
        /// Determines if the collection of script points contains the specified script point object.
        /// </summary>
        /// <param name="scriptPoints">The collection of <see cref="ScriptablePoint"/> objects to search.</param>
        /// <param name="id">The unique identifier for the script point.</param>
        /// <returns>True if the script point is defined; otherwise false.</returns>
        public static bool ContainsKey(this IEnumerable<ScriptablePoint> scriptPoints, string id)
        {
            // Uses the same match rule as GetScriptPoint and stops at the first hit.
            foreach (ScriptablePoint scriptPoint in scriptPoints)
            {
                if (scriptPoint.Id == id)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion Public Static Methods
    }
}
