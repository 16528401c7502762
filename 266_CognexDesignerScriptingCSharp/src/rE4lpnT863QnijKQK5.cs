/*
 * Declares contracts for C# scripting: the language identifier constant, a script service that
 * exposes C# script settings, a string reference resolver, and a type provider covering registered
 * assemblies and types, a general short list, type aliases, array dimensions, and pending
 * reference changes with commit and rollback. Small enums describe add/remove actions and kinds of
 * type entries.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Scripting.CSharp;
using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Designer.Scripting.CSharp.Internal.Resolvers;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using ICSharpCode.NRefactory;
using ICSharpCode.NRefactory.CSharp.Resolver;
using ICSharpCode.NRefactory.CSharp.TypeSystem;
using ICSharpCode.NRefactory.TypeSystem;
using Mono.Cecil;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Windows;

namespace Cognex.Designer.Scripting.CSharp
{
    public static class CSharpLanguage
    {
        /// <summary>
        /// Being a const, this value is copied into calling assemblies at compile time, so changing
        /// it requires rebuilding them.
        /// </summary>
        public const string LanguageID = "C#";
    }
}

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    public interface ICSharpScriptService : IProjectSettingHost
    {
        CSharpScriptSettings Settings
        {
            get;
            set;
        }
    }
}

namespace Cognex.Designer.Scripting.CSharp.Internal.Resolvers
{
    public interface IReferenceResolver
    {
        /// <summary>
        /// Maps one reference string to another string; the contract fixes no result for references
        /// it cannot resolve.
        /// </summary>
        string ResolveReference(string reference);
    }
}

namespace Cognex.Designer.Scripting.CSharp.Internal.TypeProvider
{
    public enum AddRemove
    {
        Add,
        Remove,
        /// <summary>
        /// Add is the first member, so default(AddRemove) is Add rather than None.
        /// </summary>
        None
    }
    public interface ICSharpTypeProvider : ISupportedTypes, ITypeHistorySupport, ITypeNameResolver
    {
        IExternalReferenceProvider ExternalReferenceProvider
        {
            get;
            set;
        }

        IEnumerable<TypeWrapper> GeneralShortList
        {
            get;
        }

        /// <summary>
        /// An ObservableCollection raises change notifications, so bound views update as items are
        /// added or removed.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<NonCommitedAssembly> NonCommitedReferences
        {
            get;
        }

        IEnumerable<CustomAssemblyDefinition> RegisteredAssemblies
        {
            get;
        }

        IEnumerable<CustomTypeDefinition> RegisteredTypes
        {
            get;
        }

        bool AddToGeneralShortList(Type t);

        System.Collections.Generic.List<CustomAssemblyDefinition> CommitReferenceChanges();

        string GetAliasFor(CustomTypeDefinition typeDescription);

        /// <summary>
        /// GetArrayDimension returns the same int[] type, so its result can be passed here as the
        /// dimension argument.
        /// </summary>
        string GetAliasFor(CustomTypeDefinition typeDescription, int[] arrayDimension);

        int[] GetArrayDimension(Type predefinedType);

        CustomAssemblyDefinition GetAssemblyDefinition(string assemblyPath, string category, bool isExternal);

        bool IsInternalAssembly(string assemblyName);

        CustomAssemblyDefinition LoadAssembly(string assemblyPath, string caption, bool isExternal);

        /// <summary>
        /// Unlike the overload above, this takes a single reference string with no caption or
        /// external flag.
        /// </summary>
        CustomAssemblyDefinition LoadAssembly(string reference);

        CustomTypeDefinition ResolveType(Type t);

        void RollbackReferenceChanges();

        AssemblyValidationResult ValidateAssemblies(IEnumerable<string> enumerable);
    }

    /// <summary>
    /// Holds external references as strings with add, remove and membership checks.
    /// </summary>
    public interface IExternalReferenceProvider
    {
        IEnumerable<string> ExternalReferences
        {
            get;
        }

        void Add(string p);

        bool ContainsReference(string assembly);

        void Remove(string p);
    }

    public enum InstanceDescription
    {
        Class,
        Enum,
        Interface,
        Struct,
        Namespace,
        /// <summary>
        /// Class is the first member, so default(InstanceDescription) is Class, not Unknown.
        /// </summary>
        Unknown
    }
}
