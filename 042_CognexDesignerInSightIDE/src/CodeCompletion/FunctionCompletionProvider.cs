/*
 * Builds the JavaScript code-completion tree for the script editor from the functions in the
 * current completion context, and serves it as a Tern specification. On each context change the
 * library is cleared, and every non-obsolete function is placed under a dotted path rooted at
 * "SmartAdapt", with intermediate namespace nodes created on demand. Each function node gets a
 * function type built from its argument types and return type, and those .NET types are also
 * registered with the library as custom types. RetrieveSpecification returns whatever the latest
 * rebuild produced.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.ProxyTypes;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.TypeSpecifications;

namespace Cognex.Designer.InSight.IDE.CodeCompletion
{
    /// <summary>
    /// Provides custom .NET functions JavaScript auto complete.
    /// </summary>
    [Export(typeof(ICodeCompletionProvider))]
    public class FunctionCompletionProvider : ComponentCompletionProvider
    {
        readonly IScriptTypeDefinitions typeDefinitions;
        readonly IRegister register;

        /// <summary>
        /// Single library instance created in the constructor; ComponentContextChanged clears and
        /// refills it, and RetrieveSpecification reads it.
        /// </summary>
        readonly CodeCompletionLibrary completion;

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionCompletionProvider"/> class.
        /// </summary>
        /// <param name="typeDefinitions">The types definitions.</param>
        /// <param name="register">The functions register.</param>
        [ImportingConstructor]
        public FunctionCompletionProvider([Import("JS")] IScriptTypeDefinitions typeDefinitions, IRegister register)
        {
            this.typeDefinitions = typeDefinitions;
            this.register = register;

            this.completion = new CodeCompletionLibrary("SmartAdaptCalculations", typeDefinitions);
        }

        /// <summary>
        /// Retrieves specification to be used on editor initialization.
        /// </summary>
        /// <returns>Script defining editor ambient library.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance Critical Code", "HAA0302:Displayclass allocation for lambda or anonymous method", Justification = "<Pending>")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance Critical Code", "HAA0303:Lambda or anonymous method in a generic method allocates a delegate instance", Justification = "<Pending>")]
        public override string RetrieveSpecification()
        {
            // Reflects the tree as filled by the most recent ComponentContextChanged call.
            return this.completion.ToTernJsSpecification();
        }

        /// <summary>
        /// Handles changes to the completion context.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance Critical Code", "HAA0902:Delegate on a value type instance causes boxing", Justification = "<Pending>")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance Critical Code", "HAA0906:Delegate implicit conversion allocation on method group", Justification = "<Pending>")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance Critical Code", "HAA0502:Explicit new reference type allocation", Justification = "<Pending>")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance Critical Code", "HAA0503:Explicit new array type allocation", Justification = "<Pending>")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance Critical Code", "HAA0301:Closure Allocation Source", Justification = "<Pending>")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance Critical Code", "HAA0401:Possible allocation of reference type enumerator", Justification = "<Pending>")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance Critical Code", "HAA0402:Boxing allocation of enumerator", Justification = "<Pending>")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance Critical Code", "HAA0505:Initialized type allocation", Justification = "<Pending>")]
        protected override void ComponentContextChanged()
        {
            // Clearing first drops entries from the previous context; without it, functions would
            // accumulate and reappear as duplicates after every change.
            this.completion.ClearCompletions();

            CodeCompletionEntity root = this.completion.Root;

            foreach (FunctionDescriptor f in this.CurrentContext.Functions.Where(f => !f.IsObsolete))
            {
                // For example, a function named "Math.Add" gives ["SmartAdapt", "Math", "Add"]:
                // the last segment names the function and the rest are namespaces. A name without
                // dots, such as "Add", gives ["SmartAdapt", "Add"], so the path always has at
                // least two segments.
                string[] path = (@"SmartAdapt." + f.Name).Split('.');

                CodeCompletionEntity branch = GetOrCreateBranch(root, path);

                CodeCompletionEntity entity = new CodeCompletionEntity(path.Last(), f.Information);

                var functionSpecification = new FunctionTypeSpecification();

                foreach (var argument in f.Arguments)
                {
                    // Parameters are added in the order of f.Arguments, so the completion
                    // signature keeps the declared argument order.
                    functionSpecification.Parameters.Add(new KeyValuePair<string, ITypeSpecification>(argument.Name, DotNetToTypeSpecification.GetTypeSpecificationFor(this.typeDefinitions, argument.Type)));

                    this.completion.RegisterCustomType(argument.Type);
                }

                // When both the current context and the function's registered handle belong to
                // this zone, the return type is advertised as Promise regardless of f.ReturnType.
                if (this.CurrentContext.Zone == "Cognex.InSight.SmartAdaptCalculations"
                    && this.register.GetHandle(f.Name).Zone == "Cognex.InSight.SmartAdaptCalculations")
                {
                    this.completion.RegisterCustomType(typeof(Promise));

                    functionSpecification.ReturnType = DotNetToTypeSpecification.GetTypeSpecificationFor(this.typeDefinitions, typeof(Promise));
                }
                else if (f.ReturnType != null && f.ReturnType != typeof(void))
                {
                    functionSpecification.ReturnType = DotNetToTypeSpecification.GetTypeSpecificationFor(this.typeDefinitions, f.ReturnType);
                    this.completion.RegisterCustomType(f.ReturnType);
                }

                entity.Type = functionSpecification;

                // Entries are not deduplicated, so two functions with the same full name produce
                // two sibling entries.
                branch.Children.Add(entity);
            }
        }

        /// <summary>
        /// Walks every segment except the last from the root, reusing a child whose name matches
        /// exactly (case-sensitive) or creating a namespace node with null information, and returns
        /// the node that should hold the leaf. For ["SmartAdapt", "Math", "Add"] it returns the
        /// "Math" node under "SmartAdapt" under the root.
        /// </summary>
        CodeCompletionEntity GetOrCreateBranch(CodeCompletionEntity root, string[] path)
        {
            CodeCompletionEntity current = root;

            for (int i = 0; i < path.Length - 1; i++)
            {
                string namespacePart = path[i];

                // Any child with that name matches, including a function entity, so a function
                // named "Math" would become the parent of "Math.Add"; the first match wins.
                CodeCompletionEntity child = current.Children.FirstOrDefault(
                    c => c.Name == namespacePart);

                if (child != null)
                {
                    current = child;
                }
                else
                {
                    // Namespace nodes carry no information and no type; only leaf entries get a
                    // function specification.
                    child = new CodeCompletionEntity(namespacePart, null);
                    current.Children.Add(child);

                    current = child;
                }
            }

            return current;
        }
    }
}
