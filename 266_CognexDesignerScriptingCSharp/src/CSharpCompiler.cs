namespace Cognex.Designer.Scripting.CSharp
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Scripting.CSharp.Internal;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Diagnostics.Logging;
    using Cognex.ServiceLocator;
    using Microsoft.CSharp;

    /// <summary>
    /// Provides a method for compiling C# script code into assemblies at design time using CodeDOM.
    /// </summary>
    public abstract class CSharpCompiler
    {
        /// <summary>
        /// Serializes CompileScripts, because every call mutates the shared DefaultParameters and
        /// AddedReferences.
        /// </summary>
        private static readonly object Lock = new object();
        private static readonly CompilerParameters DefaultParameters;
        private static readonly HashSet<string> AddedReferences;
        private static readonly CSharpCodeProvider CodeDomProvider;
        private static readonly ILogger Logger;
        private static readonly HashSet<Assembly> StaticReferencedAssemblies = new HashSet<Assembly>();
        private static readonly List<Regex> ignoredReferences;
        private static readonly List<string> references;

        static CSharpCompiler()
        {
            // Setting CompilerOptions replaces this whole string, so a new value must repeat these
            // switches to keep a library build with unsafe code allowed.
            DefaultParameters = new CompilerParameters { CompilerOptions = "/t:library /unsafe" };
            AddedReferences = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            CodeDomProvider = new CSharpCodeProvider();
            Logger = LogManager.GetLogger(typeof(CSharpCompiler));
            ignoredReferences = new List<Regex>();
            references = new List<string>();

            AddAssembly(typeof(IApplicationComponent).Assembly);
            AddAssembly(typeof(IScriptableObject).Assembly);
            AddAssembly(typeof(CSharpScriptDefinition).Assembly);

            // Hyphen-free: the pattern's escaped dots also accept a backslash in place of each
            // dot.
            IgnoredReferences.Add(BuildDesignFrameworkRegex("^Cognex\\.Designer\\..*"));
        }

        /// <summary>
        /// Gets a list of regular expressions defining which assembly references should be ignored
        /// by the compiler.
        /// </summary>
        public static List<Regex> IgnoredReferences
        {
            get { return ignoredReferences; }
        }

        /// <summary>
        /// Gets a list of assemblies that are required for compiling scripts.
        /// </summary>
        public static List<string> References
        {
            get { return references; }
        }

        /// <summary>
        /// Gets or sets the default option arguments passed to the compiler.
        /// </summary>
        public static string CompilerOptions
        {
            get { return DefaultParameters.CompilerOptions; }
            set
            {
                DefaultParameters.CompilerOptions = value;
            }
        }

        /// <summary>
        /// Registers an assembly to be used as a required reference when compiling script code.
        /// </summary>
        /// <param name="assembly">Assembly to be registered.</param>
        public static void AddAssembly(Assembly assembly)
        {
            // Registering the same assembly again has no effect.
            if (StaticReferencedAssemblies.Contains(assembly))
            {
                return;
            }

            StaticReferencedAssemblies.Add(assembly);
        }

        /// <summary>
        /// Compiles the script contained within the provided script definition and return an IScriptObject with the compiled code.
        /// </summary>
        /// <param name="definition">Script containing the source code to be compiled.</param>
        /// <param name="errors">Compile errors.</param>
        /// <returns>An IScriptObject containing the compiled code.</returns>
        public static IScriptObject CompileScript(CSharpScriptDefinition definition, out ScriptCompileError[] errors)
        {
            // Starts empty so callers get an empty array, not null, on success.
            errors = new ScriptCompileError[0];

            CSharpCompileResults results = CompileScripts(definition);
            if (results.CompileErrors.Count > 0)
            {
                errors = results.CompileErrors.ToArray();
                return null;
            }

            // Throws if the build succeeded but produced no IScriptObject type.
            return results.CompiledScripts.First().Value;
        }

        /// <summary>
        /// Compiles a set of script definitions.
        /// </summary>
        /// <param name="definitions">Scripts containing the source code to be compiled.</param>
        /// <returns>
        /// A CSharpCompileResults object containing the CompileErrors and CompiledScripts.
        /// </returns>
        public static CSharpCompileResults CompileScripts(params CSharpScriptDefinition[] definitions)
        {
            CSharpCompileResults returnResults;
            string directoryName;

            lock (Lock)
            {
                // A fresh folder per call keeps outputs of separate builds apart, e.g. "Script."
                // followed by 32 hex digits with no hyphens.
                Guid guid = Guid.NewGuid();
                string assemblyName = string.Format("Script.{0:N}", guid);

                directoryName = Path.Combine(Path.GetTempPath(), assemblyName);
                Directory.CreateDirectory(directoryName);
                Directory.CreateDirectory(Path.Combine(directoryName, "Scripts"));
                Directory.CreateDirectory(Path.Combine(directoryName, "ToClean"));
                Directory.CreateDirectory(Path.Combine(directoryName, "Bin"));

                // This is the shared static instance, not a copy, so every setting below carries
                // over into later calls.
                CompilerParameters parameters = DefaultParameters;
                parameters.GenerateExecutable = false;
                parameters.GenerateInMemory = false;
                parameters.TempFiles = new TempFileCollection(Path.Combine(directoryName, "ToClean"), false);

                string targetName = Path.Combine(directoryName, "Bin", string.Concat(assemblyName, ".dll"));
                parameters.OutputAssembly = targetName;

                Logger.Debug("Compiling {0} Scripts resulting in the file: {1}", definitions.Length, parameters.OutputAssembly);

                // Debug symbols are emitted and temp files kept unless the startup info contains
                // OutputScriptErrorData.
                if (!Locator.Current.GetInstance<IStartupInfo>().Exists("OutputScriptErrorData"))
                {
                    parameters.IncludeDebugInformation = true;
                    parameters.TempFiles.KeepFiles = true;
                }

                // References left over from the previous call are dropped so each build starts
                // from only what this call collects.
                parameters.ReferencedAssemblies.Clear();
                AddedReferences.Clear();
                foreach (Assembly staticAssembly in StaticReferencedAssemblies)
                {
                    AddAssemblyFile(staticAssembly.Location);
                }

                // A process-wide change: relative paths used afterwards, such as bare module
                // names, are taken from the application base folder.
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

                List<string> scriptFilenames = new List<string>();
                List<ScriptCompileError> scriptErrors = new List<ScriptCompileError>();

                // Collect references from current project
                string[] assemblyReferences = ScriptReferenceResolver.ProjectReferences.ToArray();
                for (int i = 0; i < assemblyReferences.Length; ++i)
                {
                    AddAssemblyFile(assemblyReferences[i]);
                }

                // AssemblyInfo.cs is always the first source file, even if every script then
                // fails.
                string assemblyInfo = Path.Combine(directoryName, "Scripts", "AssemblyInfo.cs");
                string assemblyInfoContent = ScriptAstCompileCodeGenerator.GetAssemblyInfoCode(assemblyName);
                File.WriteAllText(assemblyInfo, assemblyInfoContent);
                scriptFilenames.Add(assemblyInfo);

                CSharpScriptDefinition[] scripts = definitions;
                for (int i = 0; i < scripts.Length; i++)
                {
                    CSharpScriptDefinition script = scripts[i];

                    // Collect references from Script Arguments
                    for (int j = 0; j < script.Arguments.Length; ++j)
                    {
                        // ManifestModule.Name is a bare file name such as "Foo.dll", so the
                        // resolver must locate it.
                        AddAssemblyFile(script.Arguments[j].Type.Assembly.ManifestModule.Name);
                    }

                    // Collect references from return types
                    if (script.ReturnType != null)
                    {
                        AddAssemblyFile(script.ReturnType.UnderlyingSystemType.Assembly.ManifestModule.Name);
                    }

                    foreach (string reference in script.References)
                    {
                        AddAssemblyFile(reference);
                    }

                    // A script whose code generation fails is not written, but the loop goes on so
                    // errors from all scripts are gathered in one pass.
                    string code = script.GetCompileCode(out List<ScriptCompileError> codeErrors);
                    if (codeErrors.Any())
                    {
                        scriptErrors.AddRange(codeErrors);
                        continue;
                    }

                    // Each file is named after ClassName, so definitions need distinct class
                    // names.
                    string scriptFilename = Path.Combine(
                        directoryName,
                        "Scripts",
                        string.Concat(script.ClassName, ".cs"));

                    File.WriteAllText(scriptFilename, code);
                    scriptFilenames.Add(scriptFilename);
                }

                returnResults = new CSharpCompileResults();

                // Any generation error stops before the compiler runs and leaves CompiledScripts
                // empty; returning here also releases the lock.
                if (scriptErrors.Count != 0)
                {
                    returnResults.CompileErrors.AddRange(scriptErrors);
                    return returnResults;
                }

                var results = CodeDomProvider.CompileAssemblyFromFile(parameters, scriptFilenames.ToArray());
                // Warnings are dropped; line numbers stay as the compiler reports them until
                // ModifyErrorMessages adjusts them.
                foreach (CompilerError error in results.Errors)
                {
                    if (error.IsWarning)
                    {
                        continue;
                    }

                    returnResults.CompileErrors.Add(new ScriptCompileError
                    {
                        LineNumber = error.Line,
                        ErrorText = error.ErrorText
                    });
                }

                if (returnResults.CompileErrors.Count == 0)
                {
                    var types = results.CompiledAssembly.GetTypes();
                    for (int i = 0; i < types.Length; i++)
                    {
                        var t = types[i];
                        if (TypeHelper.IsSubType(t, typeof(IScriptObject)))
                        {
                            // Each script type needs a public parameterless constructor, and keys
                            // are short type names, so two scripts with the same name in different
                            // namespaces make Add throw.
                            returnResults.CompiledScripts.Add(t.Name, (IScriptObject)Activator.CreateInstance(t));
                        }
                    }
                }
            }

            return returnResults;
        }

        /// <summary>
        /// Modifies the error messages.
        /// This method offsets errors to align with user script and sets the bogus -1 line numbers to the caller specified
        /// offsetLines is negative because compiler error start with 0 and user has it as 1.
        /// </summary>
        /// <param name="errors">Compiler errors.</param>
        /// <param name="lineNumberOffset">Offset line number to the caller specified one.</param>
        public static void ModifyErrorMessages(IEnumerable<ScriptCompileError> errors, int lineNumberOffset)
        {
            foreach (var error in errors)
            {
                error.ErrorText = error.ErrorText.Replace("Script.cs", "<Script>");
                // CS8107 is only relabelled in the text; the entry stays in the error list.
                if (error.ErrorText.Contains("error CS8107"))
                {
                    error.ErrorText = error.ErrorText.Replace("error CS8107", "warning CS8107");
                }

                var temp = error.LineNumber - lineNumberOffset + 1;
                if (temp >= 0)
                {
                    error.LineNumber = temp;
                    error.ErrorText = string.Format("Line {0}: {1}", error.LineNumber, error.ErrorText);
                }
                else
                {
                    error.LineNumber = -1;
                    error.ErrorText = string.Format("External: {0}", error.ErrorText);
                }
            }
        }

        /// <summary>
        /// Resolves the reference and adds it to the compiler references if it is not already added.
        /// </summary>
        /// <param name="reference">Name of the file that is being referenced.</param>
        private static void AddAssemblyFile(string reference)
        {
            string resolvedReference = ScriptReferenceResolver.ResolveReference(reference);

            string referenceFileName = Path.GetFileName(resolvedReference);
            // Deduplicated by file name, ignoring case, so a second path with the same file name
            // is skipped even if it points elsewhere.
            if (AddedReferences.Contains(referenceFileName))
            {
                return;
            }

            AddedReferences.Add(referenceFileName);

            if (DefaultParameters.ReferencedAssemblies.Contains(resolvedReference))
            {
                return;
            }

            DefaultParameters.ReferencedAssemblies.Add(resolvedReference);

            // Only rooted paths are loaded into the current AppDomain; bare names are just passed
            // to the compiler.
            if (!Path.IsPathRooted(reference))
            {
                return;
            }

            // Falls back to the resolved path when the given one does not exist.
            if (!File.Exists(reference) && File.Exists(resolvedReference))
            {
                reference = resolvedReference;
            }

            try
            {
                Assembly.LoadFile(reference);
            }
            catch (Exception exception)
            {
#pragma warning disable CA2000 // Dispose objects before losing scope
                // A load failure is logged, not thrown; the reference stays in the compiler's
                // list.
                Logger.WarnException($"Exception thrown when trying to resolve: {reference} ", exception);
#pragma warning restore CA2000 // Dispose objects before losing scope
            }
        }

        /// <summary>
        /// Builds a Regex Match for the Cognex.Designer namespace to ignore references that are already included by the
        /// CSharpCodeProvider.
        /// </summary>
        /// <param name="line">Regex parameters to build the match around.</param>
        /// <returns>Regex.</returns>
        private static Regex BuildDesignFrameworkRegex(string line)
        {
            // Every "\." in the input matches a dot or a backslash, ".*" matches any text and a
            // leading caret is dropped; everything else matches literally. Example:
            // "Cognex\.Designer" yields ^Cognex(\.|\\)Designer$.
            return new Regex("^" + Regex.Escape(line.TrimStart('^')).Replace(@"\\\.", @"(\.|\\)").Replace(@"\.\*", ".*") + "$");
        }
    }
}
