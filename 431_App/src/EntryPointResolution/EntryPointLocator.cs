/*
 * Loads an assembly through the injected loader, reads its assembly-level entry point attributes
 * and creates an instance of the type named by the attribute whose name equals the requested
 * action. If no name matches, an attribute with a null or empty name serves as the default, and an
 * exception is thrown when neither exists.
 */
using EntryPointResolution;
using System;
using System.Linq;
using System.Reflection;

namespace EntryPointResolution
{
	internal class EntryPointLocator : PluginLoading.IEntryPointResolver
	{
		private readonly Cognex.Dependency.IAssemblyLoader assemblyLoader;

		/// <summary>
		/// A null loader is rejected here so ResolveEntryPoint can call it without further checks.
		/// </summary>
		public EntryPointLocator(Cognex.Dependency.IAssemblyLoader loader)
		{
			if (loader == null)
			{
				throw new ArgumentNullException(nameof(loader));
			}
			this.assemblyLoader = loader;
		}

		public Cognex.Explorer.Common.IEntryPoint ResolveEntryPoint(string assemblyPath, string action)
		{
			Cognex.Explorer.Common.EntryPointAttribute[] array = this.assemblyLoader.LoadFile(assemblyPath).GetCustomAttributes<Cognex.Explorer.Common.EntryPointAttribute>().ToArray<Cognex.Explorer.Common.EntryPointAttribute>();
			// The comparison is exact and case-sensitive, and the first match wins when several
			// attributes share a name.
			Cognex.Explorer.Common.EntryPointAttribute entryPointAttribute = array.FirstOrDefault((Cognex.Explorer.Common.EntryPointAttribute attribute) => attribute.EntryPointName == action);
			if (entryPointAttribute != null)
			{
				// Activator needs a parameterless constructor, and the cast throws if the type
				// does not implement IEntryPoint.
				return (Cognex.Explorer.Common.IEntryPoint)Activator.CreateInstance(entryPointAttribute.EntryPoint);
			}
			// This is reached only when no attribute name matched the action.
			Cognex.Explorer.Common.EntryPointAttribute entryPointAttribute2 = array.FirstOrDefault((Cognex.Explorer.Common.EntryPointAttribute attribute) => string.IsNullOrEmpty(attribute.EntryPointName));
			if (entryPointAttribute2 == null)
			{
				throw new EntryPointNotFoundException(Cognex.Explorer.ProcHost.Strings.ProcIpcHost_UnableToFindEntryPoint);
			}
			Console.WriteLine("Found default entry point: " + entryPointAttribute2.EntryPoint.AssemblyQualifiedName);
			return (Cognex.Explorer.Common.IEntryPoint)Activator.CreateInstance(entryPointAttribute2.EntryPoint);
		}
	}
}
