// Stands in for NRefactory's type system namespaces (ICSharpCode.NRefactory.TypeSystem, ….CSharp.TypeSystem,
// ….CSharp.Resolver) as far as the parts name them: the type of the type system, the parsed file (its name and its
// parse errors), the symbols (entities, members, parameters, type definitions) and their documentation, and the
// resolver. No type system stands behind them: nothing here loads assemblies or resolves code.
namespace ICSharpCode.NRefactory.TypeSystem
{
    using System.Collections.Generic;

    public interface IType
    {
        string Name { get; }

        string FullName { get; }

        /// <summary>The type's definition, or null for a type that has none (a type parameter, an unknown type).</summary>
        ITypeDefinition GetDefinition();
    }

    public interface ITypeParameter : IType
    {
    }

    public interface INamespace : ISymbol
    {
    }

    /// <summary>A member as parsed, before it is resolved.</summary>
    public interface IUnresolvedMember
    {
        string Name { get; }
    }

    /// <summary>A type definition as parsed, before it is resolved.</summary>
    public interface IUnresolvedTypeDefinition
    {
    }

    public enum SymbolKind
    {
        None,
        Module,
        TypeDefinition,
        Field,
        Property,
        Indexer,
        Event,
        Method,
        Operator,
        Constructor,
        Destructor,
        Accessor,
        Namespace,
        Variable,
        Parameter,
        TypeParameter,
    }

    public enum TypeKind
    {
        Other,
        Class,
        Interface,
        Struct,
        Delegate,
        Enum,
    }

    public interface ISymbol
    {
        SymbolKind SymbolKind { get; }

        string Name { get; }
    }

    public interface IAttribute
    {
        IType AttributeType { get; }
    }

    /// <summary>A type or member: its declaring type, attributes and documentation.</summary>
    public interface IEntity : ISymbol
    {
        IType DeclaringType { get; }

        IList<IAttribute> Attributes { get; }

        ICSharpCode.NRefactory.Documentation.DocumentationComment Documentation { get; }
    }

    public interface ITypeDefinition : IType, IEntity
    {
        TypeKind Kind { get; }
    }

    public interface IMember : IEntity
    {
        IType ReturnType { get; }
    }

    public interface IEvent : IMember
    {
    }

    public interface IVariable : ISymbol
    {
        IType Type { get; }
    }

    public interface IParameter : IVariable
    {
    }

    public interface IParameterizedMember : IMember
    {
        IList<IParameter> Parameters { get; }
    }

    public enum ErrorType
    {
        Unknown,
        Error,
        Warning,
    }

    /// <summary>A parsed file as the type system holds it: its name and the errors its parse gave.</summary>
    public interface IUnresolvedFile
    {
        string FileName { get; }

        IList<ICSharpCode.NRefactory.CSharp.Error> Errors { get; }
    }
}

namespace ICSharpCode.NRefactory.TypeSystem.Implementation
{
    using System.Collections.Generic;

    /// <summary>A type definition as the type system resolves it.</summary>
    public class DefaultResolvedTypeDefinition : ITypeDefinition
    {
        public DefaultResolvedTypeDefinition(string name, TypeKind kind)
        {
            this.Name = name;
            this.Kind = kind;
        }

        public TypeKind Kind { get; }

        public string Name { get; }

        public string FullName => this.DeclaringType != null ? this.DeclaringType.FullName + "." + this.Name : this.Name;

        public ITypeDefinition GetDefinition() => this;

        public SymbolKind SymbolKind => SymbolKind.TypeDefinition;

        public IType DeclaringType { get; set; }

        public IList<IAttribute> Attributes { get; } = new List<IAttribute>();

        public ICSharpCode.NRefactory.Documentation.DocumentationComment Documentation { get; set; }
    }
}

namespace ICSharpCode.NRefactory.Documentation
{
    /// <summary>An entity's XML documentation; its text is the XML.</summary>
    public class DocumentationComment
    {
        public DocumentationComment(string xml)
        {
            this.Xml = xml ?? string.Empty;
        }

        public string Xml { get; }

        public override string ToString() => this.Xml;
    }
}

namespace ICSharpCode.NRefactory.CSharp.TypeSystem
{
    /// <summary>Where a C# name is resolved (the compilation, the current type and member); the stand-in holds none.</summary>
    public class CSharpTypeResolveContext
    {
    }

    public class CSharpUnresolvedFile : ICSharpCode.NRefactory.TypeSystem.IUnresolvedFile
    {
        public string FileName { get; set; }

        public System.Collections.Generic.IList<ICSharpCode.NRefactory.CSharp.Error> Errors { get; } = new System.Collections.Generic.List<ICSharpCode.NRefactory.CSharp.Error>();

        /// <summary>Where names at the location resolve; the stand-in's context holds nothing.</summary>
        public CSharpTypeResolveContext GetTypeResolveContext(ICSharpCode.NRefactory.TypeSystem.ICompilation compilation, TextLocation location)
        {
            return new CSharpTypeResolveContext();
        }
    }
}

namespace ICSharpCode.NRefactory.CSharp.Resolver
{
    public class CSharpResolver
    {
    }
}
