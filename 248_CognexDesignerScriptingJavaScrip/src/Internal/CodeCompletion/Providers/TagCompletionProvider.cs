/*
 * Builds a completion tree rooted at "Tag" from the current context's tags, splitting each dotted
 * tag name into nested entries. For example, "Cam.Exposure" becomes a Cam entry with an Exposure
 * child. Each context change clears the library and rebuilds it only from tags that have a handle,
 * are not System tags, are not obsolete and have a data type the JS side supports. Only the last
 * segment of a name gets a type, and that tag's data type is registered with the library.
 */
using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers
{
    [Export(typeof(ICodeCompletionProvider))]
    public class TagCompletionProvider : ComponentCompletionProvider
    {
        private readonly ISupportedTypes jsSupportedTypes;
        private readonly CodeCompletionLibrary library;
        private readonly IScriptTypeDefinitions typeDefinitions;

        [ImportingConstructor]
        public TagCompletionProvider([Import("JS")] IScriptTypeDefinitions typeDefinitions, [Import("JS")] ISupportedTypes jsSupportedTypes)
        {
            this.typeDefinitions = typeDefinitions;
            this.jsSupportedTypes = jsSupportedTypes;
            library = new CodeCompletionLibrary(nameof(Tag), this.typeDefinitions);
        }

        public override string RetrieveSpecification()
        {
            return library.ToTernJsSpecification();
        }

        protected override void ComponentContextChanged()
        {
            library.ClearCompletions();

            foreach (var tag in CurrentContext.Tags.Where(t => t.Handle != null && t.Category != TagCategory.System && !t.IsObsolete).Where(t => jsSupportedTypes.IsTypeSupported(t.DataType)).ToArray())
            {
                var fullTagName = tag.Handle.Name;
                var componentHandles = fullTagName.Split('.');
                var parentComuponent = library.Root;

                libraryNode(parentComuponent, tag, componentHandles, 0);
            }
        }

        private void libraryNode(CodeCompletionEntity parentComuponent, ITag tag, string[] componentHandles, int componentHandleIndex)
        {
            for (; componentHandleIndex < componentHandles.Length; ++componentHandleIndex)
            {
                var currentPath = componentHandles[componentHandleIndex];
                var componentToInsert = new CodeCompletionEntity(currentPath);
                // An existing child with this name is reused, and its Type is cleared because it
                // now has children. For example, with tags "Cam" then "Cam.Gain", the typed Cam
                // leaf becomes an untyped container holding Gain.
                if (!parentComuponent.Children.All(n => n.Name != currentPath))
                {
                    parentComuponent = parentComuponent.Children.Single(n => n.Name == currentPath);
                    parentComuponent.Type = null;
                    continue;
                }
                // Only a newly created final segment is typed. Intermediate segments created here
                // stay untyped, and a name that ends on an existing node adds no typed entry.
                if (componentHandleIndex == componentHandles.Length - 1)
                {
                    componentToInsert.Type = DotNetToTypeSpecification.GetTypeSpecificationFor(typeDefinitions, tag.DataType);
                    library.RegisterCustomType(tag.DataType);
                }
                parentComuponent.Children.Add(componentToInsert);
                parentComuponent = componentToInsert;
            }
        }
    }
}
