// Stands in for Alternet.Scripter, a commercial scripting library: a ScriptRun compiles a script's C# text with the
// references it is given (here through the framework's own C# compiler, CodeDom's CSharpCodeProvider), reports what
// the compiler found as diagnostics, and runs the compiled script's entry point.
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.CSharp;

namespace Alternet.Scripter
{
    public enum ScriptCompilationDiagnosticKind
    {
        Info,
        Warning,
        Error,
    }

    public class ScriptCompilationDiagnostic
    {
        public string Code { get; set; }

        public int Column { get; set; }

        public string FileName { get; set; }

        public ScriptCompilationDiagnosticKind Kind { get; set; }

        public int Line { get; set; }

        public string Message { get; set; }

        public override string ToString()
        {
            return string.Format("({0},{1}): {2} {3}: {4}", Line, Column, Kind.ToString().ToLowerInvariant(), Code, Message);
        }
    }

    public class ScriptSource
    {
        public string ScriptCode { get; private set; } = string.Empty;

        /// <summary>Assemblies the script is compiled against: file paths, or names of the framework's assemblies.</summary>
        public IList<string> References { get; } = new List<string>();

        public void FromScriptCode(string code)
        {
            ScriptCode = code ?? string.Empty;
        }

        public void WithDefaultReferences()
        {
            foreach (string name in new[] { "System.dll", "System.Core.dll", "System.Drawing.dll", "System.Windows.Forms.dll", "System.Xml.dll" })
            {
                if (!References.Contains(name))
                {
                    References.Add(name);
                }
            }
        }
    }

    public class ScriptHost
    {
        public ScriptCompilationDiagnostic[] CompilerErrors { get; internal set; } = new ScriptCompilationDiagnostic[0];

        public Assembly ScriptAssembly { get; internal set; }
    }

    public class ScriptRun
    {
        public ScriptSource ScriptSource { get; } = new ScriptSource();

        public ScriptHost ScriptHost { get; } = new ScriptHost();

        public bool Compiled => ScriptHost.ScriptAssembly != null;

        /// <summary>Compiles the script source; true when the compiler found no error (warnings are reported too).</summary>
        public bool Compile()
        {
            var options = new CompilerParameters { GenerateInMemory = true, GenerateExecutable = true };
            options.ReferencedAssemblies.AddRange(ScriptSource.References.ToArray());
            CompilerResults results;
            using (var compiler = new CSharpCodeProvider())
            {
                results = compiler.CompileAssemblyFromSource(options, ScriptSource.ScriptCode);
            }
            ScriptHost.CompilerErrors = results.Errors.Cast<CompilerError>().Select(e => new ScriptCompilationDiagnostic
            {
                Code = e.ErrorNumber,
                Column = e.Column,
                FileName = string.Empty,
                Kind = e.IsWarning ? ScriptCompilationDiagnosticKind.Warning : ScriptCompilationDiagnosticKind.Error,
                Line = e.Line,
                Message = e.ErrorText,
            }).ToArray();
            ScriptHost.ScriptAssembly = results.Errors.HasErrors ? null : results.CompiledAssembly;
            return Compiled;
        }

        /// <summary>Runs the compiled script's Main (compiling first when needed) and returns what it returns.</summary>
        public object Run()
        {
            if (!Compiled && !Compile())
            {
                throw new InvalidOperationException("The script does not compile: " + string.Join("; ", ScriptHost.CompilerErrors.Select(e => e.ToString())));
            }
            MethodInfo main = ScriptHost.ScriptAssembly.EntryPoint ?? throw new InvalidOperationException("The script has no Main method");
            try
            {
                return main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { new string[0] });
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                throw e.InnerException;
            }
        }
    }
}
