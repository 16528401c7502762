/*
 * Extension methods that look up a sequence of ScriptObjectReference by OriginalName, using an
 * ordinal case-insensitive comparison, either across all entries or only those whose Type is
 * RuntimeTag or Function. The Contains methods report whether any entry matches. The Get methods
 * return the first match in sequence order, or the default value when none matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Scripting.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    internal static class ScriptObjectReferenceExtensions
    {
        /// <summary>
        /// Matches regardless of Type, so a tag and a function with the same name both count; for
        /// example "Speed" matches an OriginalName of "SPEED".
        /// </summary>
        public static bool ContainsReference(this IEnumerable<ScriptObjectReference> references, string name)
        {
            return references.Any(r => String.Equals(r.OriginalName, name, StringComparison.OrdinalIgnoreCase));
        }
        public static bool ContainsTagReference(this IEnumerable<ScriptObjectReference> references, string name)
        {
            return references.Any(r => r.Type == SyntaxSegmentType.RuntimeTag && string.Equals(r.OriginalName, name, StringComparison.OrdinalIgnoreCase));
        } 
        
        public static bool ContainsFunctionReference(this IEnumerable<ScriptObjectReference> references, string name)
        {
            return references.Any(r => r.Type == SyntaxSegmentType.Function && string.Equals(r.OriginalName,name, StringComparison.OrdinalIgnoreCase));
        }
        
        /// <summary>
        /// When names repeat, the earliest element wins whatever its Type, so the result can differ
        /// from GetTagReference or GetFunctionReference for the same name.
        /// </summary>
        public static ScriptObjectReference GetReference(this IEnumerable<ScriptObjectReference> references, string name)
        {
            return references.FirstOrDefault(r => String.Equals(r.OriginalName, name, StringComparison.OrdinalIgnoreCase));
        }
        
        public static ScriptObjectReference GetTagReference(this IEnumerable<ScriptObjectReference> references, string name)
        {
            return references.FirstOrDefault(r => r.Type == SyntaxSegmentType.RuntimeTag && string.Equals(r.OriginalName, name, StringComparison.OrdinalIgnoreCase));
        }
        
        public static ScriptObjectReference GetFunctionReference(this IEnumerable<ScriptObjectReference> references, string name)
        {
            return references.FirstOrDefault(r => r.Type == SyntaxSegmentType.Function && string.Equals(r.OriginalName, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
