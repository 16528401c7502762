using System.Collections.Generic;
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal.Extensions
{
    /// <summary>
    /// SolmetorSymbolicTag extensions.
    /// </summary>
    public static class SolmetorSymbolicTagExtensions
    {
        /// <summary>
        /// Changes the value indicating whether the symbolic tag should be exposed to OPC.
        /// </summary>
        /// <param name="tag">The symbolic tag.</param>
        /// <param name="value">The new value.</param>
        /// <param name="owner">The collection owning the tag.</param>
        /// <returns>True if the tag value changed; otherwise, false.</returns>
        public static bool SetExposeToOpc(this SolmetorSymbolicTag tag, bool value, SolmetorSymbolicTagCollection owner)
        {
            // Every other tag field is passed back unchanged, so only the OPC flag differs;
            // UpdateTag may replace the local tag through ref.
            return owner.UpdateTag(ref tag, tag.Location, tag.Name, value, tag.AuditMessage, tag.InEasyView);
        }

        /// <summary>
        /// Converts an enumerable sequence of symbolic tags to a new collection.
        /// </summary>
        /// <param name="tags">A sequence of symbolic tags.</param>
        /// <returns>A new collection containing the tags.</returns>
        public static SolmetorSymbolicTagCollection ToCollection(this IEnumerable<SolmetorSymbolicTag> tags)
        {
            var collection = new SolmetorSymbolicTagCollection();
            foreach (var tag in tags)
            {
                // Tags are added one at a time in sequence order; any duplicate handling is left
                // to the collection's Add.
                collection.Add(tag);
            }
            return collection;
        }
    }
}
