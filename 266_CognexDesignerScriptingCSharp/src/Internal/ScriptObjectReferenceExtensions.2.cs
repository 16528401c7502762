using Cognex.Designer.Scripting.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    /// <summary>
    /// All lookups compare names case-insensitively with ordinal rules, so names that differ only
    /// by case count as the same reference.
    /// </summary>
    internal static class ScriptObjectReferenceExtensions
    {
        /// <summary>
        /// Returns true if the collection contains a function reference with the given name.
        /// </summary>
        public static bool ContainsFunctionReference(
            this IEnumerable<ScriptObjectReference> references,
            string name)
        {
            return references.Any(
                r => r.Type == Scripting.Internal.SyntaxSegmentType.Func &&
                     string.Equals(r.OriginalName, name, StringComparison.OrdinalIgnoreCase));
        }
        
        /// <summary>
        /// Returns true if the collection contains a reference with the given name
        /// </summary>
        public static bool ContainsReference(
            this IEnumerable<ScriptObjectReference> references,
            string name)
        {
            // Matches references of any type, so a tag and a function with the same name both
            // satisfy this check.
            return references.Any(r => String.Equals(r.OriginalName, name, StringComparison.OrdinalIgnoreCase));
        }
                
        /// <summary>
        /// Returns true if the collection contains a tag reference with the given name.
        /// </summary>
        public static bool ContainsTagReference(
            this IEnumerable<ScriptObjectReference> references,
            string name)
        {
            return references.Any(
                r => r.Type == Scripting.Internal.SyntaxSegmentType.Tag &&
                     string.Equals(r.OriginalName, name, StringComparison.OrdinalIgnoreCase));
        }
        
        /// <summary>
        /// Returns the reference with the given name from the collection. Null if not found.
        /// </summary>
        public static ScriptObjectReference GetFunctionReference(
            this IEnumerable<ScriptObjectReference> references,
            string name)
        {
            // When names collide, the first match in enumeration order wins.
            return references.FirstOrDefault(
                r => r.Type == Scripting.Internal.SyntaxSegmentType.Func &&
                     string.Equals(r.OriginalName, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Returns the reference with the given name from the collection. Null if not found.
        /// </summary>
        public static ScriptObjectReference GetReference(
            this IEnumerable<ScriptObjectReference> references,
            string name)
        {
            // Type is not checked, so the first entry with a matching name is returned whatever
            // kind it is; null if none matches.
            return references.FirstOrDefault(
                r => String.Equals(r.OriginalName, name, StringComparison.OrdinalIgnoreCase));
        }
        
        /// <summary>
        /// Returns the tag reference with the given name from the collection. Null if not found.
        /// </summary>
        public static ScriptObjectReference GetTagReference(
            this IEnumerable<ScriptObjectReference> references,
            string name)
        {
            // Only local IO objects qualify; a global function with the same name is skipped.
            return references.FirstOrDefault(
                r => r.Type == Scripting.Internal.SyntaxSegmentType.Tag &&
                     string.Equals(r.OriginalName, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
