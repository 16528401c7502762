/*
 * Checks that every dot-separated segment of a non-constant tag's handle name is a valid
 * identifier, and reports the first segment that fails as a script error.
 */
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting.CSharp.IDE.Properties;
using System;
using System.CodeDom.Compiler;
using System.Composition;
using System.Text.RegularExpressions;

namespace Cognex.Designer.Scripting.CSharp.IDE.Searcher
{
    /// <summary>
    /// Implementation of a <see cref="ISystemSearcher"/> for finding identifier errors on tags
    /// </summary>
    [Export(typeof(ISystemSearcher))]
    internal class InvalidTagSearcher : SystemSearcher<ITag>
    {
        public override ErrorInformation[] FindErrors(ITag component)
        {
            // Constant tags are skipped, whatever their name.
            if (component.Category == TagCategory.Constant) return new ErrorInformation[0];

            var handle = component.Handle.Name;
            // Each segment is checked on its own: "Cell.1st" splits into "Cell" and "1st", and
            // "1st" fails because an identifier cannot start with a digit.
            var parts = handle.Split('.');

            foreach (var part in parts)
            {
                if (CodeGenerator.IsValidLanguageIndependentIdentifier(part)) continue;

                // Returns at the first invalid segment, so a tag gets at most one error; the
                // parent handle's name is given as the error's location.
                return new[] { new ErrorInformation(Resources.Scripts, String.Format(Resources.InvalidTagError, component.Handle.Name, part), component.Handle.Parent.Name, false) };
            }

            return new ErrorInformation[0];
        }

        public override TagSearchReference[] FindWithFilter(ITag component, Regex filter)
        {
            // No filtered search is done for tags; the result is always empty.
            return new TagSearchReference[0];
        }
    }
}
