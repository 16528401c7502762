/*
 * Supplies the C# scripting type catalog and is exported under several contracts. The constructor
 * registers a fixed set of short-list types, aliases and resolver names. Unless the application is
 * deployed, it then starts a background task that loads assemblies. That task holds the shared
 * assembly lock and loads from four sources in order: selected files in the current directory,
 * every DLL in the runtime directory, the GAC, and plugin assembly paths. The runtime directory is
 * found from environment variables and normalized before use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Composition;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Plugin;
using Cognex.Designer.Scripting.CSharp;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.VisionPro;
using Cognex.Designer.VisionPro.Common.Properties;
using Cognex.Designer.VisionPro.Interfaces;

namespace Cognex.Designer.VisionPro.Common
{
	[Shared, Export(typeof(ICSharpTypeProvider)), Export("Scripts", typeof(ISupportedTypes)),
	 Export("SubTask", typeof(ISupportedTypes)), Export("Tags", typeof(ISupportedTypes)), Export(typeof(ISupportedTypes)),
	 Export(typeof(ITypeNameResolver)), Export(typeof(ITypeHistorySupport))]
	public class VProCSharpTypeProvider : CSharpTypeProvider
	{
		private readonly IPluginDataProvider _pluginDataProvider;
		private readonly Task _assemblyLoadingTask;

		[ImportingConstructor]
		public VProCSharpTypeProvider(IPluginDataProvider pluginDataProvider, IDeploymentStatus deploymentStatus)
		{
			_pluginDataProvider = pluginDataProvider;
			// Runs before the deployment check, so the hard-coded types are registered whether or
			// not any assemblies get loaded.
			RegisterHardCodedTypes();
			// When deployed, no task is started, so AssemblyLoadingTask returns null.
			if (deploymentStatus.IsDeployed) return;
			_assemblyLoadingTask = Task.Run(LoadAssemblies);
		}

		internal Task AssemblyLoadingTask
		{
			get { return _assemblyLoadingTask; }
		}
		private static string RuntimeDir
		{
			// Expands the %...% token still held in the chosen path, then unifies separators and
			// strips surrounding spaces and trailing separators.
			get { return NormalizePath(Environment.ExpandEnvironmentVariables(GetRuntimeDirectory())); }
		}

		static string GetRuntimeDirectory()
		{
			string runtimeDir = Environment.GetEnvironmentVariable("VPRO_RUNTIME");
			string archName = IntPtr.Size == 8 ? "x64" : "x86";
			string dir;
			// Probes %VPRO_RUNTIME%\runtime, then %VPRO_RUNTIME%\<arch>\runtime, then
			// %ProgramW6432%\<arch>\runtime, and returns the first that exists, still unexpanded.
			// A 64-bit process (IntPtr.Size 8) uses x64, so the second candidate becomes
			// %VPRO_RUNTIME%\x64\runtime.
			if (runtimeDir != null)
			{
				dir = Path.Combine("%VPRO_RUNTIME%", "runtime");
				if (Directory.Exists(Environment.ExpandEnvironmentVariables(dir)))
					return dir;

				dir = Path.Combine("%VPRO_RUNTIME%", $"{archName}\\runtime");
				if (Directory.Exists(Environment.ExpandEnvironmentVariables(dir)))
					return dir;
			}

			string programFilesDir = Environment.GetEnvironmentVariable("ProgramW6432");
			if (programFilesDir != null)
			{
				dir = Path.Combine($"%ProgramW6432%", $"{archName}\\runtime");
				if (Directory.Exists(Environment.ExpandEnvironmentVariables(dir)))
					return dir;
			}

			// If neither variable is set, this throws ApplicationException. Otherwise it throws
			// DirectoryNotFoundException, whose message names %VPRO_RUNTIME%\runtime even when
			// only ProgramW6432 was set.
			if (runtimeDir == null && programFilesDir == null)
				throw new ApplicationException("Cannot find path to runtime directory");

			throw new DirectoryNotFoundException(string.Format(Resources.TheDirectory0DoesNotExist,
				Path.Combine("%VPRO_RUNTIME%", "runtime")));
		}

		private static string NormalizePath(string path)
		{
			// Example: "C:/VPro/runtime/ " becomes "C:\VPro\runtime\" after the replace and Trim,
			// then "C:\VPro\runtime" after TrimEnd.
			return path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar).Trim()
				.TrimEnd(Path.DirectorySeparatorChar);
		}

		#region Private Methods

		private void RegisterHardCodedTypes()
		{
			AddToGeneralShortList(typeof(bool));
			AddToGeneralShortList(typeof(int));
			AddToGeneralShortList(typeof(double));
			AddToGeneralShortList(typeof(string));
			AddToGeneralShortList(typeof(DateTime));
			AddToGeneralShortList(typeof(byte[]));
			AddToGeneralShortList(typeof(object));
			AddToGeneralShortList(typeof (ICogImage));
			AddToGeneralShortList(typeof(ICogRecord));

			RegisterAlias(typeof(byte[]), "byte[]");
			RegisterAlias(typeof(long), "DataMatrixVeriDef");
			RegisterAlias(typeof(DateTime), "LabVIEW");
			RegisterAlias(typeof(object), "VBScript");
			RegisterAlias(typeof(int), "Java");
			RegisterAlias(typeof (ICogImage), "Quickbuild");
			RegisterAlias(typeof(ICogRecord), "ClassificationCandidateEx");

			SystemTypeResolver.Add("ICogImage", typeof(ICogImage));
			SystemTypeResolver.Add("ICogRecord", typeof(ICogRecord));
		}

		private void LoadAssemblies()
		{
			// Holding the lock across all four sources makes the whole load one unit against other
			// holders of AssemblyLock. An exception, such as one from locating the runtime
			// directory, ends the task and skips the later sources.
			lock (AssemblyLock)
			{
				LoadFromCurrentDirectory();
				LoadFromRuntimeDirectory();
				LoadFromGAC();
				LoadFromPlugins();
			}
		}

		private void LoadFromPlugins()
		{
			// With no provider, plugin assemblies are skipped and the other sources still load.
			if (_pluginDataProvider == null) return;

			foreach (PluginData pluginData in _pluginDataProvider.GetPluginData())
			{
				foreach (string assemblyPath in pluginData.AssemblyPaths)
				{
					LoadAssembly(assemblyPath, pluginData.PluginName, false);
				}
			}

		}

		private void LoadFromRuntimeDirectory()
		{
			string[] files = Directory.GetFiles(RuntimeDir, "*.dll");

			for (int i = 0; i < files.Length; i++)
			{
				string file = files[i];
				LoadAssembly(file, "Cognex Runtime", false);
			}
		}

		private void LoadFromCurrentDirectory()
		{
			// Only DLLs whose path ends, case-insensitively, with one of the listed names are
			// loaded, because the test is a suffix match on the full path.
			var assemblies = Directory.GetFiles(Environment.CurrentDirectory, "*.dll")
				.Where(file => new List<string>
				{
					"Cognex.DataMatrix.dll",
					"Cognex.PatInspe.dll",
					"Cognex.BarCodeVerification.dll",
					"Cognex.Parser.dll",
					"MivaNix.dll",
					"Cognex.VisionPro.Deep.Learning.dll",
                    "Cognex.VisionPro.Blobs.dll",
                    "Cognex.VisionPro.Caliper.dll",
                    "Cognex.VisionPro.ID.dll",
                    "Cognex.VisionPro.ToolGroup.dll"
                }.Any(asm => file.EndsWith(asm, StringComparison.InvariantCultureIgnoreCase)));

			foreach (string file in assemblies)
			{
				LoadAssembly(file, "Cognex Assemblies", false);
			}
		}

		#endregion

	}
}
