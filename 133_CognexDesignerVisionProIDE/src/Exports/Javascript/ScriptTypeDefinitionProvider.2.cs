/*
 * Exports one shared object both as a code completion provider and as the "JS" script type
 * definitions, whose specification is the library's Tern.js output. Its helpers register types in
 * the library as enums or custom types and keep a type-to-specification map.
 */
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;
using System;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Exports.Javascript
{
	[Export(typeof(ICodeCompletionProvider))]
	[Export("JS", typeof(IScriptTypeDefinitions))]
	[Shared]
	public class ScriptTypeDefinitionProvider : ICodeCompletionProvider, IScriptTypeDefinitions
	{
		private readonly CodeCompletionLibrary _library;

		public int LoadPriority
		{
			get { return 1; }
		}

		public Dictionary<Type, ITypeSpecification> TypeSpecifications { get; private set; }

		public string RetrieveSpecification()
		{
			return _library.ToTernJsSpecification();
		}

		/// <summary>
		/// Ignores the new context, so the specification does not change with it.
		/// </summary>
		public void Update(ScriptContext newContext)
		{
		}

		private void AddTypeSpecification(Type type, ITypeSpecification specification)
		{
			if (type == null) throw new ArgumentNullException("type");
			if (specification == null) throw new ArgumentNullException("specification");
			// Duplicate types are rejected rather than overwritten, so each type maps to a single
			// specification.
			if (TypeSpecifications.ContainsKey(type)) throw new ArgumentException("package already added.", "type");
			TypeSpecifications.Add(type, specification);
		}

		private void RegisterType(Type t)
		{
			if (t.IsEnum)
			{
				_library.RegisterEnumType(t);
			}
			else
			{
				_library.RegisterCustomType(t);
			}
		}
	}
}
