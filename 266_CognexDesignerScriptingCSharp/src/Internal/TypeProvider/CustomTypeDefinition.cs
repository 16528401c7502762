/*
 * Describes a type read from Mono.Cecil metadata: its names, assembly and module, its kind flags
 * and its generic parameters. Instances are equal when their assembly-qualified type names are
 * equal, and the hash uses that same name.
 */
using System.Collections.ObjectModel;
using Mono.Cecil;


namespace Cognex.Designer.Scripting.CSharp.Internal.TypeProvider
{
    public partial class CustomTypeDefinition
    {
        /// <summary>
        /// Builds the definition through the other constructor, then records whether the type was
        /// referenced explicitly.
        /// </summary>
        internal CustomTypeDefinition(TypeDefinition tr, bool isExplicitlyReferenced)
            : this(tr)
        {
            this.IsExplicitlyReferenced = isExplicitlyReferenced;
        }

        public string AssemblyFullName { get; private set; }
        public string AssemblyQualifiedTypeName { get; private set; }
        public string FullName { get; private set; }
        public Collection<CustomGenericParameter> GenericParameters { get; private set; }
        public bool HasGenericParameters { get; private set; }
        public bool IsClass { get; private set; }
        public bool IsEnum { get; private set; }
        /// <summary>
        /// This flag is internal and set only by this constructor.
        /// </summary>
        internal bool IsExplicitlyReferenced { get; private set; }
        public bool IsGenericType { get; private set; }
        public bool IsInterface { get; private set; }
        public bool IsValueType { get; private set; }
        public string ModuleFullyQualifiedName { get; private set; }
        public string ModuleName { get; private set; }
        public string Name { get; private set; }
        public string Namespace { get; private set; }

        public override bool Equals(object obj)
        {
            CustomTypeDefinition ctd = obj as CustomTypeDefinition;

            // The comparison is ordinal and case-sensitive, and no other property is compared. So
            // two definitions with the same assembly-qualified name are equal even if other
            // properties differ.
            return ctd != null && ctd.AssemblyQualifiedTypeName.Equals(AssemblyQualifiedTypeName);
        }

        public override int GetHashCode()
        {
            // The hash uses the same name as Equals, so equal definitions hash alike.
            return AssemblyQualifiedTypeName.GetHashCode();
        }
    }
}
