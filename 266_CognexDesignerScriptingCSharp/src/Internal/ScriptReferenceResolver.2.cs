/*
 * Keeps a static catalogue of assembly references for scripts and turns reference names into file
 * paths. The registration methods add ReferenceItem entries (group, file name, folder) to
 * AvailableReferences, skipping names that match SystemReferences. ResolveReference tries the name
 * as an existing path first. It then tries each resolver in the order InitializeResolvers added
 * them, then the external reference settings, and returns an empty string if nothing matches. All
 * state lives in static lists shared by every caller.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Scripting.CSharp.Internal.Resolvers;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.ServiceLocator;
using Cognex.Diagnostics.Services;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.Core;
using Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences;


namespace Cognex.Designer.Scripting.CSharp.Internal
{
    public abstract class ScriptReferenceResolver
    {
        /// <summary>
        /// Catalogue of selectable references filled by RegisterSingleReference; each entry holds
        /// the bare file name, with its directory split off into FolderPath.
        /// </summary>
        public static readonly List<ReferenceItem> AvailableReferences;
        internal static readonly List<string> DefaultReferences;
        private static readonly List<string> SystemReferences;
        public static readonly string[] NonRemoveableReferences;
        /// <summary>
        /// Ordered lookup chain: ResolveReference stops at the first resolver that yields an
        /// existing file, so list order is lookup priority.
        /// </summary>
        private static readonly List<IReferenceResolver> resolvers;

        public static string[] ProjectReferences
        {
            get
            {
                // Defaults come from the settings of the registered CSharpScriptService; when that
                // service is not registered the property yields an empty array rather than null.
                var service = (CSharpScriptService)Register.GetComponent(nameof(CSharpScriptService));
                if (service != null)
                {
                    return service.Settings.DefaultReferences.ToArray();
                }
                return new string[0];
            }
        }

        public static void AddDefaultReference(string reference, ICSharpTypeProvider typeService)
        {
            DefaultReferences.Add(reference);
            
        }

        public static void RegisterReferenceGroup(string groupName, string folderPath, bool fullPath)
        {
            // Only .dll files directly inside folderPath are taken, and sorting the full paths
            // fixes the order in which they are appended to AvailableReferences.
            string[] resolvedFiles = FileHelper.GetFilesByExtension(folderPath, "*.dll", SearchOption.TopDirectoryOnly).Select(fi => fi.FullName).ToArray();
            Array.Sort(resolvedFiles);
            foreach (var file in resolvedFiles)
            {
                if (!IsReferenceNameRegistered(Path.GetFileName(file)))
                {
                    // full path is available for source code scripts
                    RegisterSingleReference(groupName, fullPath ? file : Path.GetFileName(file));
                }
            }

        }

        public static void RegisterSingleReference(string groupName, string filename)
        {
            // The check is against SystemReferences, not AvailableReferences, so a file name
            // matched there is never added to the catalogue.
            if (IsReferenceNameRegistered(Path.GetFileName(filename)))
            {
                return;
            }

            // A full path such as C:\libs\Foo.dll gives ReferenceName Foo.dll and FolderPath
            // C:\libs.
            AvailableReferences.Add(new ReferenceItem { ReferenceName = Path.GetFileName(filename), GroupName = groupName, FolderPath = Path.GetDirectoryName(filename) });
        }

        /// <summary>
        /// Returns a full path, or an empty string when no source matches; the order is existing
        /// path, then resolvers, then external reference settings.
        /// </summary>
        public static string ResolveReference(string referenceName)
        {
            // A name that is already an existing path is returned unchanged, without consulting
            // any resolver.
            if (File.Exists(referenceName))
            {
                return referenceName;
            }

            foreach (var resolver in resolvers)
            {
                // Resolvers receive only the file name, so any directory in referenceName is
                // ignored here, and a result counts only if that file exists.
                string file = resolver.ResolveReference(Path.GetFileName(referenceName));
                if (string.IsNullOrEmpty(file) || !File.Exists(file))
                {
                    continue;
                }
                return file;
            }

            var settings = Locator.Current.GetInstance<ExternalAssemblyReferencesService>(null).GetSetting() as ExternalAssemblyReferenceSettings;
            var externalReferences = settings?.ExternalReferences;

            if (externalReferences != null)
            {
                foreach (var reference in externalReferences)
                {
                    FileInfo fileInfo = new FileInfo(reference);
                    // With a directory part, matching is by file name ignoring case:
                    // C:\old\Foo.dll matches an external entry D:\libs\foo.dll.
                    if (!string.IsNullOrEmpty(Path.GetDirectoryName(referenceName)) && string.Equals(Path.GetFileName(referenceName), fileInfo.Name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return reference;
                    }

                    // A bare name must equal the external file's name exactly, case included, so
                    // foo.dll does not match Foo.dll.
                    if (fileInfo.Name == referenceName)
                    {
                        return reference;
                    }
                }
            }

            return string.Empty;
        }

        private static void InitializeResolvers()
        {
            // The host application directory is searched first, taken from the location of the
            // assembly that defines IApplicationComponent.
            resolvers.Add(new DirectoryResolver(Path.GetDirectoryName(typeof(IApplicationComponent).Assembly.Location)));
            resolvers.Add(new ReferenceGroupResolver());

            // The framework folders searched depend on whether the process runs as 64-bit.
            if (Environment.Is64BitProcess)
            {
                resolvers.Add(new DirectoryResolver(@"c:\Windows\Microsoft.NET\Framework64\v4.0.30319"));
                resolvers.Add(new DirectoryResolver("c:\\Program Files (x86)\\Reference Assemblies\\Microsoft\\Framework\\.NETFramework\\v4.7"));
            }
            else
            {
                resolvers.Add(new DirectoryResolver(""));
                resolvers.Add(new DirectoryResolver(@"c:\Windows\Microsoft.NET\Framework\v4.0.30319"));
            }

            resolvers.Add(new DirectoryResolver(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Microsoft SDK")));
        }

        private static void RegisterDefaultReferenceGroups()
        {
            // These names carry no extension and no folder, and each still passes through the
            // SystemReferences check before being added.
            RegisterSingleReference(Resources.ScriptReferenceSystemGroupName, "mscorlib");
            RegisterSingleReference(Resources.ScriptReferenceSystemGroupName, "system");
            RegisterSingleReference(Resources.ScriptReferenceSystemGroupName, "System.Core");

            RegisterSingleReference(Resources.ScriptReferenceSystemGroupName, "System.Configuration");
            RegisterSingleReference(Resources.ScriptReferenceSystemGroupName, "System.Collections");
            RegisterSingleReference(Resources.ScriptReferenceSystemGroupName, "System.Data");
            RegisterSingleReference(Resources.ScriptReferenceSystemGroupName, "System.Drawing");
            RegisterSingleReference(Resources.ScriptReferenceSystemGroupName, "System.IO");
        }

        private static bool IsReferenceNameRegistered(string reference)
        {
            // Entries starting with "System." match by suffix, minus their first letter and
            // ignoring case. Entry System.Data.dll becomes ystem.Data.dll, which both
            // System.Data.dll and MySystem.Data.dll end with. Other entries need a
            // case-insensitive exact match.
            return SystemReferences.Any(i => i.StartsWith("System.") ? (reference.EndsWith(i.Substring(1), StringComparison.OrdinalIgnoreCase)) : string.Equals(reference, i, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// One catalogue entry: the file name, the group it is shown under, and the folder it came
        /// from.
        /// </summary>
        public class ReferenceItem
        {
            public string FolderPath
            {
                get;
                set;
            }

            public string GroupName
            {
                get;
                set;
            }

            public string ReferenceName
            {
                get;
                set;
            }
        }
    }
}
