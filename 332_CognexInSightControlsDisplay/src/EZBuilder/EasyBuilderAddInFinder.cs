using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Looks for EasyBuilder Toolkit add-ins as defined by a "Cognex.ezaddin" file
    /// that exists in the "bin" directory underneath the launching application 
    /// directory.  
    /// "Cognex.ezaddin" should look like this...
    /// Cognex.InSight.Controls.Tools.EZBuilder.dll
    /// Cognex.InSight.Controls.Modbus.EZBuilder.dll
    /// *Each line in Cognex.ezaddin defines one dll (that has addins) in the bin folder.
    /// </summary>
    [Serializable()]
    internal class EasyBuilderAddInFinder : MarshalByRefObject
    {
        private string mAdditionalAddInLocation;

        /// <summary>
        /// AddInFinder class Constructor
        /// </summary>
        public EasyBuilderAddInFinder()
        {
        }

        /// <summary>
        /// Additional location where addin files will be searched in addition to the default location
        /// </summary>
        public string AdditionalAddInLocation
        {
            get { return mAdditionalAddInLocation; }
            set { mAdditionalAddInLocation = value; }
        }

        static TraceSwitch mToolBuilderSwitch = new TraceSwitch("ToolBuilder", "Trace Level");

        private const String AddInFileName = "Cognex.ezaddin";

        /// <summary>
        /// Returns only the listed files that exist, as full paths. Names without a root are
        /// resolved against a "bin" folder next to the settings file when one exists. Any read
        /// error gives an empty array.
        /// </summary>
        private string[] GetDllNames(string addInFileName)
        {
            string[] dllNames = new string[0];

            try
            {
                string sbuf;
                using (StreamReader reader = File.OpenText(addInFileName))
                {
                    sbuf = reader.ReadToEnd();
                }

                // Splitting on both CR and LF with empty entries removed accepts either
                // line-ending style and ignores blank lines.
                dllNames = sbuf.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                List<string> fullPathNames = new List<string>();

                string dir = Path.GetDirectoryName(addInFileName);

                // if bin directory exists under ca
                string bin = Path.Combine(dir, @"bin");
                if (Directory.Exists(bin))
                {
                    dir = bin;
                }

                // build full path name and verify if actually exists
                foreach (String file in dllNames)
                {
                    if (Path.IsPathRooted(file))
                    {
                        // is a full path
                        if (File.Exists(file))
                        {
                            fullPathNames.Add(file);
                        }
                    }
                    else
                    {
                        // relative
                        string name = Path.Combine(dir, file);
                        if (File.Exists(name))
                        {
                            fullPathNames.Add(name);
                        }
                    }
                }
                dllNames = fullPathNames.ToArray();
            }
            catch { }
            return dllNames;
        }

        /// <summary>
        /// Appends only names not already in the list, keeping first-seen order.
        /// </summary>
        private void AddDlls(List<String> dlls, String[] names)
        {
            foreach (String name in names)
            {
                if (!dlls.Contains(name))
                {
                    dlls.Add(name);
                }
            }
        }

        /// <summary>
        /// Search list of AddIn Located assemblies
        /// </summary>
        internal Type[] FindAddIns()
        {
            Trace.WriteLineIf(mToolBuilderSwitch.TraceInfo, "Finding add-ins..." + DateTime.Now.ToString("mm:ss:fff"));
            List<String> dllNames = new List<string>();
            // Built-in dll, resolved later against the startup "bin" folder, or against the
            // additional location when it is not found there.
            dllNames.Add("Cognex.InSight.EZBuilderView.dll");

            // find all dll that could contain an add-in (if it's named, this could be made faster.
            List<Type> addIns = new List<Type>();
            List<String> dlls = new List<String>();

            string fileName = Path.Combine(Application.StartupPath, AddInFileName);
            if (File.Exists(fileName))
            {
                AddDlls(dlls, GetDllNames(fileName));
            }
            else
            {
                // if "Addins" exists under MAIN directory use it for backwards compatibility
                if (!EasyBuilderSystem.DravevioRobotStudioMode)
                {
                    fileName = Path.Combine(Application.StartupPath, "AddIns");
                    if (Directory.Exists(fileName))
                    {
                        AddDlls(dlls, Directory.GetFiles(fileName, "*.dll"));
                    }
                }
            }

            // else look for the AddinFile in specified directory as backup if not anything found so far
            // this will not affect an DravevioS4 behavior because if there is any behavior changes
            // look for additional add-in files specified by the consumer
            if (dlls.Count == 0 || EasyBuilderSystem.DravevioRobotStudioMode)
            {
                if (this.AdditionalAddInLocation != null)
                {
                    // if directory exits 
                    if (Directory.Exists(this.AdditionalAddInLocation))
                    {
                        fileName = Path.Combine(AdditionalAddInLocation, AddInFileName);
                        if (File.Exists(fileName))
                        {
                            AddDlls(dlls, GetDllNames(fileName));
                        }
                    }
                }
            }

            // build list of built-in dlls (assumes Cognex.ezaddin in location of main app's exe
            // point dir to the bin folder if exist, other wise point to the current directory
            string dir = Path.Combine(Application.StartupPath, "bin");
            if (!Directory.Exists(dir))
            {
                dir = Application.StartupPath;
            }

            // combine the result
            foreach (string dllName in dllNames)
            {
                string fullname = Path.Combine(dir, dllName);
                if (!string.IsNullOrEmpty(AdditionalAddInLocation) && !File.Exists(fullname))
                { 
                    // Try to look at AdditionalAddInLocation for the dll
                    string fullAddInLocationName = Path.Combine(AdditionalAddInLocation, dllName);
                    if (File.Exists(fullAddInLocationName))
                        fullname = fullAddInLocationName;
                }
                // Inserting at index 0 loads built-ins before listed add-ins. Duplicates are not
                // filtered here.
                dlls.Insert(0, fullname);
            }

            // now load the DLLs gathered up
            for (int i = 0; i < dlls.Count; i++)
            {
                Trace.WriteLineIf(mToolBuilderSwitch.TraceInfo, "dll = " + dlls[i]);

                Type[] types = null;
                Assembly a = null;
                // A file that fails to load or read its types is logged and skipped, so one bad
                // add-in does not stop the others.
                try
                {
                    a = System.Reflection.Assembly.LoadFile(dlls[i]);
                }
                catch (System.IO.FileLoadException fex)
                {
                    Trace.WriteLineIf(mToolBuilderSwitch.TraceError, "LoadFile exception = " + fex.Message);
                    continue;
                }
                catch (System.IO.FileNotFoundException fnfex)
                {
                    Trace.WriteLineIf(mToolBuilderSwitch.TraceError, "LoadFile exception = " + fnfex.Message);
                    continue;
                }
                catch (System.BadImageFormatException biex)
                {
                    Trace.WriteLineIf(mToolBuilderSwitch.TraceError, "LoadFile exception = " + biex.Message);
                    continue;
                }
                catch (ArgumentException)
                {
                    continue;
                }

                if (a != null)
                {
                    try
                    {
                        types = a.GetTypes();
                    }
                    catch (System.IO.FileLoadException gtex1)
                    {
                        Trace.WriteLineIf(mToolBuilderSwitch.TraceError, "GetTypes exception = " + gtex1.Message);
                        continue;
                    }
                    catch (System.TypeLoadException gtex2)
                    {
                        Trace.WriteLineIf(mToolBuilderSwitch.TraceError, "GetTypes exception = " + gtex2.Message);
                        continue;
                    }
                    catch (System.Reflection.ReflectionTypeLoadException gtex3)
                    {
                        Trace.WriteLineIf(mToolBuilderSwitch.TraceError, "GetTypes exception = " + gtex3.Message);
                        for (int j = 0; j < gtex3.LoaderExceptions.Length; j++)
                        {
                            Trace.WriteLineIf(mToolBuilderSwitch.TraceError, "LoaderException = " + gtex3.LoaderExceptions[j]);
                        }
                        continue;
                    }
                }

                if (types != null)
                {
                    foreach (Type type in types)
                    {
                        Trace.WriteLineIf(mToolBuilderSwitch.TraceVerbose, type.ToString());
                        if (!type.IsAbstract)
                        {
                            // Only concrete types deriving from one of these base types count as
                            // add-ins; a type seen twice is added once.
                            if (typeof(IEasyBuilderToolMgr).IsAssignableFrom(type) ||
                                typeof(EasyBuilderProtocolMgr).IsAssignableFrom(type) ||
                                typeof(EasyBuilderDevice).IsAssignableFrom(type) ||
								typeof(EasyBuilderCalibrationMgr).IsAssignableFrom(type) ||
                                typeof(EasyBuilderToolCategory).IsAssignableFrom(type))
                            {
                                if (!addIns.Contains(type))
                                {
                                    addIns.Add(type);
                                }
                            }
                        }
                    }
                }
            }

            Trace.WriteLineIf(mToolBuilderSwitch.TraceInfo, "Done finding add-ins..." + DateTime.Now.ToString("mm:ss:fff"));
            return addIns.ToArray();
        }
    }

}
