using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Cognex.Explorer
{
    /// <summary>
    /// This is used to get a list of plugin dlls.
    /// </summary>
    [Serializable]
    internal class PluginFinder : MarshalByRefObject
    {
        private const string AddInFileName = "Cognex.addin";

        public PluginFinder()
        {
        }


        private string[] GetDllNames(string addInFileName)
        {
            // An unreadable or malformed add-in file yields an empty array and not an exception.
            string[] dlls = new string[0];
            try
            {
                string fileContents = string.Empty;

                // Open the text file using a stream reader.
                using (var sr = File.OpenText(addInFileName))
                {
                    // Read the entire file into a List of dll names.
                    fileContents = sr.ReadToEnd();
                }

                // Each non-empty line names one DLL. Lines are not trimmed, so a line with spaces
                // around the name will not match a file.
                dlls = fileContents.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                // Go through each dll to see if the path contains full
                // path info.  If not add the directory that the addin
                // file resides in.  If the dll can't be located skip
                // it.
                var cleanList = new List<string>();
                var addInDirectory = Path.GetDirectoryName(addInFileName);
                // When a "bin" folder sits next to the add-in file, relative names are resolved
                // against it and not against the file's own folder.
                var bin = Path.Combine(addInDirectory, "bin");
                if (Directory.Exists(bin))
                {
                    addInDirectory = bin;
                }

                // Entries that do not exist on disk are dropped quietly. Rooted paths are used as
                // they are.
                foreach (var dll in dlls)
                {
                    try
                    {
                        if (Path.IsPathRooted(dll))
                        {
                            if (File.Exists(dll))
                            {
                                cleanList.Add(dll);
                            }
                        }
                        else
                        {
                            var path = Path.Combine(addInDirectory, dll);
                            if (File.Exists(path))
                            {
                                cleanList.Add(path);
                            }
                        }
                    }
                    catch (ArgumentException)
                    {
                        // A line that is not a valid path is skipped.
                    }
                }

                // If an exception happens partway through, dlls still holds the raw split names
                // and not the checked list.
                dlls = cleanList.ToArray();
            }
            catch
            {
                // Ignore any exceptions (e.g. malformed path).
            }
            return dlls;
        }

        private void AddDlls(List<string> dlls, string[] names)
        {
            foreach (string s in names)
            {
                // The match is exact and case-sensitive on the path. The same file written in two
                // ways is kept twice.
                if (!dlls.Contains(s))
                {
                    dlls.Add(s);
                }
            }
        }

        /// <summary>
        /// This looks for plugins that we can load and returns a list of them.
        /// </summary>
        /// <returns>Type[].</returns>
        public Type[] FindPlugins()
        {
            var types = new ArrayList();

            // There are some plugins that are included by default, as long
            // as they exist.

            var defaultDlls = new List<string>();

            // Devices dlls
            defaultDlls.Add("Cognex.InSight.ExplorerPlugin.dll");

            // Edit Views
            defaultDlls.Add("Cognex.InSight.JobView.dll");
            defaultDlls.Add("Cognex.InSight.EZBuilderView.dll");

            // Status View
            defaultDlls.Add("Cognex.InSight.StatusView.dll");
            // Default DLLs are not checked for existence here. Assembly.LoadFile fails for missing
            // ones, and the loop below skips them.
            var possiblePlugins = new List<string>();

            // if there is an addin file, it should contain the names of any installed plugin dlls.
            // we'll add them first to our list of possible plugins.
            string addInFileName = Path.Combine(Application.StartupPath, AddInFileName);
            if (File.Exists(addInFileName))
            {
                AddDlls(possiblePlugins, GetDllNames(addInFileName));
            }

            // now if the default possible plugins exists, then we'll add them to the list, append to the front of the list.
            string bin = Path.Combine(Application.StartupPath, "bin");
            if (!Directory.Exists(bin))
            {
                bin = Application.StartupPath;
            }

            foreach (var dll in defaultDlls)
            {
                // Inserting at index 0 puts the defaults ahead of the add-in entries, in reverse
                // order. The last default listed is loaded first. A default that is also in the
                // add-in file appears twice.
                possiblePlugins.Insert(0, Path.Combine(bin, dll)); //defaults placed at front of plugin array
            }

            // go through the list of possible plugins which will be in the following order:
            // 1 - default dlls
            // 2 - addin dlls
            for (var i = 0; i < possiblePlugins.Count; i++)
            {
                Assembly assembly = null;
                try
                {
                    // LoadFile needs an absolute path. A relative one throws ArgumentException,
                    // which is skipped below.
                    assembly = Assembly.LoadFile(possiblePlugins[i]);
                }
                catch (FileLoadException)
                {
                    // File could not be loaded
                    continue;
                }
                catch (FileNotFoundException)
                {
                    // File not found
                    continue;
                }
                catch (BadImageFormatException)
                {
                    // Not a .NET assembly
                    continue;
                }
                catch (ArgumentException)
                {
                    // Invalid parameters, e.g. malformed path name
                    continue;
                }

                // If one of the types in an assembly implements ISolmetorExplorerPlugin or
                // ISolmetorDeviceEnumerator or ISolmetorDeviceViewInfo then we'll mark it
                // as a possible plugin to load.
                if (assembly != null)
                {
                    try
                    {
                        var assemblyTypes = assembly.GetTypes();
                        var explorerPluginTypes = new ArrayList();
                        var deviceEnumTypes = new ArrayList();
                        var deviceViewTypes = new ArrayList();

                        if (assemblyTypes != null)
                        {
                            // Search for all plugin types and partition them by interface.
                            for (var j = 0; j < assemblyTypes.Length; j++)
                            {
                                // Only public types with an ISolmetorExplorer constructor or a
                                // parameterless constructor count as candidates.
                                if (CanConstruct(assemblyTypes[j]))
                                {
                                    if (typeof(ISolmetorExplorerPlugin).IsAssignableFrom(assemblyTypes[j]))
                                    {
                                        explorerPluginTypes.Add(assemblyTypes[j]);
                                    }
                                    else if (typeof(ISolmetorDeviceEnumerator).IsAssignableFrom(assemblyTypes[j]))
                                    {
                                        deviceEnumTypes.Add(assemblyTypes[j]);
                                    }
                                    else if (typeof(ISolmetorDeviceViewInfo).IsAssignableFrom(assemblyTypes[j]))
                                    {
                                        deviceViewTypes.Add(assemblyTypes[j]);
                                    }
                                }
                            }

                            // If an assembly contains explorer plugins, take those
                            // and ignore its other plugin types.
                            if (explorerPluginTypes.Count > 0)
                            {
                                foreach (Type explorerPluginType in explorerPluginTypes)
                                {
                                    types.Add(explorerPluginType);
                                }
                            }
                            else // If no ISolmetorExplorer plugins were found, then try for a device enumerator or view plugin.
                            {
                                foreach (Type deviceEnumType in deviceEnumTypes)
                                {
                                    types.Add(deviceEnumType);
                                }

                                foreach (var deviceViewType in deviceViewTypes)
                                {
                                    types.Add(deviceViewType);
                                }
                            }
                        }
                    }
                    catch (FileLoadException)
                    {
                        // Do nothing - skip this type and continue.
                    }
                    catch (TypeLoadException)
                    {
                        // Do nothing - skip this type and continue.
                    }
                    catch (ReflectionTypeLoadException)
                    {
                        // Do nothing - skip this type and continue.
                    }
                }
            }

            return (Type[])types.ToArray(typeof(Type));
        }

        private bool CanConstruct(Type t)
        {
            // Abstract classes and interfaces have no callable constructor, so they are already
            // rejected here. A public nested type of a non-public type is rejected because
            // IsPublic is false for it.
            if (t.IsPublic)
            {
                // Look for ISolmetorExplorer
                ConstructorInfo ci = t.GetConstructor(new[] { typeof(ISolmetorExplorer) });
                if (ci != null)
                {
                    return true;
                }
                else // look for default constructor.
                {
                    ci = t.GetConstructor(new Type[0]);
                    if (ci != null)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
