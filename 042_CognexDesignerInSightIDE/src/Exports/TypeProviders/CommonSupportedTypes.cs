namespace Cognex.Designer.InSight.IDE.Exports.TypeProviders
{
    using System;
    using System.Collections.Generic;
    using System.Composition;
    using System.Linq;

    using Cognex.Designer.Core.Internal.TypeLoader;
    using Cognex.Designer.Database;

    /// <summary>
    /// The common types supported by the IDE.
    /// </summary>
    [Shared]
    [Export(typeof(ISupportedTypes))]
    [Export("Tags", typeof(ISupportedTypes))]
    [Export("Scripts", typeof(ISupportedTypes))]
    public class CommonSupportedTypes : ISupportedTypes
    {
        /// <summary>
        /// The _Types.
        /// </summary>
        private readonly HashSet<Type> types;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommonSupportedTypes"/> class.
        /// </summary>
        public CommonSupportedTypes()
        {
            // The set is filled per instance; with [Shared], the same instance is used by all
            // importers of an export, so RegisterType calls are seen by all of them.
            this.types = new HashSet<Type>();
            this.RegisterType(typeof(bool));
            this.RegisterType(typeof(int));
            this.RegisterType(typeof(double));
            this.RegisterType(typeof(string));
            // DataSet is registered last; SupportedTypes follows HashSet order, which in practice
            // tracks insertion but is not guaranteed, so callers should not rely on the listed
            // order.
            this.RegisterType(typeof(DataSet));
        }

        /// <summary>
        /// The register type.
        /// </summary>
        /// <param name="t">
        /// The t.
        /// </param>
        public void RegisterType(Type t)
        {
            // HashSet.Add ignores a type that is already registered, so repeated calls never
            // produce duplicate entries.
            this.types.Add(t);
        }

        /// <summary>
        /// Gets the SupportedTypes.
        /// </summary>
        public IEnumerable<string> SupportedTypes => this.types.Select(p => p.AssemblyQualifiedName);

        /// <summary>
        /// Gets the default type.
        /// </summary>
        public Type DefaultType => typeof(bool);

        /// <summary>
        /// Gets the Types.
        /// </summary>
        public IEnumerable<Type> Types => this.types;

        public IEnumerable<Type> AvailableTypes => this.types;

        public bool IsTypeSupported(Type type) => this.types.Contains(type);
    }
}
