/*
 * Builds a completion tree of tags under a library root named TaskStore whenever the component
 * context changes. Tags without a handle, hidden or obsolete ones, and those whose data type the
 * JS supported-types service rejects are skipped. Each tag name is split on dots into a path of
 * nested entries, and only the final segment carries the tag's type specification. The tree is
 * then rendered as a Tern JS specification.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;

namespace Cognex.Designer.VisionPro.IDE.Exports.Javascript
{
    [Export(typeof(ICodeCompletionProvider))]
    public class TagCompletionProvider : ComponentCompletionProvider
    {
        private readonly ISupportedTypes jsSupportedTypes;
        private readonly CodeCompletionLibrary codeCompletionLibrary;
        private readonly IScriptTypeDefinitions typeDefinitions;

        [ImportingConstructor]
        public TagCompletionProvider(
            [Import("JS")] IScriptTypeDefinitions typeDefinitions,
            [Import("JS")] ISupportedTypes jsSupportedTypes)
        {
            this.typeDefinitions = typeDefinitions;
            this.jsSupportedTypes = jsSupportedTypes;

            // The library uses the imported JS type definitions to resolve type specifications.
            codeCompletionLibrary = new CodeCompletionLibrary("TaskStore", this.typeDefinitions);
        }

        public override string RetrieveSpecification()
            => codeCompletionLibrary.ToTernJsSpecification();

        protected override void ComponentContextChanged()
        {
            // Rebuilds from scratch so that tags removed from the context disappear from
            // completions.
            codeCompletionLibrary.ClearCompletions();
            var sequenceRootCompletionEntry = codeCompletionLibrary.Root;

            var tags = CurrentContext.Tags.Where(t => t.Handle != null).Where(t => t.Category != Core.Tags.TagCategory.Hidden).Where(t => !t.IsObsolete).Where(TypeIsSupported).ToArray();
            foreach (var t in tags)
            {
                var tmp = sequenceRootCompletionEntry;
                // For example, tags "A.B" and "A.C" give one entry A with children B and C.
                var splitted = t.Handle.Name.Split('.');
                for (var index = 0; index < splitted.Length; index++)
                {
                    var fullName = splitted[index];
                    var entity = new CodeCompletionEntity(fullName, null);

                    // Make sure it doesn't exist already
                    if (tmp.Children.All(n => n.Name != fullName))
                    {
                        // if it is the last one of the chain we know its the tag itself
                        if (index == splitted.Length - 1)
                        {
                            // Only the leaf segment is typed; intermediate segments stay untyped
                            // containers.
                            entity.Type = DotNetToTypeSpecification.GetTypeSpecificationFor(
                                                typeDefinitions, t.DataType);
                            // Registers the tag's data type so its members are also offered in
                            // completions.
                            codeCompletionLibrary.RegisterCustomType(t.DataType);
                        }

                        tmp.Children.Add(entity);
                        // Later segments of this tag are nested under the entry just created.
                        tmp = entity;
                    }
                    else
                    {
                        // The check above keeps child names unique, so Single finds exactly one
                        // entry.
                        tmp = tmp.Children.Single(n => n.Name == fullName);
                        // A reused entry acts as a container, so any leaf type it had is cleared:
                        // with tags "A" then "A.B", entry A loses its type.
                        tmp.Type = null;
                    }
                }
            }
        }

        private bool TypeIsSupported(Core.Tags.ITag t)
            => jsSupportedTypes.IsTypeSupported(t.DataType);
    }
}
