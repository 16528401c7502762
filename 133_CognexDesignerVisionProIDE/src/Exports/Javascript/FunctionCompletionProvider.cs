using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.TypeLoader;
using System.Composition;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
using System.Linq;
using System;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.TypeSpecifications;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.ProxyTypes;
using System.Collections.Generic;

namespace Cognex.Designer.VisionPro.IDE.Exports.Javascript
{
	#region [ Using ... ]

	#endregion

	/// <summary>
	/// Represents the <see cref="FunctionCompletionProvider"/> class.
	/// </summary>
	[Export(typeof(ICodeCompletionProvider))]
	public class FunctionCompletionProvider : ComponentCompletionProvider
	{
		/// <summary>
		/// The types supported by JavaScript.
		/// </summary>
		private readonly ISupportedTypes jsSupportedTypes;

		/// <summary>
		/// The code completion library.
		/// </summary>
		private readonly CodeCompletionLibrary library;

		/// <summary>
		/// The registry.
		/// </summary>
		private readonly IRegister register;

		/// <summary>
		/// The definitions of scripting types.
		/// </summary>
		private readonly IScriptTypeDefinitions typeDefinitions;

		/// <summary>
		/// The constructor of <see cref="FunctionCompletionProvider"/> class.
		/// </summary>
		/// <param name="typeDefinitions">The definitions of scripting types.</param>
		/// <param name="register">The register.</param>
		/// <param name="jsSupportedTypes">The <see cref="ISupportedTypes"/>.</param>
		[ImportingConstructor]
		public FunctionCompletionProvider([Import("JS")] IScriptTypeDefinitions typeDefinitions, IRegister register, [Import("JS")] ISupportedTypes jsSupportedTypes)
		{
			this.typeDefinitions = typeDefinitions;
			this.register = register;
			this.jsSupportedTypes = jsSupportedTypes;

			library = new CodeCompletionLibrary("Functions", typeDefinitions);
		}

		/// <summary>
		/// Retrieves the specification.
		/// </summary>
		public override string RetrieveSpecification()
		{
			// Reflects the library as last built by ComponentContextChanged.
			return library.ToTernJsSpecification();
		}

		/// <summary>
		/// The current component context has changed.
		/// </summary>
		protected override void ComponentContextChanged()
		{
			// The library is rebuilt on every context change so completions from the previous
			// context do not linger.
			library.ClearCompletions();

			var functions = CurrentContext.Functions.Where(a => !a.IsObsolete && IsFunctionSupported(a));

			foreach (var function in functions)
			{
				// The "Functions." prefix roots every entry under one node. For example
				// "Math.Sqrt" splits into "Functions", "Math" and "Sqrt".
				var parts = (@"Functions." + function.Name).Split('.');
				var parent = library.Root;

				parent = AddToLibrary(parent, parts);

				var last = parts.Last();
				var entity = new CodeCompletionEntity(last, function.Information);

				var functionSpecification = new FunctionTypeSpecification();

				var arguments = function.Arguments.ToArray();

				for (var index = 0; index < arguments.Length; index++)
				{
					var argument = arguments[index];

					functionSpecification.Parameters.Add(new KeyValuePair<string, ITypeSpecification>(argument.Name, DotNetToTypeSpecification.GetTypeSpecificationFor(typeDefinitions, argument.Type)));

					library.RegisterCustomType(argument.Type);
				}

				// In the "Static" zone, a function whose registered handle is in another zone is
				// typed as returning a Promise, whatever its declared return type. Promise is
				// registered first so the specification can resolve it.
				if (CurrentContext.Zone == "Static" && register.GetHandle(function.Name).Zone != "Static")
				{
					library.RegisterCustomType(typeof(Promise));

					functionSpecification.ReturnType = DotNetToTypeSpecification.GetTypeSpecificationFor(typeDefinitions, typeof(Promise));
				}
				else if (function.ReturnType != null && function.ReturnType != typeof(void))
				{
					functionSpecification.ReturnType = DotNetToTypeSpecification.GetTypeSpecificationFor(typeDefinitions, function.ReturnType);

					library.RegisterCustomType(function.ReturnType);
				}

				entity.Type = functionSpecification;

				parent.Children.Add(entity);
			}
		}

		/// <summary>
		/// Adds missing parent entities to library.
		/// </summary>
		/// <param name="root">The root entity.</param>
		/// <param name="parts">The parts of tokens.</param>
		/// <returns>The <see cref="CodeCompletionEntity"/>.</returns>
		private CodeCompletionEntity AddToLibrary(CodeCompletionEntity root, string[] parts)
		{
			var current = root;

			// Stops before the last part, which the caller adds as the function leaf. Functions
			// sharing a prefix reuse the same parent node, matched by name.
			for (var index = 0; index < parts.Length - 1; index++)
			{
				var name = parts[index];

				var entity = current.Children.FirstOrDefault(c => c.Name == name);

				if (entity == null)
				{
					// Intermediate nodes carry no information; only leaves hold function details.
					entity = new CodeCompletionEntity(name, null);

					current.Children.Add(entity);
				}

				current = entity;
			}

			return current;
		}

		/// <summary>
		/// Determines whether the function is supported.
		/// </summary>
		/// <param name="item">The <see cref="FunctionDescriptor"/>.</param>
		private bool IsFunctionSupported(FunctionDescriptor item)
		{
			// A null or void return never excludes a function. A function with no arguments passes
			// the argument check, since All is true on an empty sequence.
			if (item.ReturnType != null && item.ReturnType != typeof(void) && !jsSupportedTypes.IsTypeSupported(item.ReturnType))
			{
				return false;
			}

			return item.Arguments.All(a => jsSupportedTypes.IsTypeSupported(a.Type));
		}
	}
}
