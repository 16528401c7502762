/*
 * Reads a C# or VB.NET MSBuild project file and compiles it in-process through CodeDOM. The
 * constructor walks the XML once, collecting the output type, assembly name, namespaces,
 * references, source and .resx files and project-reference GUIDs, then derives the output folder
 * and file name. Compile turns that data into CompilerParameters and command-line switches, copies
 * outputs of referenced projects found through a VSSolution next to its own output, converts each
 * .resx to a temporary .resources file, runs the matching code provider and reports problems
 * through a CogWizardStatus. Referenced projects must already be built, so callers compile in
 * dependency order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using Microsoft.VisualBasic;
using System.Resources;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    /// <summary>
    /// This class encapsulates an existing Visual Studio project, and is responsible for compiling that project.
    /// This class only supports non-web projects (i.e. Windows executable, Win Forms, or Class Library projects).
    /// </summary>
    class VSProject
    {
        /// <summary>
        /// Names must match the OutputType text exactly because the constructor uses Enum.Parse;
        /// Unknown is kept when the element is missing.
        /// </summary>
        public enum OutputType { WinExe, Library, Unknown }

        string _projectFilename;
        string _projectRootdir;
        string _projectGuid;
        string _assemblyName;
        string _rootNamespace;
        string _startupObject;
        string _myType;
        string _platformTarget;
        string _applicationIcon;
        /// <summary>
        /// Last OutputPath value that does not contain "Debug"; it stays null when every OutputPath
        /// mentions Debug or none exists.
        /// </summary>
        string _releaseOutputPath;
        string _outputBinaryPath; // path to output directory of right config after compiling
        string _outputBinaryFilename; // filename and extension of output after compiling
        OutputType _outputType = OutputType.Unknown;
        List<string> _references = new List<string>();
        List<string> _compileFiles = new List<string>();
        List<string> _resourceFiles = new List<string>();
        List<string> _imports = new List<string>();
        /// <summary>
        /// GUID strings taken from the Project child of each ProjectReference; they are compared
        /// exactly, case included, against other projects' ProjectGuid.
        /// </summary>
        List<string> _projectReferences = new List<string>(); // list of project guids

        public VSProject(string fname)
        {
            _projectFilename = fname;
            _projectRootdir = Path.GetDirectoryName(_projectFilename);
            // The reader runs forward only; each value is taken from the text node directly after
            // its start element, so an empty element or one with a nested child leaves the field
            // unchanged.
            StreamReader s = new StreamReader(_projectFilename);
            XmlTextReader reader = new XmlTextReader(s);
            // A null XmlResolver stops the reader from resolving external DTDs or entities.
            reader.XmlResolver = null;
            try
            {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "OutputType")
                    {
                        // A value such as Exe, which is not a member of OutputType, makes
                        // Enum.Parse throw; the finally block still closes both readers and the
                        // exception leaves the constructor.
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            _outputType = (OutputType)Enum.Parse(typeof(OutputType), reader.Value);
                    }
                    else if (reader.Name == "ProjectGuid")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            _projectGuid = reader.Value;
                    }
                    else if (reader.Name == "ApplicationIcon")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            _applicationIcon = reader.Value;
                    }
                    else if (reader.Name == "AssemblyName")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            _assemblyName = reader.Value;
                    }
                    else if (reader.Name == "RootNamespace")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            _rootNamespace = reader.Value;
                    }
                    else if (reader.Name == "Reference")
                    {
                        // Keeps only the simple assembly name and adds .dll, so "System.Xml,
                        // Version=x, Culture=neutral" becomes "System.Xml.dll", found later
                        // through the compiler's library search paths.
                        string tmp = reader.GetAttribute("Include");
                        if(tmp.IndexOf(",") != -1)
                        {
                            tmp = tmp.Substring(0, tmp.IndexOf(","));
                        }
                        tmp += ".dll";
                        _references.Add(tmp);
                    }
                    else if (reader.Name == "Compile" || reader.Name == "EmbeddedResource")
                    {
                        // Include paths are relative to the project folder and alternate
                        // separators are turned into the platform one, so
                        // "Properties/Resources.resx" becomes root\Properties\Resources.resx on
                        // Windows; Compile treats every EmbeddedResource as a .resx file.
                        string relPath = reader.GetAttribute("Include");
                        string absPath = _projectRootdir + Path.DirectorySeparatorChar + relPath;
                        absPath = absPath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                        if (reader.Name == "Compile") _compileFiles.Add(absPath);
                        else if (reader.Name == "EmbeddedResource") _resourceFiles.Add(absPath);
                    }
                    else if (reader.Name == "Import")
                    {
                        // VB specific (namespaces)
                        string tmp = reader.GetAttribute("Include");
                        // Only Import elements with an Include attribute are kept; Compile turns
                        // them into /imports switches for VB.
                        if(tmp != null)
                        {
                            _imports.Add(tmp);
                        }
                    }
                    else if (reader.Name == "ProjectReference")
                    {
                        // Name, Project, Package elements in *.vbproj files are under ProjectReference element
                        // Skip any whitespace:
                        while (reader.Read() && reader.NodeType == XmlNodeType.Whitespace);
                        // Only the first child element is checked: the GUID is recorded when that
                        // element is Project, so a ProjectReference whose first child is something
                        // else adds nothing.
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "Project")
                        {
                            if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                                _projectReferences.Add(reader.Value);
                        }
                    }
                    else if (reader.Name == "OutputPath")
                    {
                        // we're only interested in the "release" output path
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            // Any OutputPath without "Debug" in its text counts as the release
                            // path, and a later one overwrites an earlier one.
                            if (!reader.Value.Contains("Debug"))
                            {
                                _releaseOutputPath = reader.Value;
                                _releaseOutputPath = CogPathConverter.NormalizeFilename(_releaseOutputPath);
                            }
                        }
                    }
                    else if(reader.Name == "StartupObject")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            _startupObject = reader.Value;
                    }
                    else if(reader.Name == "MyType")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            _myType = reader.Value;
                    }
                    else if(reader.Name == "PlatformTarget")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            _platformTarget = reader.Value;
                    }
                }
            }
            }
            finally
            {
                reader.Close();
                s.Close();
            }
            // With no release path found, the null path concatenates as empty, so binaries go to
            // the project folder itself with a trailing separator.
            _outputBinaryPath = _projectRootdir + Path.DirectorySeparatorChar + _releaseOutputPath;
            // An Unknown output type gets no extension.
            _outputBinaryFilename = _assemblyName;
            if (_outputType == OutputType.WinExe)
            {
                _outputBinaryFilename += ".exe";
            }
            else if(_outputType == OutputType.Library)
            {
                _outputBinaryFilename += ".dll";
            }
        }

        // These properties are for internal use only! Don't expose externally, because they are non-XML serialized!
        public List<string> ProjectReferences { get { return _projectReferences; } }
        public string ProjectGuid { get { return _projectGuid; } }
        public string ProjectFilename { get { return _projectFilename; } }
        public List<string> CompileFiles { get { return _compileFiles; } }
        public string OutputBinaryFilename { get { return _outputBinaryFilename; } }
        public string OutputBinaryPath { get { return _outputBinaryPath; } }

        /// <summary>
        /// Steps run in a fixed order: environment check, output folder, referenced outputs,
        /// compiler switches, resource conversion, compilation, cleanup. An early failure returns
        /// at once with a single Error, while later problems are added as Warnings and compilation
        /// still goes ahead. When solutionContext is null, every project reference is reported as a
        /// warning.
        /// </summary>
        public CogWizardStatus Compile(VSSolution solutionContext)
        {
            // This code only supports building c# and vb.net projects...
            CogWizardStatus status = new CogWizardStatus();

            string vpro_root = System.Environment.GetEnvironmentVariable("VPRO_ROOT");
            // VPRO_ROOT is needed for the ReferencedAssemblies library paths below, so without it
            // compilation ends before anything is written.
            if (vpro_root == null)
            {
                status.AddStatus(CogWizardStatusCode.Error, CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Core.Resources.CogResourceKeys), "RkCompileFailed"));
                return status;
            }
            vpro_root = CogPathConverter.NormalizeFilename(vpro_root);

            // Make sure output directory exists
            try
            {
                if (!Directory.Exists(_outputBinaryPath))
                    Directory.CreateDirectory(_outputBinaryPath);
            }
            catch
            {
                status.AddStatus(CogWizardStatusCode.Error, string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Core.Resources.CogResourceKeys), "RkUnableCreateDir"), _outputBinaryPath));
                return status;
            }

            // Copy references and build include list
            List<string> compilerReferences = _references;
            // Each referenced project's built binary is copied into this project's output folder
            // and referenced by bare file name, which the compiler finds through the output-path
            // library switch added last; the referenced project must have been compiled first, as
            // VSSolution's ordering provides.
            foreach (string projRef in _projectReferences)
            {
                VSProject p = null;
                if (solutionContext != null) p = solutionContext.ProjectByGuid(projRef);
                if (p == null)
                {
                    status.AddStatus(CogWizardStatusCode.Warning, string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Core.Resources.CogResourceKeys), "RkUnableCopyFile"), projRef));
                }
                else
                {
                    string outputBinaryFile = OutputBinaryPath + Path.DirectorySeparatorChar + p.OutputBinaryFilename;
                    try
                    {
                        // overwrite if already there.
                        File.Copy(p.OutputBinaryPath + Path.DirectorySeparatorChar + p.OutputBinaryFilename, outputBinaryFile, true);
                        compilerReferences.Add(p.OutputBinaryFilename);
                    }
                    catch
                    {
                        status.AddStatus(CogWizardStatusCode.Warning, string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Core.Resources.CogResourceKeys), "RkUnableCopy"), outputBinaryFile));
                    }
                }
            }
            // The language is decided by file extension alone: .vbproj means VB and anything else
            // is compiled as C#.
            bool isVBProject = _projectFilename.EndsWith(".vbproj");
            if (isVBProject)
            {
                // without this, Microsoft.VisualBasic.dll is still found by csc.exe, which causes run-time failure
                compilerReferences.Add("Microsoft.VisualBasic.dll");
            }

            string[] referencedAssemblies = compilerReferences.ToArray();

            // The assembly is written to the release output folder under the derived binary name.
            CompilerParameters compilerOpts = new CompilerParameters(referencedAssemblies, _outputBinaryPath + Path.DirectorySeparatorChar + _outputBinaryFilename);
            compilerOpts.IncludeDebugInformation = false;
            compilerOpts.GenerateExecutable = true;

            // Produces /target:winexe or /target:library, and /target:unknown for an Unknown type.
            compilerOpts.CompilerOptions += " /target:" + _outputType.ToString().ToLower();
            if (_platformTarget != null)
                compilerOpts.CompilerOptions += " /platform:" + _platformTarget;
            compilerOpts.CompilerOptions += " /optimize";
            // Only WinExe projects need an entry point. An explicit StartupObject is used as
            // written; otherwise the found class is qualified with RootNamespace, so MyApp and
            // Program give MyApp.Program. Finding none only adds a warning, and the compiler is
            // left to choose.
            if (_outputType == OutputType.WinExe)
            {
                // if startup obj is empty, we have to search for it instead...
                string mainClass = null;
                if (_startupObject != null && _startupObject != "")
                {
                    mainClass = _startupObject;
                }
                else
                {
                    mainClass = FindMainClass();
                    if (mainClass != null)
                    {
                        mainClass = _rootNamespace + "." + mainClass;
                    }
                }
                if (mainClass != null)
                {
                    compilerOpts.MainClass = mainClass;
                }
                else
                {
                    status.AddStatus(CogWizardStatusCode.Warning, CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Core.Resources.CogResourceKeys), "RkUnableToLocateMain"));
                }
            }
            if(_applicationIcon != null)
            {
                compilerOpts.CompilerOptions += " \"/win32icon:" + _projectRootdir +
                    Path.DirectorySeparatorChar + _applicationIcon + "\"";
            }
            if(isVBProject)
            {
                // apply various compiler options that only have meaning for VB apps
                if(_rootNamespace != null)
                {
                    compilerOpts.CompilerOptions += " /rootnamespace:" + _rootNamespace;
                }
                foreach(string importNamespace in _imports)
                {
                    compilerOpts.CompilerOptions += " /imports:" + importNamespace;
                }
            }
            if (_myType != null)
            {
                // The inner quotes are escaped so the symbol's value is a string: MyType
                // WindowsForms produces /define:"_MyType=\"WindowsForms\"".
                compilerOpts.CompilerOptions += " /define:\"_MyType=\\\"" + _myType + "\\\"\"";
            }
            // Need the ReferencedAssemblies folder under exe (or exe_x64 in a 64-bit process)
            string exeDir;
            // IntPtr.Size is 8 in a 64-bit process, so the folder searched matches the bitness of
            // the running process; VB's compiler takes /libpath: where C# takes /lib:.
            if (IntPtr.Size == 8)
                exeDir = vpro_root + Path.DirectorySeparatorChar + "exe_x64" + Path.DirectorySeparatorChar + "ReferencedAssemblies";
            else
                exeDir = vpro_root + Path.DirectorySeparatorChar + "exe" + Path.DirectorySeparatorChar + "ReferencedAssemblies";
            if (Directory.Exists(exeDir))
            {
                compilerOpts.CompilerOptions += " \"" + (isVBProject ? "/libpath:" : "/lib:") + exeDir + "\"";
            }
            // need to try to use the VPRO_ROOT\ReferencedAssemblies\ folder too:
            string incextDir = vpro_root + Path.DirectorySeparatorChar + "ReferencedAssemblies";
            // Searched after the exe folder; each of these two library paths is added only when
            // its folder exists, unlike the output path added below.
            if (Directory.Exists(incextDir))
            {
                compilerOpts.CompilerOptions += " \"" + (isVBProject ? "/libpath:" : "/lib:") + incextDir + "\"";
            }


            // Finally add the project output path as the last library search path
            // looks like arguments are enclosed with single quotes, but need an
            // extra pair of double-quotes around the argument if it has spaces in it
            compilerOpts.CompilerOptions += " \"" + (isVBProject ? "/libpath:" : "/lib:") + OutputBinaryPath + "\"";



            // compile resources: create the .resources file for inclusion in the compilation
            List<string> resourcesToDel = new List<string>();
            foreach (string resxFname in _resourceFiles)
            {
                // Forms\Main.resx with RootNamespace MyApp gives Forms\MyApp.Main.resources, so
                // the embedded resource name follows the RootNamespace.BaseName form.
                string resourcesFname = Path.GetDirectoryName(resxFname) + Path.DirectorySeparatorChar + _rootNamespace + "." + Path.GetFileNameWithoutExtension(resxFname) + ".resources";
                CompileResx(resxFname, resourcesFname);
                compilerOpts.CompilerOptions += " \"/resource:" + resourcesFname + "\"";
                // Tracked so the intermediate files can be removed once compilation is done.
                resourcesToDel.Add(resourcesFname);
            }

            // Make sure we use the right code provider for the project language
            CodeDomProvider prov = null;
            if (isVBProject)
                prov = new VBCodeProvider();
            else
                prov = new CSharpCodeProvider();

            // Compile	
            CompilerResults results = prov.CompileAssemblyFromFile(compilerOpts, _compileFiles.ToArray());

            // Intermediate .resources files are deleted whether or not compilation succeeded; a
            // failed delete only adds a warning.
            foreach (string fname in resourcesToDel)
            {
                try
                {
                    File.Delete(fname);
                }
                catch
                {
                    status.AddStatus(CogWizardStatusCode.Warning, string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Core.Resources.CogResourceKeys), "RkUnableDelete"), fname));
                }
            }

            // Output compilation status
            if (results.Errors.HasErrors)
            {
                // All compiler messages, warnings included, are joined into one Error entry; when
                // there are no errors, compiler warnings are not reported at all.
                string errStr = "";
                foreach (System.CodeDom.Compiler.CompilerError err in results.Errors)
                    errStr += err.ToString() + Environment.NewLine;
                status.AddStatus(CogWizardStatusCode.Error, string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Core.Resources.CogResourceKeys), "RkCompileFail"), errStr));
            }
            return status;
        }

        /// <summary>
        /// Converts a .resx into a binary .resources file by copying every key/value pair; Generate
        /// writes the file and has to run before Close.
        /// </summary>
        private void CompileResx(string resxFilename, string resourcesFilename)
        {
            ResourceWriter writer = new ResourceWriter(resourcesFilename);
            ResXResourceReader reader = new ResXResourceReader(resxFilename);
            System.Collections.IDictionaryEnumerator enumerator = reader.GetEnumerator();
            foreach (System.Collections.DictionaryEntry entry in reader)
            {
                writer.AddResource(entry.Key.ToString(), entry.Value);
            }
            reader.Close();
            writer.Generate();
            writer.Close();
        }

        /// <summary>
        /// A text search for a Main method. The last matching file wins, and the class taken is the
        /// nearest "class" text found before Main.
        /// </summary>
        private string FindMainClass()
        {
            // NOTE: These string literals should not be localized.
            string mainClassName = null;
            // Every existing .cs or .vb file is searched and other extensions are skipped;
            // matching is on the exact parameterless text, ignoring case, so a Main taking
            // string[] args is not found.
            foreach(string compFname in _compileFiles)
            {
                if(File.Exists(compFname))
                {
                    string fStr = "class", mStr = "";

                    // current file's culture insensitive match against Main/main/mAiN/etc. is okay for now.
                    if(compFname.EndsWith(".cs"))
                    {
                        mStr = "static void Main()";
                    }
                    else if(compFname.EndsWith(".vb"))
                    {
                        mStr = "Shared Sub Main()";
                    }
                    else continue; // not CS or VB file; ignore it
                    
                    string txt = File.ReadAllText(compFname);
                    int mainIndex = txt.IndexOf(mStr, StringComparison.OrdinalIgnoreCase);
                    if(mainIndex != -1)
                    {
                        // look for "class " before the main function
                        int classIndex = txt.LastIndexOf(fStr, mainIndex, StringComparison.OrdinalIgnoreCase);
                        // The name starts one character after "class" and ends at the next space,
                        // tab or line break, so "class Program\r\n{ static void Main()" yields
                        // "Program".
                        if(classIndex != -1)
                        {
                            classIndex += fStr.Length+1;
                            int classEndIndex = txt.IndexOfAny(new char[]{' ','\r','\n','\t'}, classIndex);
                            mainClassName = txt.Substring(classIndex, classEndIndex - classIndex);
                            mainClassName.Trim();
                        }
                    }
                }
            }
            return mainClassName;
        }
    }
}
