/*
 * Captures a Mono.Cecil type reference as a flat snapshot of names, module and assembly identity,
 * generic parameters and kind flags, all set once in the constructor. Equality and hashing both
 * use only the assembly-qualified name, built from the assembly full name and the type's full
 * name, so separately built instances for the same type compare equal and collapse in hash-based
 * sets.
 */
using Mono.Cecil;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Cognex.Designer.Core.Internal.TypeLoader
{
    public class CustomTypeDefinition
    {
        public string Name { get; private set; }
        public string Namespace { get; private set; }
        public bool IsGenericType { get; private set; }
        public string FullName { get; private set; }
        public string ModuleFullyQualifiedName { get; private set; }
        public string AssemblyFullName { get; private set; }
        public Collection<CustomGenericParameter> GenericParameters { get; private set; }
        public bool HasGenericParameters { get; private set; }
        public string ModuleName { get; private set; }

        public bool IsEnum { get; private set; }
        public bool IsValueType { get; private set; }
        public bool IsInterface { get; private set; }
        public bool IsClass { get; private set; }
        public string AssemblyQualifiedTypeName { get; private set; }

        /// <summary>
        /// Set only from the constructor argument, and false unless the caller passes true.
        /// </summary>
        internal bool IsExplicitlyReferenced { get; private set; }

        public override bool Equals(object obj)
        {
            CustomTypeDefinition otherType = obj as CustomTypeDefinition;
            if (otherType == null)
            {
                return false;
            }
            else
            {
                return otherType.AssemblyQualifiedTypeName.Equals(this.AssemblyQualifiedTypeName);
            }
        }

        public override int GetHashCode()
        {
            return this.AssemblyQualifiedTypeName.GetHashCode();
        }

        /// <summary>
        /// A null type leaves every property at its default: null strings and false flags.
        /// </summary>
        public CustomTypeDefinition(TypeReference type, bool isExplicitlyReferenced = false)
        {
            IsExplicitlyReferenced = isExplicitlyReferenced;

            if (type != null)
            {
                // Null when the reference is not a definition, such as a plain unresolved
                // reference; the kind flags below then stay false, while IsValueType is still
                // copied.
                var typeDefinition = type as TypeDefinition;

                this.Name = type.Name;
                this.Namespace = type.Namespace;
                this.FullName = type.FullName;

                this.ModuleFullyQualifiedName = type.Module.FullyQualifiedName;
                this.AssemblyFullName = type.Module.Assembly.FullName;

                this.HasGenericParameters = type.HasGenericParameters;
                if (type.HasGenericParameters)
                {
                    // Stays null when the type has no generic parameters, so check
                    // HasGenericParameters first.
                    this.GenericParameters = new Collection<CustomGenericParameter>(type.GenericParameters.Select(a => new CustomGenericParameter(a)).ToList());
                }

                this.ModuleName = type.Module.Name;

                this.IsValueType = type.IsValueType;
                if (typeDefinition != null)
                {
                    this.IsEnum = typeDefinition.IsEnum;
                    this.IsInterface = typeDefinition.IsInterface;
                    // Anything that is neither an interface nor an enum counts as a class here, so
                    // a struct gets both IsValueType and IsClass set to true.
                    this.IsClass = !typeDefinition.IsInterface && !typeDefinition.IsEnum;
                }

                this.AssemblyQualifiedTypeName = type.Module.Assembly.FullName + LanguageSpecification.ASSEMBLY_QUALIFIED_TYPENAME_SEPARATOR + this.FullName;
            }
        }
    }
}
