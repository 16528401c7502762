/*
 * Builds a JavaScript code-completion library of the functions in the current component context
 * and returns it as a Tern JS specification. When the context changes, the library is cleared and
 * rebuilt. Obsolete functions are dropped, and so are functions whose return or argument types the
 * JS supported-types check rejects. Each remaining function goes under a "Functions" node, with
 * intermediate nodes created for dotted names. Its argument and return types are registered as
 * custom types. RetrieveSpecification only reads what the last context change built.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.ProxyTypes;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.TypeSpecifications;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.VisionPro.IDE.Exports.Javascript
{
    [Export(typeof(ICodeCompletionProvider))]
    public class FunctionCompletionProvider : ComponentCompletionProvider
    {
        private readonly ISupportedTypes _jsSupportedTypes;

        private readonly CodeCompletionLibrary _library;

        private readonly IRegister _register;

        private readonly IScriptTypeDefinitions _typeDefinitions;

        [ImportingConstructor]
        public FunctionCompletionProvider([Import("JS")] IScriptTypeDefinitions typeDefinitions, IRegister register, [Import("JS")] ISupportedTypes jsSupportedTypes)
        {
            _typeDefinitions = typeDefinitions;
            _register = register;
            _jsSupportedTypes = jsSupportedTypes;
            // The library shares the JS type definitions that are also used below to convert .NET
            // argument and return types into type specifications.
            _library = new CodeCompletionLibrary("functions", _typeDefinitions);
        }

        public override string RetrieveSpecification()
        {
            return _library.ToTernJsSpecification();
        }

        protected override void ComponentContextChanged()
        {
            // Clearing first makes each rebuild replace the previous tree instead of appending to
            // it.
            _library.ClearCompletions();
            CodeCompletionEntity root = _library.Root;

            foreach (FunctionDescriptor item in base.CurrentContext.Functions.Where((FunctionDescriptor a) => !a.IsObsolete && IsValidFunction(a)))
            {
                string name = item.Name;
                // Example: a function named "Math.Add" splits into ["Functions", "Math", "Add"].
                // GetLastEntity returns the Math node under Functions, and the new leaf is named
                // "Add".
                string[] source = ($"Functions.{name}").Split('.');
                CodeCompletionEntity lastEntity = GetLastEntity(root, source);
                CodeCompletionEntity functionEntity = new CodeCompletionEntity(source.Last(), item.Information);
                FunctionTypeSpecification functionTypeSpecification = new FunctionTypeSpecification();
                ArgumentDescriptor[] arguments = item.Arguments;
                for (int i = 0; i < arguments.Length; i++)
                {
                    ArgumentDescriptor arg = arguments[i];
                    // Each argument type is both converted for the signature and registered, so
                    // the specification can describe it.
                    functionTypeSpecification.Parameters.Add(new KeyValuePair<string, ITypeSpecification>(arg.Name, DotNetToTypeSpecification.GetTypeSpecificationFor(_typeDefinitions, arg.Type)));
                    _library.RegisterCustomType(arg.Type);
                }
                // In the VisionPro zone, a function whose registered handle belongs to another
                // zone is shown as returning a Promise instead of its declared type, and Promise
                // is registered as a custom type.
                if (base.CurrentContext.Zone == "VisionPro" && _register.GetHandle(item.Name).Zone != "VisionPro")
                {
                    _library.RegisterCustomType(typeof(Promise));
                    functionTypeSpecification.ReturnType = DotNetToTypeSpecification.GetTypeSpecificationFor(_typeDefinitions, typeof(Promise));
                }
                else if (item.ReturnType != null && item.ReturnType != typeof(void))
                {
                    // Reached only for non-null, non-void return types; otherwise the signature is
                    // left with no return type.
                    functionTypeSpecification.ReturnType = DotNetToTypeSpecification.GetTypeSpecificationFor(_typeDefinitions, item.ReturnType);
                    _library.RegisterCustomType(item.ReturnType);
                }
                functionEntity.Type = functionTypeSpecification;
                lastEntity.Children.Add(functionEntity);
            }
        }

        /// <summary>
        /// Walks every part except the last one, reusing a child with an exactly matching name or
        /// creating one with no information, and returns the node that should hold the leaf.
        /// Functions sharing a prefix therefore share intermediate nodes. With a single part,
        /// mainEntity itself is returned.
        /// </summary>
        private CodeCompletionEntity GetLastEntity(CodeCompletionEntity mainEntity, string[] queryParts)
        {
            CodeCompletionEntity codeCompletionEntity = mainEntity;
            for (int i = 0; i < queryParts.Length - 1; i++)
            {
                string id = queryParts[i];
                CodeCompletionEntity childEntity = codeCompletionEntity.Children.FirstOrDefault((CodeCompletionEntity c) => c.Name == id);
                if (childEntity == null)
                {
                    childEntity = new CodeCompletionEntity(id, null);
                    codeCompletionEntity.Children.Add(childEntity);
                }
                codeCompletionEntity = childEntity;
            }
            return codeCompletionEntity;
        }

        /// <summary>
        /// Keeps a function only if its return type is null, void or supported and every argument
        /// type is supported. A function with no arguments passes the argument check.
        /// </summary>
        private bool IsValidFunction(FunctionDescriptor a)
        {
            if (a.ReturnType != null && a.ReturnType != typeof(void))
            {
                if (!_jsSupportedTypes.IsTypeSupported(a.ReturnType))
                {
                    return false;
                }
            }
            return a.Arguments.All((ArgumentDescriptor arg) => _jsSupportedTypes.IsTypeSupported(arg.Type));
        }
    }
}
