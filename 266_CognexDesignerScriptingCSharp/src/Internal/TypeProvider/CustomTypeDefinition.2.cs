using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Mono.Cecil;

namespace Cognex.Designer.Scripting.CSharp.Internal.TypeProvider
{

    /// <summary>
    /// Represents a real CLR type for autocompletion to show
    /// </summary>
    public class CustomTypeDefinition
    {

        #region Constructors and Destructors

        /// <summary>
        /// Copies all metadata at once so that completion data doesn't depend on the Cecil type
        /// staying loaded.
        /// </summary>
        public CustomTypeDefinition(TypeDefinition tr)
        {
            this.AssemblyFullName = tr.Module.Assembly.FullName;
            this.AssemblyQualifiedTypeName = tr.FullName + "," + tr.Module.Assembly.FullName;
            this.FullName = tr.FullName;
            this.IsValueType = tr.IsValueType;
            this.ModuleFullyQualifiedName = tr.Module.FullyQualifiedName;
            this.Name = tr.Name;
            this.Namespace = tr.Namespace;
            this.IsInterface = tr.IsInterface;
            this.IsClass = tr.IsClass;
            this.IsEnum = tr.IsEnum;
            this.HasGenericParameters = tr.HasGenericParameters;
            this.ModuleName = tr.Module.Name;
            // Copied into its own list, so the collection holds one entry per declared parameter,
            // in declaration order, and is empty for non-generic types.
            this.GenericParameters = new Collection<CustomGenericParameter>(tr.GenericParameters.Select(p => new CustomGenericParameter(p)).ToList());
            // Types built through the public constructor always count as explicitly referenced;
            // only the internal overload can set this to false.
            this.IsExplicitlyReferenced = true;

        }

        internal CustomTypeDefinition(TypeDefinition tr, bool isExplicitlyReferenced)
            : this(tr)
        {
            this.IsExplicitlyReferenced = isExplicitlyReferenced;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the Full path to the assembly that contains the type
        /// </summary>
        /// <value>
        /// The full name of the assembly.
        /// </value>
        public string AssemblyFullName { get; private set; }

        /// <summary>
        /// Gets the qualified underlying type.
        /// </summary>
        /// <value>
        /// The name of the qualified type.
        /// </value>
        public string AssemblyQualifiedTypeName { get; private set; }

        public string FullName { get; private set; }

        public Collection<CustomGenericParameter> GenericParameters { get; private set; }

        public bool HasGenericParameters { get; private set; }

        public bool IsClass { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is enum.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enum; otherwise, <c>false</c>.
        /// </value>
        public bool IsEnum { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is explicitly referenced.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is explicitly referenced; otherwise, <c>false</c>.
        /// </value>
        internal bool IsExplicitlyReferenced { get; private set; }

        /// <summary>
        /// Never assigned in the shown constructors, so it keeps its default of false.
        /// </summary>
        public bool IsGenericType { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is interface.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is interface; otherwise, <c>false</c>.
        /// </value>
        public bool IsInterface { get; private set; }

        public bool IsValueType { get; private set; }

        /// <summary>
        /// Path to the dll module file e.g. c:\mino.dll
        /// </summary>
        public string ModuleFullyQualifiedName { get; private set; }

        /// <summary>
        /// The module file name without path e.g. mino.dll
        /// </summary>
        public string ModuleName { get; private set; }

        public string Name { get; private set; }

        public string Namespace { get; private set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Identity is the assembly-qualified name only, so the same type name in two different
        /// assembly versions counts as two types.
        /// </summary>
        public override bool Equals(object obj)
        {

            var autoCompletionType = obj as CustomTypeDefinition;
            if (autoCompletionType == null)
            {
                return false;
            }

            return autoCompletionType.AssemblyQualifiedTypeName.Equals(this.AssemblyQualifiedTypeName);
        }

        /// <summary>
        /// Uses the same key as Equals so that the two stay consistent in hashed collections.
        /// </summary>
        public override int GetHashCode()
        {
            return AssemblyQualifiedTypeName.GetHashCode();
        }
        #endregion

    }
}
