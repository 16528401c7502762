/*
 * Supplies the C# scripting layer with known types and loaded assemblies. The constructor first
 * adds common types to the general short list, registers their aliases, and maps the ICogImage and
 * ICogRecord names in SystemTypeResolver. Unless the deployment is flagged as deployed, it then
 * loads assemblies on a background task while holding AssemblyLock. That task reads, in order, the
 * working directory, the VisionPro AssemblyService folder, the GAC and the plugin data. Because of
 * the Shared attribute, one instance serves every exported contract.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Plugin;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.VisionPro.Common.Properties;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Common
{
    #region [VPro C# Type Provider]
    [Export(typeof(ITypeNameResolver))]
    [Export(typeof(ITypeHistorySupport))]
    [Export("SubTask", typeof(ISupportedTypes))]
    [Export("Scripts", typeof(ISupportedTypes))]
    [Export("Tags", typeof(ISupportedTypes))]
    [Export(typeof(ICSharpTypeProvider))]
    [Export(typeof(ISupportedTypes))]
    [Shared]
    public class VProCSharpTypeProvider : CSharpTypeProvider
    {
        private readonly IPluginDataProvider _pluginDataProvider;
        /// <summary>
        /// Stays null when the constructor returns early for a deployed system, so anyone awaiting
        /// AssemblyLoadingTask must handle null.
        /// </summary>
        private readonly Task _assemblyLoadingTask;

        [ImportingConstructor]
        public VProCSharpTypeProvider(IPluginDataProvider pluginDataProvider, IDeploymentStatus deploymentStatus)
        {
            _pluginDataProvider = pluginDataProvider;

            AddToGeneralShortList(typeof(bool));
            AddToGeneralShortList(typeof(int));
            AddToGeneralShortList(typeof(double));
            AddToGeneralShortList(typeof(string));
            AddToGeneralShortList(typeof(DateTime));
            AddToGeneralShortList(typeof(byte[]));
            AddToGeneralShortList(typeof(object));
            AddToGeneralShortList(typeof(ICogImage));
            AddToGeneralShortList(typeof(ICogRecord));

            RegisterAlias(typeof(byte[]), "byte[]");
            RegisterAlias(typeof(long), "long");
            RegisterAlias(typeof(DateTime), "DateTime");
            RegisterAlias(typeof(object), "object");
            RegisterAlias(typeof(int), "int");
            RegisterAlias(typeof(ICogImage), "ICogImage");
            RegisterAlias(typeof(ICogRecord), "ICogRecord");

            // Lets the bare names "ICogImage" and "ICogRecord" resolve to the VisionPro
            // interfaces.
            SystemTypeResolver.Add("ICogImage", typeof(ICogImage));
            SystemTypeResolver.Add("ICogRecord", typeof(ICogRecord));

            // When deployed, no assemblies are loaded, and the short list and aliases above are
            // the only registrations.
            if (deploymentStatus.IsDeployed)
            {
                return;
            }

            // Runs in the background so construction does not block. Any exception from the
            // loaders, such as a missing VisionPro folder, ends up in the task and is not thrown
            // by the constructor. The lock is held for the whole sequence.
            _assemblyLoadingTask = Task.Run(() =>
            {
                lock (AssemblyLock)
                {
                    LoadAssembliesFromInstallDirectory();
                    LoadOnlyVProAssemblies();
                    LoadFromGAC();
                    LoadFromPluginDatas();
                }
            });
        }

        internal Task AssemblyLoadingTask => _assemblyLoadingTask;

        /// <summary>
        /// Evaluated on every access, so it throws whenever GetVProPathFromEnv finds no usable
        /// folder.
        /// </summary>
        private static string VProAssembliesFolder => Normalize(Environment.ExpandEnvironmentVariables(GetVProPathFromEnv()));

        #region [VPro SDK Assemblies]
        private void LoadOnlyVProAssemblies()
        {
            var files = Directory.GetFiles(VProAssembliesFolder, "*.dll");

            foreach (var file in files)
            {
                // Every DLL in the folder is passed "BaslerTL.NET" as the second argument,
                // whatever its file name.
                LoadAssembly(file, "BaslerTL.NET", false);
            }
        }

        private void LoadAssembliesFromInstallDirectory()
        {
            var files = Directory.GetFiles(Environment.CurrentDirectory, "*.dll");

            var VProPrefixes = new List<string>
            {
                "BaslerTL.NET",
                "Cognex.",
                "NLog",
                "Microsoft.",
                "Accessibility_Cognex",
                "Keyence_Cognex",
                "KepwareOPC_COGNEX_Wrapper",
                "System.ServiceProcess",
                "YamahaRCX_Cognex",
                "KawasakiRCX_Cognex",
                "FanucRJ3iB_COGNEX",
                "DRAVEVIO_COGNEX_Wrapper"
            };

            // Matches file names by prefix, ignoring case, so "cognex.visionpro.dll" matches
            // "Cognex.". DLLs with no listed prefix are skipped.
            foreach (var file in files.Where(file => VProPrefixes.Any(asm => Path.GetFileName(file).StartsWith(asm, StringComparison.InvariantCultureIgnoreCase))))
            {
                LoadAssembly(file, string.Empty, false);
            }
        }
        #endregion

        #region [Additional PlugIn Assemblies]
        private void LoadFromPluginDatas()
        {
            if (_pluginDataProvider == null)
            {
                return;
            }

            foreach (var pluginData in _pluginDataProvider.GetPluginData())
            {
                foreach (var file in pluginData.AssemblyPaths)
                {
                    LoadAssembly(file, pluginData.PluginName, false);
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns the path with the variable still unexpanded, and the caller expands it. For a
        /// 64-bit process with COGNEX_VISIONPRO set but no bin\AssemblyService folder, the next try
        /// is %COGNEX_VISIONPRO%\x64\AssemblyService, and after that
        /// %VPRO_ROOT%\x64\AssemblyService.
        /// </summary>
        private static string GetVProPathFromEnv()
        {
            string path;

            var COGNEX_VISIONPRO = Environment.GetEnvironmentVariable("COGNEX_VISIONPRO");
            // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one.
            var platformFolder = IntPtr.Size == 8 ? "x64" : "x86";

            if (COGNEX_VISIONPRO != null)
            {
                path = Path.Combine(@"%COGNEX_VISIONPRO%", @"bin\AssemblyService");
                if (Directory.Exists(Environment.ExpandEnvironmentVariables(path)))
                {
                    return path;
                }

                path = Path.Combine(@"%COGNEX_VISIONPRO%", platformFolder + @"\AssemblyService");
                if (Directory.Exists(Environment.ExpandEnvironmentVariables(path)))
                {
                    return path;
                }
            }

            var VPRO_ROOT = Environment.GetEnvironmentVariable("VPRO_ROOT");
            if (VPRO_ROOT != null)
            {
                path = Path.Combine(@"%VPRO_ROOT%", platformFolder + @"\AssemblyService");
                if (Directory.Exists(Environment.ExpandEnvironmentVariables(path)))
                {
                    return path;
                }
            }

            // Only when neither variable exists. If a variable exists but none of the folders do,
            // the next exception is thrown instead.
            if (COGNEX_VISIONPRO == null && VPRO_ROOT == null)
            {
                throw new ApplicationException("The environment variable COGNEX_VISIONPRO does not exist.");
            }

            // The message always names the COGNEX_VISIONPRO bin path, even when only VPRO_ROOT was
            // set.
            throw new DirectoryNotFoundException(string.Format(Properties.Resources.TheDirectory0DoesNotExist,
                Path.Combine(@"%COGNEX_VISIONPRO%", @"bin\AssemblyService")));
        }

        private static string Normalize(string path)
        {
            // Replaces separators before trimming, so "C:/VPro/bin/ " becomes "C:\VPro\bin".
            return path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar).Trim()
                .TrimEnd(Path.DirectorySeparatorChar);
        }
    }
    #endregion
}
