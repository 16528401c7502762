/*
 * Hosts the designer plugin runtime. Shutdown tears down the bootstrapper. An assembly-resolve
 * handler finds dependencies the default probing misses.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.VisionPro.Common;
using Cognex.Diagnostics.Logging;
using StringTables;

namespace PluginHosting
{
	internal class PluginHost
	{
		public void Shutdown()
		{
			BootStrapper.Uninitialize();
		}

		private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
		{
			if (File.Exists(args.Name))
			{
				return Assembly.LoadFrom(args.Name);
			}
			string assemblyName = args.Name.Split(new char[]
			{
				','
			})[0];
			string[] searchPaths = new string[]
			{
				Environment.ExpandEnvironmentVariables(ResourceStrings.TIEfSXtFi0(1188))
			};
			string candidatePath = null;
			for (int n = 0; n < searchPaths.Length; n++)
			{
				candidatePath = Path.Combine(searchPaths[n], assemblyName + ResourceStrings.TIEfSXtFi0(1256));
				if (File.Exists(candidatePath))
				{
					return Assembly.LoadFrom(candidatePath);
				}
			}
			// Returning null tells the runtime this handler could not supply the assembly.
			return null;
		}

		private void LogError(string message)
		{
			PluginHost.logger.Error(message);
		}

		private readonly Application application;

		private static IGeneralProjectSettings projectSettings;

		private static ILogger logger;

		private static IProjectSource projectSource;

		private static IStartupInfo startupInfo;

		private static ISystemInformation systemInformation;
	}
}
