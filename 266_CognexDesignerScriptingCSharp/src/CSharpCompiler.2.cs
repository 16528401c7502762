/*
 * Compiles batches of C# script definitions into one temporary DLL on disk and creates an instance
 * of each compiled type that derives from IScriptObject. All state is static and shared: one
 * CompilerParameters object, one code provider, the set of always-referenced assemblies and the
 * per-compile set of handled reference names. CompileScripts does its work inside a single lock.
 * It creates a fresh temp folder, gathers references through AddReference, writes an AssemblyInfo
 * file and one generated source per definition, compiles, keeps only non-warning errors, and then
 * instantiates the script types. CompileScript wraps it for one definition, and
 * ModifyErrorMessages rewrites error text and line numbers relative to a known offset.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.IO;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Scripting.CSharp
{
    /// <summary>
    /// Provides services to compile native script.
    /// </summary>
    public abstract class CSharpCompiler
    {
        /// <summary>
        /// Serializes every compile, because CompileScripts mutates the shared CompileOptions and
        /// HandledReferences and sets the process-wide current directory.
        /// </summary>
        private static readonly object CompileSync = new object();

        /// <summary>
        /// A single parameter object is reused by every compile. Output paths, temp files and
        /// references are reset on each call, but IncludeDebugInformation is only ever set to true
        /// here, so it stays true for later calls.
        /// </summary>
        private static readonly CompilerParameters CompileOptions = new CompilerParameters
        {
            CompilerOptions = "/optimize+"
        };

        /// <summary>
        /// Holds the bare file names, not full paths, of references already added during the
        /// current compile, compared case-insensitively, so "C:\a\Foo.dll" and "D:\b\foo.dll" count
        /// as one. It is cleared at the start of each CompileScripts.
        /// </summary>
        private static readonly HashSet<string> HandledReferences = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        private static readonly Microsoft.CSharp.CSharpCodeProvider Provider = new Microsoft.CSharp.CSharpCodeProvider();

        private static readonly Cognex.Diagnostics.Logging.ILogger m_logger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof (CSharpCompiler));

        /// <summary>
        /// Assemblies referenced by every compile; each one's Location is passed to AddReference on
        /// each call.
        /// </summary>
        private static readonly HashSet<Assembly> CompileAssemblies = new HashSet<Assembly>();

        private static readonly List<Regex> s_IgnoredReferences = new List<Regex>();

        private static readonly List<string> s_References = new List<string>();

        /// <summary>
        /// Runs before the first use of the class, so the three core assemblies are already in
        /// CompileAssemblies before any compile starts.
        /// </summary>
        static CSharpCompiler()
        {
            AddAssembly(typeof(IApplicationComponent).Assembly);
            AddAssembly(typeof(IScriptableObject).Assembly);
            AddAssembly(typeof(CSharpScriptDefinition).Assembly);
            // The pattern is anchored at both ends, so it matches only the whole name, not a
            // substring.
            IgnoredReferences.Add(EntireAssemblyName("IgnoredReference"));
        }

        /// <summary>
        /// Gets a list of infrastructure-owned references that should not be added to the references of a script.
        /// </summary>
        public static List<Regex> IgnoredReferences
        {
            get
            {
                return s_IgnoredReferences;
            }
        }

        /// <summary>
        /// Gets the project-level references.
        /// </summary>
        public static List<string> References
        {
            get { return s_References; }
        }

        /// <summary>
        /// Gets or sets the compiler options.
        /// </summary>
        /// <value>The compiler options.</value>
        public static string CompilerOptions
        {
            get { return CompileOptions.CompilerOptions; }
            // Because the parameter object is shared, setting this replaces the default
            // "/optimize+" for all later compiles.
            set { CompileOptions.CompilerOptions = value; }
        }

        /// <summary>
        /// Adds an assembly to scripts compiling.
        /// It will be added as reference to all scripts.
        /// </summary>
        /// <param name="assembly">The assembly to add.</param>
        public static void AddAssembly(Assembly assembly)
        {
            // HashSet.Add already ignores duplicates, so this check only returns early; adding the
            // same assembly twice has no effect.
            if (CompileAssemblies.Contains(assembly))
                return;

            CompileAssemblies.Add(assembly);
        }

        /// <summary>
        /// Compiles a script definition into an IScriptObject.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="errors">The compile errors.</param>
        /// <returns>The script object.</returns>
        public static IScriptObject CompileScript(CSharpScriptDefinition definition, out ScriptCompileError[] errors)
        {
            var results = CompileScripts(definition);

            // Any error at all yields null, even though the compile collects every error it finds.
            if (results.CompileErrors.Count > 0)
            {
                errors = results.CompileErrors.ToArray();
                return null;
            }

            errors = new ScriptCompileError[0];
            // If the compiled assembly contains no IScriptObject subtype, the dictionary is empty
            // and First throws InvalidOperationException.
            return results.CompiledScripts.First().Value;
        }

        /// <summary>
        /// Compiles the given array of script definitions.
        /// </summary>
        /// <param name="definitions">The array of script definitions to compile.</param>
        /// <returns>The results of the compile.</returns>
        public static CSharpCompileResults CompileScripts(params CSharpScriptDefinition[] definitions)
        {
            lock (CompileSync)
            {
                // The "N" format gives 32 hex digits with no hyphens. That string names both the
                // temp folder and the output DLL, so each call writes to its own fresh location.
                var outputName = string.Format("{0:N}", Guid.NewGuid());
                var outputDir = Path.Combine(Path.GetTempPath(), outputName);
                
                Directory.CreateDirectory(outputDir);

                Directory.CreateDirectory(Path.Combine(outputDir, "Source"));

                Directory.CreateDirectory(Path.Combine(outputDir, "Temp"));

                Directory.CreateDirectory(Path.Combine(outputDir, "Output"));

                CompileOptions.GenerateExecutable = false;
                CompileOptions.GenerateInMemory = false;

                // The second argument lets temp files be deleted; line 150 keeps them only when
                // debug info is on, so the setting is reset per call here.
                CompileOptions.TempFiles = new TempFileCollection(Path.Combine(outputDir, "Temp"), false);

                CompileOptions.OutputAssembly = Path.Combine(outputDir, "Output", outputName + ".dll");

                m_logger.Debug("Preparing to compile {0} scripts (with the option KeepFiles set to {1})", definitions.Length,
                    CompileOptions.OutputAssembly);

                // Debug info is on unless the startup info contains "NoScriptDebugInfo"; in that
                // case the temp files are also kept.
                if (!Locator.Current.GetInstance<IStartupInfo>(null).Exists("NoScriptDebugInfo"))
                {
                    //Need to enable debug info even in release build so that form name
                    //and line info could be reported in the run-time error messages.
                    CompileOptions.IncludeDebugInformation = true;

                    CompileOptions.TempFiles.KeepFiles = true;
                }

                // Clears the previous call's references so this output references only what this
                // call adds; HandledReferences must be cleared together with it, or AddReference
                // would skip names seen in an earlier call.
                CompileOptions.ReferencedAssemblies.Clear();

                HandledReferences.Clear();

                // Sets the current directory for the whole process, so relative reference paths
                // given to the compiler are taken from the application base directory.
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

                var executingFiles = new List<string>();

                var definitionErrors = new List<ScriptCompileError>();

                // References are added in a fixed order: project references first, then
                // CompileAssemblies, then per-definition references. Because AddReference skips
                // repeated file names, the first path seen for a given file name wins.
                string[] references = ScriptReferenceResolver.ProjectReferences;

                for (int i = 0; i < references.Length; i++)
                {
                    AddReference(references[i]);
                }

                foreach (var assembly in CompileAssemblies)
                {
                    AddReference(assembly.Location);
                }

                // The AssemblyInfo source is always the first file handed to the compiler.
                var assemblyFilePath = Path.Combine(outputDir, "Source", "AssemblyInfo.cs");
                string assemblyCode = ScriptAstCompileCodeGenerator.GetAssemblyInfoCode(outputName);
                File.WriteAllText(assemblyFilePath, assemblyCode);
                executingFiles.Add(assemblyFilePath);

                for (int i = 0; i < definitions.Length; i++)
                {
                    CSharpScriptDefinition definition = definitions[i];

                    for (int j = 0; j < definition.Arguments.Length; j++)
                    {
                        // ManifestModule.Name is a bare file name such as "Foo.dll", which is then
                        // passed through the resolver.
                        AddReference(definition.Arguments[j].Type.Assembly.ManifestModule.Name);
                    }

                    if (definition.ReturnType != null)
                    {
                        AddReference(definition.ReturnType.UnderlyingSystemType.Assembly.ManifestModule.Name);
                    }

                    foreach (var reference in definition.References)
                    {
                        AddReference(reference);
                    }

                    // A definition whose compile code reports errors gets no source file, but the
                    // loop continues, so errors from every definition are collected before
                    // returning.
                    string code = definition.GetCompileCode(out List<ScriptCompileError> usingErrors);
                    if (usingErrors.Any())
                    {
                        definitionErrors.AddRange(usingErrors);
                        continue;
                    }

                    // Each source file is named after its class, so "Foo" becomes
                    // "Foogenerated.cs" in the Source folder.
                    var scriptFilePath = Path.Combine(outputDir, "Source", definition.ClassName + "generated.cs");
                    File.WriteAllText(scriptFilePath, code);
                    executingFiles.Add(scriptFilePath);
                }

                CSharpCompileResults results = new CSharpCompileResults();

                // If any definition failed, the method returns before compiling: CompiledScripts
                // stays empty and no DLL is produced.
                if (definitionErrors.Count != 0)
                {
                    results.CompileErrors.AddRange(definitionErrors);
                    return results;
                }

                // compile scripts
                CompilerResults compResult = Provider.CompileAssemblyFromFile(CompileOptions, executingFiles.ToArray());
                // Warnings are dropped, and for each error only the text and line are kept; the
                // file name and column are not carried over.
                foreach (CompilerError error in compResult.Errors)
                {
                    if (error.IsWarning)
                        continue;

                    int lineNo = error.Line;
                    string message = error.ErrorText;
                    results.CompileErrors.Add(new ScriptCompileError
                    {
                        ErrorText = message,
                        LineNumber = lineNo
                    });
                }

                if (results.CompileErrors.Count != 0)
                    return results;
                // create type instances
                var types = compResult.CompiledAssembly.GetTypes();
                // Only IScriptObject subtypes are instantiated. They are keyed by their simple
                // Name, so two such types with the same name in different namespaces make
                // Dictionary.Add throw ArgumentException.
                for (int i = 0; i < types.Length; i++)
                {
                    Type type = types[i];

                    if (!TypeHelper.IsSubType(type, typeof(IScriptObject)))
                        continue;

                    // Activator.CreateInstance(Type) requires a public parameterless constructor
                    // and runs that constructor now, inside the lock.
                    results.CompiledScripts.Add(type.Name, (IScriptObject)Activator.CreateInstance(type));
                }
                return results;
            }
        }

        /// <summary>
        /// Modifies and error messages in the given array of compile errors to make them more useful given
        /// the known line number offset.
        /// </summary>
        /// <param name="errors">Array of compile errors to be modified.</param>
        /// <param name="lineNumberOffset">A known line number offset to apply to the compile errors.</param>
        public static void ModifyErrorMessages(IEnumerable<ScriptCompileError> errors, int lineNumberOffset)
        {
            // The errors are changed in place, so calling this twice on the same errors applies
            // the offset and the prefix twice.
            foreach (var error in errors)
            {
                error.ErrorText = error.ErrorText.Replace("#ScriptCode#", "script");
                if (error.ErrorText.Contains("System.Runtime.CompilerServices.CSharpArgumentInfo"))
                {
                    error.ErrorText = error.ErrorText.Replace("System.Runtime.CompilerServices.CSharpArgumentInfo", "CSharpArgumentInfo");
                }

                // For example, a line of 25 with an offset of 20 gives 25 - 20 + 1 = 6, and the
                // text becomes "(6:6) message". A line of 3 with an offset of 10 gives -6 and
                // becomes -1, and a result of exactly 0 is kept.
                var lineNumber = error.LineNumber - lineNumberOffset + 1;
                if (lineNumber >= 0)
                {
                    error.LineNumber = lineNumber;
                    error.ErrorText = string.Format("({0}:{0}) {1}", error.LineNumber, error.ErrorText);
                }
                else
                {
                    error.LineNumber = -1;
                    error.ErrorText = string.Format("(unknown offset) {0}", error.ErrorText);
                }
            }
        }

        /// <summary>
        /// Resolves the name, skips it if its file name was already handled in this compile, and
        /// adds it to the compiler's references. For rooted paths it also loads the file into the
        /// current AppDomain with Assembly.LoadFile.
        /// </summary>
        private static void AddReference(string reference)
        {
            var resolvedReference = ScriptReferenceResolver.ResolveReference(reference);
            var fileName = Path.GetFileName(resolvedReference);

            // The file name is recorded before the ReferencedAssemblies check, so even a skipped
            // duplicate path marks its name as handled.
            if (HandledReferences.Contains(fileName))
                return;

            HandledReferences.Add(fileName);

            if (CompileOptions.ReferencedAssemblies.Contains(resolvedReference))
                return;

            CompileOptions.ReferencedAssemblies.Add(resolvedReference);

            // Bare names such as "System.dll" are only passed to the compiler and never loaded
            // here.
            if (!Path.IsPathRooted(reference))
                return;

            // If the given path does not exist but the resolved one does, the resolved path is
            // loaded instead.
            if (!File.Exists(reference) && File.Exists(resolvedReference))
                reference = resolvedReference;

            // A load failure is logged as a warning and does not stop the compile; the reference
            // stays in ReferencedAssemblies.
            try
            {
                Assembly.LoadFile(reference);
            }
            catch (Exception e)
            {
                m_logger.WarnException("Unable to load assembly reference: " + reference, e);
            }
        }

        /// <summary>
        /// Builds a regex that matches a whole assembly name, with * standing for any run of
        /// characters and ? for exactly one character.
        /// </summary>
        private static Regex EntireAssemblyName(string name)
        {
            // Escaping followed by replacing the escaped * and ? turns wildcards into ".*" and
            // "."; for example "a*" becomes "^a.*$".
            var match = new Regex("^" + Regex.Escape(name).Replace("\\*", ".*").Replace("\\?", ".") + "$");
            return match;
        }
    }
}
