/*
 * Holds every imported type-editor export factory in one shared service, and creates editors
 * either by a case-insensitive id or by a type that one of an editor's supported types is
 * assignable from. The Contains methods use the same matching as the Create methods, so they can
 * be checked first, since a Create call throws ArgumentOutOfRangeException when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.IDE.TypeEditors
{
	[Export(typeof(ITypeEditorService))]
	[Shared]
	class TypeEditorService : ITypeEditorService
	{
		[ImportingConstructor]
		public TypeEditorService([ImportMany] IEnumerable<ExportFactory<ITypeEditor, TypeEditorMetadata>> typeEditors)
		{
			this.typeEditors = typeEditors;
		}

		public bool ContainsEditorForID(string id)
		{
			return this.typeEditors.Any(factory => String.Equals(factory.Metadata.Id, id, StringComparison.OrdinalIgnoreCase));
		}

		public bool ContainsEditorForType(Type type)
		{
			return this.typeEditors
				.SelectMany(t => t.Metadata.SupportedTypes)
				.Any(t => t.IsAssignableFrom(type));
		}

		/// <summary>
		/// The first factory in import order with a supported type assignable from the given type
		/// wins, so an editor that declares a base type also serves its derived types.
		/// </summary>
		public ITypeEditor CreateEditorByType(Type type)
		{
			foreach (var factory in this.typeEditors)
			{
				var supportedTypes = factory.Metadata.SupportedTypes;
				for (int i = 0; i < supportedTypes.Length; i++)
				{
					if (supportedTypes[i].IsAssignableFrom(type))
					{
						// Each call produces a new export, so every caller gets its own editor
						// instance.
						return factory.CreateExport().Value;
					}
				}
			}

			throw new ArgumentOutOfRangeException(nameof(type), "Unable to instaniate editor for invalid type");
		}

		public ITypeEditor CreateEditorById(string id)
		{
			foreach (var factory in this.typeEditors)
			{
				if (String.Equals(factory.Metadata.Id, id, StringComparison.OrdinalIgnoreCase))
				{
					return factory.CreateExport().Value;
				}
			}

			throw new ArgumentOutOfRangeException(nameof(id), "Unable to instaniate editor for invalid id");
		}

		private readonly IEnumerable<ExportFactory<ITypeEditor, TypeEditorMetadata>> typeEditors;
	}
}
