using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using System.CodeDom;
using System.CodeDom.Compiler;
using System.Reflection;
using Microsoft.CSharp; //Needed because of ASP.NET dependancy for CSharp
using Microsoft.VisualBasic; //Needed because of ASP.NET dependancy for VisualBasic
using System.Runtime.InteropServices;


namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// This class is used to compile and contruct scripts
    /// </summary>
    public class CogAsmWrap : MarshalByRefObject
    {
        /// <summary>
        /// The assembly that contains the script
        /// </summary>
        private Assembly _asm;

        /// <summary>
        /// Calls unmanaged code from the Windows Kernel32.dll dynamic link library
        /// </summary>
        /// <param name="lpApplicationName">Name of the application</param>
        /// <param name="lpKeyName">Key name in which the value is located</param>
        /// <param name="lpDefault">Default value for the key (if it is missing)</param>
        /// <param name="lpReturnedString">A string to hold the result</param>
        /// <param name="nSize">Buffer size</param>
        /// <param name="fileName">Name of the initialization file</param>
        /// <returns>An integer indicating the size of the copied value</returns>
        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileString(
            [MarshalAs(UnmanagedType.LPStr)] string lpApplicationName,
            [MarshalAs(UnmanagedType.LPStr)] string lpKeyName,
            [MarshalAs(UnmanagedType.LPStr)] string lpDefault,
            System.Text.StringBuilder lpReturnedString,
            int nSize,
            [MarshalAs(UnmanagedType.LPStr)] string fileName);


        /// <summary>
        /// Construct a new CogAsmWrap object
        /// </summary>
        public CogAsmWrap()
        {
            this._asm = null;
        }

        /// <summary>
        /// Compiles the given code snippet.
        /// </summary>
        /// <param name="sauce">Code snippet to compile.</param>
        /// <param name="references">List of referenced assemblies needed for compilation.</param>
        /// <param name="language">Language type of the given code snippet.</param>
        /// <param name="myResult">List of compilation messages.</param>
        /// <param name="myStatus">Status of the compilation used for logging.</param>
        /// <param name="compileDebug">TRUE if we are to be debugging the script object</param>
        /// <param name="tempFileName">Name of the output file if we are debugging or NULL otherwise</param>
        public void Compile(
            string sauce,
            System.Collections.ArrayList references,
            CogScriptLanguageConstants language,
            out System.Collections.ArrayList myResult,
            ref string myStatus,
            bool compileDebug,
            out string tempFileName
            )
        {
            myResult = new System.Collections.ArrayList();

            // Clear it out before compiling
            this._asm = null;

            CompilerParameters param = new CompilerParameters();
            param.GenerateExecutable = false;
            param.GenerateInMemory = true;
            param.IncludeDebugInformation = false;
            param.WarningLevel = 4;

            string VPtempDir = ScriptTempFileManager.GetVisionProTempDir();

            // Set up the debugging arguments only if we are debugging this script.
            tempFileName = null;
            if (compileDebug)
            {
                param.GenerateInMemory = false;       // We can't do this if we're debugging because we have to dump out a Pdb file
                param.IncludeDebugInformation = true; // Tell it to include debugging information
                param.TempFiles = new TempFileCollection(VPtempDir, true); // Keep the temp files

                // This is a bit hackish, but the idea is to return a name that is just the relative temp file for this script.
                // e.g. "tmpA6.tmp" instead of the full path inside the temp directory.
                tempFileName = param.TempFiles.BasePath.Replace(param.TempFiles.TempDir, "").Replace("\\", "");
            }

            // Figure out which flag we're going to pass to the compiler to specify where to find our linked in assemblies.
            // This flag is a little odd in that it refers to "libraries" instead of "references" as you might expect.
            // For the CS compiler the arg is "/lib", for the VB compiler the arg is "/libpath".  That's why we calc it.
            string libName = "/lib:";
            if (language == CogScriptLanguageConstants.ScriptVB)
            {
                libName = "/libpath:";
            }

            // Tell the compiler to reference the system assembly
            param.CompilerOptions += " " + @"""" + libName + CogReferencedAssembly.ExpandedSystemPath + @"""";

            // Tell the compiler to reference the VisionPro assembly
            param.CompilerOptions += " " + @"""" + libName + CogReferencedAssembly.ExpandedVisionProPath + @"""";

            //We're assuming that all assemblies and files and so on should be added as a reference to the _cc object.

            foreach (CogReferencedAssembly ra in references)
            {
                string path;

                if (ra.DirectoryPathType == CogReferencedAssemblyPathConstants.Custom)
                {
                    path = ra.ExpandedFullName;
                }
                else
                {
                    path = ra.Name;
                }
                param.ReferencedAssemblies.Add(path);
                myStatus = myStatus + "-Referenced Assembly: " + path + Environment.NewLine;
            }

            // For C# we want to compile unsafe so that we don't get errors when the case is being run in the debugger.
            // In some debugging situations, C now complains about even accessing the ToString() member of un-pinned
            // memory.  My guess is that for the purposes of our script editor we can get away with setting unsafe
            // which will make C# more complicit.
            if (language == CogScriptLanguageConstants.ScriptCS)
            {
                param.CompilerOptions += " /unsafe";
            }
            else
            {
                param.CompilerOptions += " /optionstrict:custom"; // Default to warnings!     
            }
            if (!compileDebug)
            {
                param.CompilerOptions += " /optimize";
            }

            CodeDomProvider cg = null;
            if (language == CogScriptLanguageConstants.ScriptCS)
            {
                cg = new Microsoft.CSharp.CSharpCodeProvider();
            }
            else
            {
                if (language == CogScriptLanguageConstants.ScriptVB)
                {
                    cg = new Microsoft.VisualBasic.VBCodeProvider();
                }
                else
                {
                    cg = new Microsoft.CSharp.CSharpCodeProvider();
                }
            }

            ICodeCompiler _cc = cg.CreateCompiler();
            CompilerResults p = null;

            try
            {
                p = _cc.CompileAssemblyFromSource(param, sauce);
            }
            catch (Exception ex)
            {
                myStatus = myStatus + "!Exception when Compiling Script: " + ex.Message + Environment.NewLine;
                myResult.Add(new CogCompileMessage("Fatal compiler error.  You may be referencing a nonexistent assembly.", 0, 0, false));
                return;
            }


            for (int i = 0; i < p.Errors.Count; i++)
            {
                myStatus = myStatus + "!Compile Error in Script: " +
                    p.Errors[i].ErrorText + Environment.NewLine;

                CogCompileMessage cm =
                    new CogCompileMessage(p.Errors[i].ErrorText,
                                            p.Errors[i].Line,
                                            p.Errors[i].Column,
                                            p.Errors[i].IsWarning);

                myResult.Add(cm);
            }

            if (p.NativeCompilerReturnValue == 0)
            {
                this._asm = p.CompiledAssembly;
            }
        }

        /// <summary>
        /// Constructs an object of the given type from the already compiled script object.
        /// </summary>
        /// <param name="desiredType">Type of the object we are looking for.</param>
        /// <param name="myStatus">Status message used for logging.</param>
        /// <returns>An instance of the object we want.</returns>
        public Object ConstructScript(
            Type desiredType,
            ref string myStatus
            )
        {
            StringBuilder Stemp = new StringBuilder(20);
            int iLen = GetPrivateProfileString("CogScript", "Disable",
                "False", Stemp, Stemp.Capacity + 1, "VisionPro.INI");
            if (Stemp.ToString() != "False")
            {
                myStatus = myStatus + "-Script Disabled by VisionPro.ini" + Environment.NewLine;
                return null;
            }


            Object myReturnObject = null;
            Type[] types = this._asm.GetTypes();
            Type st = null;

            List<Type> possibleScriptClasses = new List<Type>();

            foreach (Type t in types)
            {
                Type[] itypes = t.GetInterfaces();

                foreach (Type it in itypes)
                {
                    if (it == desiredType)
                    {
                        possibleScriptClasses.Add(t);
                        myStatus = myStatus + "-Found possible Script Class: " + t.FullName + Environment.NewLine;
                    }
                }
            }

            if (possibleScriptClasses.Count == 0)
            {
                myStatus = myStatus + "!No Script Class Found" + Environment.NewLine;
                return null;
            }
            else if (possibleScriptClasses.Count == 1)
            {
                // The safe case to construct the script directly.
                st = possibleScriptClasses[0];
            }
            else if (possibleScriptClasses.Count == 2)
            {
                // Maybe we have a base/derived relationship?
                // In this case we want to construct using the most derived type.
                if (possibleScriptClasses[0].IsSubclassOf(possibleScriptClasses[1]))
                {
                    st = possibleScriptClasses[0];
                }
                else if (possibleScriptClasses[1].IsSubclassOf(possibleScriptClasses[0]))
                {
                    st = possibleScriptClasses[1];
                }
                else
                {
                    myStatus = myStatus + "Could not decipher which script class to use" + Environment.NewLine;
                }
            }
            else
            {
                myStatus = myStatus + "Could not decipher which script class to use" + Environment.NewLine;
            }

            try
            {
                myReturnObject = Activator.CreateInstance(st);
            }
            catch (Exception ex)
            {
                myStatus = myStatus + "!Exception Constructing Script Object: " + ex.Message + Environment.NewLine;
            }
            return myReturnObject;
        }
    }
}
