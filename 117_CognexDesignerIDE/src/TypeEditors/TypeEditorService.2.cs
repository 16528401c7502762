using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.IDE.TypeEditors
{
    /// <summary>
    /// Locates and creates the type editors that are exported to the environment.
    /// </summary>
    [Export(typeof(ITypeEditorService))]
    [Shared]
    internal class TypeEditorService : ITypeEditorService
    {
        /// <summary>
        /// One factory per exported editor; each CreateExport call produces a new editor instance
        /// rather than a shared one.
        /// </summary>
        private readonly IEnumerable<ExportFactory<ITypeEditor, TypeEditorMetadata>> m_typeEditors;

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeEditorService"/> class.
        /// </summary>
        /// <param name="typeEditors">The exported type editor factories.</param>
        [ImportingConstructor]
        public TypeEditorService([ImportMany] IEnumerable<ExportFactory<ITypeEditor, TypeEditorMetadata>> typeEditors)
        {
            m_typeEditors = typeEditors;
        }

        /// <summary>
        /// Determines whether an editor with the given id is available.
        /// </summary>
        /// <param name="id">The editor id.</param>
        public bool ContainsEditorForID(string id)
        {
            // Ids match case-insensitively, so "Color" and "color" name the same editor.
            return m_typeEditors.Any(factory => string.Equals(factory.Metadata.Id, id, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Determines whether an editor supporting the given type is available.
        /// </summary>
        /// <param name="type">The type to edit.</param>
        public bool ContainsEditorForType(Type type)
        {
            // A supported type matches when the requested type derives from or implements it, so
            // an editor for a base type also covers subclasses.
            return m_typeEditors
                .SelectMany(factory => factory.Metadata.SupportedTypes)
                .Any(supportedType => supportedType.IsAssignableFrom(type));
        }

        /// <summary>
        /// Creates the first editor that supports the given type.
        /// </summary>
        /// <param name="type">The type to edit.</param>
        public ITypeEditor CreateEditorByType(Type type)
        {
            // Factories are searched in the order the container supplies them, and the first match
            // wins; if two editors claim overlapping types, that order decides which one is
            // created.
            foreach (var factory in m_typeEditors)
            {
                Type[] supportedTypes = factory.Metadata.SupportedTypes;
                for (int i = 0; i < supportedTypes.Length; i++)
                {
                    if (supportedTypes[i].IsAssignableFrom(type))
                    {
                        return factory.CreateExport().Value;
                    }
                }
            }

            // Callers can check ContainsEditorForType first to avoid this exception.
            throw new ArgumentOutOfRangeException(nameof(type), "No type editor is available for the specified type.");
        }

        /// <summary>
        /// Creates the editor with the given id.
        /// </summary>
        /// <param name="id">The editor id.</param>
        public ITypeEditor CreateEditorById(string id)
        {
            foreach (var factory in m_typeEditors)
            {
                // Uses the same case-insensitive comparison as ContainsEditorForID, so the two
                // stay consistent.
                if (string.Equals(factory.Metadata.Id, id, StringComparison.OrdinalIgnoreCase))
                {
                    return factory.CreateExport().Value;
                }
            }

            throw new ArgumentOutOfRangeException(nameof(id), "No type editor is available for the specified id.");
        }
    }
}
