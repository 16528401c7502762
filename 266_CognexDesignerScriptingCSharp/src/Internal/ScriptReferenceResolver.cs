using Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences;
using Cognex.Designer.Scripting.CSharp.Internal.Resolvers;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.Utils.IO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    /// <summary>
    /// Abstract class that is used to resolve assemblies paths.
    /// </summary>
    public abstract class ScriptReferenceResolver
    {
        /// <summary>
        /// List of the references known to this ScriptReferenceResolver.
        /// </summary>
        public static readonly List<ReferenceItem> AvailableReferences = new List<ReferenceItem>();

        /// <summary>
        /// Filled by AddDefaultReference with names or file paths in insertion order, duplicates
        /// included.
        /// </summary>
        internal static readonly List<string> DefaultReferences = new List<string>();

        /// <summary>
        /// Full exclusion set checked by IsNonRemoveableReference: the public names plus the host
        /// assemblies added in the static constructor.
        /// </summary>
        private static readonly List<string> NonRemoveableReferencesList = new List<string>();

        /// <summary>
        /// Searched in insertion order by ResolveReference, so the order set in
        /// RegisterReferencepaths decides which folder wins.
        /// </summary>
        private static readonly List<IReferenceResolver> referenceResolvers = new List<IReferenceResolver>();

        /// <summary>
        /// A list of references that can't be removed. Some references were added by the system as default reference and can't be deleted.
        /// This list is going to include thisry of default references plus the referenced added by the customer that can be removed when get closed the code editor.
        /// </summary>
        public static readonly string[] NonRemoveableReferences =
        {
            "System",
            "System.Core",
            "System.Collections",
            "System.Collections.Generic",
            "System.Linq",
            "System.Data",
            "System.Reactive",
        };

        static ScriptReferenceResolver()
        {
            // The exclusion list must be complete before RegisterExistingReferences runs, because
            // RegisterSingleReference consults it on every call.
            NonRemoveableReferencesList.AddRange(NonRemoveableReferences);
            NonRemoveableReferencesList.Add("Cognex.Designer.Scripting.Host");
            NonRemoveableReferencesList.Add("Cognex.Designer.Scripting.Host.XmlSerializers");

            RegisterReferencepaths();
            RegisterExistingReferences();
        }

        /// <summary>
        /// Returns the list of Project References (This list can be different than the current AvailableReferences list, the user might build multiple projects)
        /// </summary>
        public static string[] ProjectReferences
        {
            get
            {
                // When the service is not registered, an empty array is returned instead of null.
                var service = (CSharpScriptService)Cognex.Designer.Core.Internal.Host.Register.GetComponent("CSharpScriptService");

                if (service == null)
                {
                    return new string[] { };
                }

                var scriptSettings = (CSharpScriptSettings)service.Settings;
                // ToArray hands out a copy, so changes to the returned array do not reach the
                // settings.
                return scriptSettings.DefaultReferences.ToArray();
            }
        }

        /// <summary>
        /// Adds a reference to the list of default references.
        /// A default reference is a reference that exist by default and can't be saved in a project.
        /// </summary>
        /// <param name="reference">Reference name or file path.</param>
        /// <param name="typeService">Type service to validate assembly.</param>
        public static void AddDefaultReference(string reference, ICSharpTypeProvider typeService)
        {
            // No duplicate check, so adding the same reference twice keeps two entries.
            DefaultReferences.Add(reference);
        }

        /// <summary>
        /// Registers reference group to resolver. Directory path is parsed and all assemblies in every lvlname that match allowed extensions are added.
        /// </summary>
        /// <param name="groupName">Group name used to identify reference group of reference. This name can be used as using when user refers to type. (reference group name can eliminate assembly version restrictions.)</param>
        /// <param name="folderPath"></param>
        /// <param name="fullPath"></param>
        public static void RegisterReferenceGroup(string groupName, string folderPath, bool fullPath)
        {
            var files = FileHelper.GetFilesByExtension(folderPath, "*.dll", SearchOption.TopDirectoryOnly).Select(fi => fi.FullName).ToArray();
            // Sorting makes the order of AvailableReferences independent of the order in which the
            // file system lists files.
            Array.Sort(files);

            foreach (var file in files)
            {
                if (IsNonRemoveableReference(Path.GetFileName(file)))
                {
                    continue;
                }

                // With fullPath false only the file name is kept, so the item's FolderPath becomes
                // an empty string.
                RegisterSingleReference(groupName, fullPath ? file : Path.GetFileName(file));
            }
        }

        /// <summary>
        /// Registers reference to resolver (as a "known" assembly reference).
        /// </summary>
        /// <param name="groupName">Group name used to identify reference group of reference. This name can be used as using when user refers to type.</param>
        /// <param name="filename">File path or only filename.</param>
        public static void RegisterSingleReference(string groupName, string filename)
        {
            // Excluded names are skipped silently, whatever group is asked for.
            if (IsNonRemoveableReference(Path.GetFileName(filename)))
            {
                return;
            }

            // No duplicate check, so registering the same file twice yields two items.
            AvailableReferences.Add(new ReferenceItem
            {
                ReferenceName = Path.GetFileName(filename),
                GroupName = groupName,
                FolderPath = Path.GetDirectoryName(filename),
            });
        }

        /// <summary>
        /// Returns assembly path by assembly name.
        /// </summary>
        /// <param name="referenceName">Assembly name.</param>
        /// <returns>Assembly full path.</returns>
        public static string ResolveReference(string referenceName)
        {
            // An existing path, absolute or relative to the current directory, is returned
            // unchanged without asking any resolver.
            if (File.Exists(referenceName))
            {
                return referenceName;
            }

            string assemblyPath;

            foreach (var resolver in referenceResolvers)
            {
                // Resolvers see only the file name, and the first result that exists on disk wins.
                assemblyPath = resolver.ResolveReference(Path.GetFileName(referenceName));
                if (!string.IsNullOrEmpty(assemblyPath) && File.Exists(assemblyPath))
                {
                    return assemblyPath;
                }
            }

            // External references are consulted only after every resolver failed.
            var settings = Cognex.ServiceLocator.Locator.Current.GetInstance<ExternalAssemblyReferencesService>().GetSetting() as ExternalAssemblyReferenceSettings;

            if (settings == null)
            {
                return string.Empty;
            }

            var externalReferences = settings.ExternalReferences;
            if (externalReferences == null || !externalReferences.Any())
            {
                return string.Empty;
            }

            foreach (var externalRef in externalReferences)
            {
                var fileInfo = new FileInfo(externalRef);

                // A bare name must match the file name exactly, including case.
                if (fileInfo.Name == referenceName)
                {
                    return externalRef;
                }

                // When a directory part is given, only the file names are compared, ignoring case,
                // and the directory itself is not checked.
                if (!string.IsNullOrEmpty(Path.GetDirectoryName(referenceName)))
                {
                    if (string.Equals(Path.GetFileName(referenceName), fileInfo.Name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return externalRef;
                    }
                }
            }

            // Every not-found path ends in an empty string rather than null.
            return string.Empty;
        }

        /// <summary>
        /// Order here is search precedence: application folder, reference groups, the framework
        /// folder matching the process bitness, the other bitness, then the reference assemblies
        /// folder.
        /// </summary>
        private static void RegisterReferencepaths()
        {
            //Adding addin folder... after this folder will be added others...
            referenceResolvers.Add(new DirectoryResolver(Path.GetDirectoryName(typeof(Core.IApplicationComponent).Assembly.Location)));

            referenceResolvers.Add(new ReferenceGroupResolver());

            //Adding all available .NET assemblies in the framework (C:\Windows\Microsoft.NET\Framework or C:\Windows\Microsoft.NET\Framework64)
            if (Environment.Is64BitProcess == false)
            {
                referenceResolvers.Add(new DirectoryResolver(Environment.GetFolderPath(Environment.SpecialFolder.Windows) + @"\Microsoft.NET\Framework"));
                referenceResolvers.Add(new DirectoryResolver(Environment.GetFolderPath(Environment.SpecialFolder.Windows) + @"\Microsoft.NET\Framework64"));
            }
            else
            {
                referenceResolvers.Add(new DirectoryResolver(Environment.GetFolderPath(Environment.SpecialFolder.Windows) + @"\Microsoft.NET\Framework64"));
                referenceResolvers.Add(new DirectoryResolver(Environment.GetFolderPath(Environment.SpecialFolder.Windows) + @"\Microsoft.NET\Framework"));
            }

            // needed for Windows 7 SP1, outdated 'pre-compiled' assemblies are needed, so when WPF references the .NET framework assemblies they still refer to them via the old internal assembly versions. 
            referenceResolvers.Add(new DirectoryResolver(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), @"Reference Assemblies\Microsoft\Framework")));
        }

        private static void RegisterExistingReferences()
        {
            RegisterSingleReference("ExistingReferences", "ExistingReference1.dll");
            RegisterSingleReference("ExistingReferences", "ExistingReference2.dll");
            RegisterSingleReference("ExistingReferences", "ExistingReference3.dll");
            RegisterSingleReference("ExistingReferences", "ExistingReference4.dll");
            RegisterSingleReference("ExistingReferences", "ExistingReference5.dll");
            RegisterSingleReference("ExistingReferences", "ExistingReference6.dll");
            RegisterSingleReference("ExistingReferences", "ExistingReference7.dll");
            RegisterSingleReference("ExistingReferences", "ExistingReference8.dll");
        }

        /// <summary>
        /// Matching uses the whole file name, with or without '.dll', ignoring case; an entry starting with '*' matches by
        /// suffix, so '*.Host.dll' would match 'Foo.Host.dll'.
        /// </summary>
        private static bool IsNonRemoveableReference(string fileName)
        {
            return NonRemoveableReferencesList.Any(reference => reference.StartsWith("*")
                ? fileName.EndsWith(reference.Substring(1), StringComparison.OrdinalIgnoreCase)
                : string.Equals(fileName, reference, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fileName, reference + ".dll", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A reference known to the resolver.
        /// </summary>
        public class ReferenceItem
        {
            /// <summary>
            /// Folder of the referenced assembly.
            /// </summary>
            public string FolderPath { get; set; }

            /// <summary>
            /// Group name of the reference.
            /// </summary>
            public string GroupName { get; set; }

            /// <summary>
            /// File name of the referenced assembly.
            /// </summary>
            public string ReferenceName { get; set; }
        }
    }
}
