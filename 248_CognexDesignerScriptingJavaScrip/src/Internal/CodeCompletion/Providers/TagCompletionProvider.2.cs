namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers
{
    using System;
    using System.Composition;
    using System.Linq;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal.TypeLoader;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
    using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;

    /// <summary>
    /// A code completion provider specialized in providing completions for names
    /// of tags. Properly handles the case when the tags are registered in a tree
    /// structure.
    /// </summary>
    [Export(typeof(ICodeCompletionProvider))]
    public class TagCompletionProvider : ComponentCompletionProvider
    {
        /// <summary>
        /// Prefix placed before the first component of every tag name.
        /// </summary>
        private const string TagRootPrefix = "<tag-root-prefix>";

        /// <summary>
        /// Helper class used to access information about type used to
        /// initialize tags from other modules. Keeps track of supported
        /// types.
        /// </summary>
        private readonly ISupportedTypes m_SupportedTypes;

        /// <summary>
        /// Helper structure providing completion results.
        /// </summary>
        private readonly CodeCompletionLibrary m_Library;

        /// <summary>
        /// Script type definitions used to build type specifications of tags.
        /// </summary>
        private readonly IScriptTypeDefinitions m_TypeDefinitions;

        /// <summary>
        /// The returned library specification.
        /// </summary>
        public override string RetrieveSpecification()
        {
            return this.m_Library.ToTernJsSpecification();
        }

        /// <summary>
        /// Behavior executed whenever <see cref="IDesignerComponent"/>
        /// which is initializing this instance changes.
        /// </summary>
        protected override void ComponentContextChanged()
        {
            // Completions are rebuilt from scratch on each context change, so tags from the
            // previous component never remain.
            this.m_Library.ClearCompletions();

            var current = this.m_Library.Root;

            const string separator = ".";
            // The array is filled once before the walk, so the filters run once per tag.
            var tags = CurrentContext.Tags
                .Where(t => t.Handle != null)
                .Where(t => t.Category != TagCategory.Service)
                .Where(t => !t.IsObsolete)
                .Where(t => this.m_SupportedTypes.IsTypeSupported(t.DataType))
                .ToArray();
            for (var i = 0; i < tags.Length; i++)
            {
                var tag = tags[i];
                // Each tag's walk starts again at the root, so shared leading components merge
                // into one branch.
                current = this.m_Library.Root;
                var fullNameComponents = ((string)tag.Handle.Name).Split(new[] { separator[0] });
                for (var j = 0; j < fullNameComponents.Length; j++)
                {
                    // Only the first component carries the root prefix, so "A.B" becomes the nodes
                    // "<prefix>A" then "B".
                    string prefix = j == 0 ? TagRootPrefix : String.Empty;
                    var name = prefix + fullNameComponents[j];
                    var child = new CodeCompletionEntity(name, null);

                    if (current.Children.All(n => n.Name != name))
                    {
                        // Only the last name component gets the tag's data type, and that type is
                        // registered once per leaf added.
                        if (j == fullNameComponents.Length - 1)
                        {
                            child.Type = Scripting.IDE.Internal.CodeCompletion.DotNetToTypeSpecification.GetTypeSpecificationFor(
                                this.m_TypeDefinitions,
                                tag.DataType);
                            this.m_Library.RegisterCustomType(tag.DataType);
                        }

                        current.Children.Add(child);
                        current = child;
                    }
                    else
                    {
                        // Single is valid because a name is only added to a node's children after
                        // the All check, so sibling names are unique.
                        current = current.Children.Single(n => n.Name == name);
                        // Reaching an existing node means another tag name continues below it, so
                        // the node is a branch and its leaf type is cleared. A tag whose full name
                        // only repeats an existing path ends here too, leaving that node untyped.
                        current.Type = null;
                    }
                }
            }
        }
    }
}
