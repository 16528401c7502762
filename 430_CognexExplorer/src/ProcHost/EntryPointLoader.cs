/*
 * Turns an assembly file and an action name into a newly created entry point object, chosen from
 * the EntryPointAttribute instances declared on the loaded assembly. An attribute whose name
 * equals the action wins; otherwise one with a null or empty name serves as the default and its
 * type is written to the console; with neither, EntryPointNotFoundException is thrown.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Cognex.Dependency;
using Cognex.Explorer.Common;

namespace Cognex.Explorer.ProcHost
{
    internal class EntryPointLoader : IEntryPointLoader
    {
        private readonly IAssemblyLoader m_assemblyLoader;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EntryPointLoader(IAssemblyLoader assemblyLoader)
        {
            // Rejecting null here makes the failure surface at construction rather than at the
            // first Load call.
            if (assemblyLoader == null)
                throw new ArgumentNullException(GetString(144));

            m_assemblyLoader = assemblyLoader;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEntryPoint Load(string assemblyFile, string action)
        {
            // Load the assembly and collect its entry points
            var entryPointAttributes = m_assemblyLoader.LoadFile(assemblyFile).GetCustomAttributes<EntryPointAttribute>().ToArray();

            // Find an entry point that matches the action
            var entryPointAttribute =
                entryPointAttributes.FirstOrDefault(entryPointAttribute2 => entryPointAttribute2.EntryPointName == action);

            // The == comparison is ordinal and case-sensitive; when several attributes match, the
            // first in the returned order wins.
            if (entryPointAttribute != null)
                return (IEntryPoint)Activator.CreateInstance(entryPointAttribute.EntryPoint);

            entryPointAttribute = entryPointAttributes
                .FirstOrDefault(a => string.IsNullOrEmpty(a.EntryPointName));

            if (entryPointAttribute != null)
            {
                Console.WriteLine(GetString(176) + entryPointAttribute.EntryPoint.AssemblyQualifiedName);
                return (IEntryPoint)Activator.CreateInstance(entryPointAttribute.EntryPoint);
            }

            throw new EntryPointNotFoundException(Strings.ProcIpcHost_UnableToFindEntryPoint);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetString(int index)
        {
            return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(index);
        }
    }
}
