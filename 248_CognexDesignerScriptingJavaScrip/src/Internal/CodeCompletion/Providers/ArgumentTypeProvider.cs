/*
 * Builds a completion library rooted at "global" from the arguments of the current scriptable
 * point, so each argument name appears as a top-level entry typed from its .NET type. Update
 * rebuilds the library from a new context, and RetrieveSpecification returns whatever the last
 * effective Update left. The specification therefore reflects the most recent context that had a
 * scriptable point.
 */
using System;
using System.Composition;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers
{
    /// <summary>
    /// This code completion provider generates completions for custom types inferred from the script context
    /// </summary>
    [Export(typeof(ICodeCompletionProvider))]
    public class ArgumentTypeProvider : ICodeCompletionProvider
    {
        private readonly IScriptTypeDefinitions typeDefinitions;
        private readonly CodeCompletionLibrary library;

        [ImportingConstructor]
        public ArgumentTypeProvider([Import("JS")] IScriptTypeDefinitions typeDefinitions)
        {
            this.typeDefinitions = typeDefinitions;
            library = new CodeCompletionLibrary("global", this.typeDefinitions);
        }

        public string RetrieveSpecification()
        {
            return library.ToTernJsSpecification();
        }
        
        public void Update(ScriptContext newContext)
        {
            // A context without a scriptable point returns before ClearCompletions, so the
            // previous completions stay in place.
            if (newContext.ScriptablePoint == null) return;

            library.ClearCompletions();

            foreach (var args in newContext.ScriptablePoint.Arguments)
            {
                library.Root.Children.Add(new CodeCompletionEntity(args.Name)
                {
                    Type = DotNetToTypeSpecification.GetTypeSpecificationFor(typeDefinitions, args.Type),
                });
                library.RegisterCustomType(args.Type);
            }

            // The return type is only registered and never added as an entry. A missing or void
            // return type is skipped.
            if (newContext.ScriptablePoint.ReturnType != null && newContext.ScriptablePoint.ReturnType != typeof(void))
            {
                library.RegisterCustomType(newContext.ScriptablePoint.ReturnType);  
            }
        }

        public int LoadPriority => 1;
    }
}
