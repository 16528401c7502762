/*
 * Checks that each dot-separated part of a tag's name is a valid identifier and reports the first
 * invalid part as an error entry. Motion tags are exempt, and no tag search results are
 * contributed.
 */
using System.CodeDom.Compiler;
using System.Composition;
using System.Text.RegularExpressions;

using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting.CSharp.IDE.Properties;

namespace Cognex.Designer.Scripting.CSharp.IDE.Searcher
{
    using Resources = Cognex.Designer.Scripting.CSharp.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Searcher for <see cref="ITag"/> that return <see cref="ErrorInformation"/>.
    /// </summary>
    [Export(typeof(ISystemSearcher))]
    internal class InvalidTagSearcher : SystemSearcher<ITag>
    {
        /// <inheritdoc/>
        public override ErrorInformation[] FindErrors(ITag component)
        {
            if (component.Category == TagCategory.Motion)
            {
                return new ErrorInformation[0];
            }

            // Splitting on '.' lets a name such as Cam1.Result.Score be checked part by part. An
            // empty part, as from a doubled dot, goes through the same check.
            var splitName = component.Handle.Name.Split(new char[] { '.' });
            foreach (var name in splitName)
            {
                if (!CodeGenerator.IsValidLanguageIndependentIdentifier(name))
                {
                    // Returns at the first bad part, so a name with several bad parts reports only
                    // one. The entry's source is the parent handle's name.
                    return new[] { new ErrorInformation(Resources.Scripts, string.Format(Resources.InvalidTagError, component.Handle.Name, name), component.Handle.Parent.Name, true) };
                }
            }

            return new ErrorInformation[0];
        }

        /// <inheritdoc/>
        public override TagSearchReference[] FindWithFilter(ITag component, Regex filter)
        {
            return new TagSearchReference[0];
        }
    }
}
