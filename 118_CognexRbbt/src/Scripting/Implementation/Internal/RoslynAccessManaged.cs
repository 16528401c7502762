using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Emit;
using Environment = System.Environment;
using Conversion = Cognex.Rbbt.Interop.Conversion;

namespace Cognex.Rbbt.Scripting.Implementation.Internal
{
    /// <summary>
    /// Bridges native compile requests to Roslyn. It reads the parameters from native memory,
    /// compiles, and then sends the success flag and each diagnostic back through P/Invoke.
    /// </summary>
    public static class RoslynAccessManaged
    {
        // @Parasoft disable-next-line INTRO_VALID_EXTERN "We will eventually include native code for Linux in the dll, so 
        //  it is confusing to include platform in the name here."
        [DllImport("Cognex.Rbbt.Scripting.dll",
            EntryPoint = "Cognex_Rbbt_Scripting_DotNetRoslynCompileResult_Init_")]
        private static extern void Cognex_Rbbt_Scripting_DotNetRoslynCompileResult_Init_Win_(
            IntPtr instance, bool compileSuccess, out InstanceData callResult);

        // @Parasoft disable-next-line INTRO_VALID_EXTERN "We will eventually include native code for Linux in the dll, so 
        //  it is confusing to include platform in the name here."
        [DllImport("Cognex.Rbbt.Scripting.so",
            EntryPoint = "Cognex_Rbbt_Scripting_DotNetRoslynCompileResult_Init_")]
        private static extern void Cognex_Rbbt_Scripting_DotNetRoslynCompileResult_Init_Linux_(
            IntPtr instance, bool compileSuccess, out InstanceData callResult);

        // @Parasoft disable-next-line INTRO_VALID_EXTERN "We will eventually include native code for Linux in the dll, so 
        //  it is confusing to include platform in the name here."
        [DllImport("Cognex.Rbbt.Scripting.dll",
            EntryPoint = "Cognex_Rbbt_Scripting_DotNetRoslynCompileResult_AddMessage_")]
        // @Parasoft disable-next-line METRICS_FUNCTION_LENGTH,METRICS_NUMBER_OF_PARAMETERS "This method contains the declaration of the P/Invoke call with is managed and should not be modified."
        private static extern void Cognex_Rbbt_Scripting_DotNetRoslynCompileResult_AddMessage_Win(
            IntPtr instance, 
            [MarshalAs(UnmanagedType.LPUTF8Str)] string message, 
            int messageKind, 
            int messageLine, 
            int messageColumn, 
            [MarshalAs(UnmanagedType.LPUTF8Str)] string messageCode,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string messageFile,
            out InstanceData callResult);

        // @Parasoft disable-next-line INTRO_VALID_EXTERN "We will eventually include native code for Linux in the dll, so 
        //  it is confusing to include platform in the name here."
        [DllImport("Cognex.Rbbt.Scripting.so",
            EntryPoint = "Cognex_Rbbt_Scripting_DotNetRoslynCompileResult_AddMessage_")]
        // @Parasoft disable-next-line METRICS_FUNCTION_LENGTH,METRICS_NUMBER_OF_PARAMETERS "This method contains the declaration of the P/Invoke call with is managed and should not be modified."
        private static extern void Cognex_Rbbt_Scripting_DotNetRoslynCompileResult_AddMessage_Linux(
            IntPtr instance, 
            [MarshalAs(UnmanagedType.LPUTF8Str)] string message, 
            int messageKind, 
            int messageLine, 
            int messageColumn,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string messageCode,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string messageFile,
            out InstanceData callResult);

        // @Parasoft disable-next-line INTRO_VALID_EXTERN "We will eventually include native code for Linux in the dll, so 
        //  it is confusing to include platform in the name here."
        [DllImport("Cognex.Rbbt.Scripting.dll",
            EntryPoint = "Cognex_Rbbt_Scripting_DotNetRoslynCompileParams_Get_")]
        private static extern void Cognex_Rbbt_Scripting_DotNetRoslynCompileParams_Get_Win_(
            IntPtr instance, 
            out IntPtr name, 
            out IntPtr source,
            out IntPtr binPath,
            out int buildMode,
            out InstanceData callResult);

        // @Parasoft disable-next-line INTRO_VALID_EXTERN "We will eventually include native code for Linux in the dll, so 
        //  it is confusing to include platform in the name here."
        [DllImport("Cognex.Rbbt.Scripting.so",
            EntryPoint = "Cognex_Rbbt_Scripting_DotNetRoslynCompileParams_Get_")]
        private static extern void Cognex_Rbbt_Scripting_DotNetRoslynCompileParams_Get_Linux_(
            IntPtr instance, 
            out IntPtr name,
            out IntPtr source, 
            out IntPtr binPath,
            out int buildMode,
            out InstanceData callResult);

        private static void Cognex_Rbbt_Scripting_DotNetRoslynCompileResult_Init_Wrap_(IntPtr instance,
            bool compileSuccess)
        {
            // Every platform other than Windows, macOS included, takes the .so entry point.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                Cognex_Rbbt_Scripting_DotNetRoslynCompileResult_Init_Win_(instance, compileSuccess,
                    out var callResult);
                // The native call reports failure through callResult, which is turned into a
                // managed exception here.
                callResult.ThrowIfError();
            }
            else // Linux
            {
                Cognex_Rbbt_Scripting_DotNetRoslynCompileResult_Init_Linux_(instance, compileSuccess,
                    out var callResult);
                callResult.ThrowIfError();
            }
        }

        // @Parasoft disable-next-line METRICS_NUMBER_OF_PARAMETERS METRICS_FILE_LENGTH METRICS_FUNCTION_LENGTH "We are not creating a single input struct to supply all of these parameters b/c doing so would be overkill"
        private static void Cognex_Rbbt_Scripting_DotNetRoslynCompileResult_AddMessage_Wrap_(
            IntPtr instance,
            string message,
            int messageKind,
            int messageLine,
            int messageColumn,
            string messageCode,
            string messageFile)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                Cognex_Rbbt_Scripting_DotNetRoslynCompileResult_AddMessage_Win(instance,
                    message,
                    messageKind,
                    messageLine,
                    messageColumn,
                    messageCode,
                    messageFile,
                    out var callResult);
                callResult.ThrowIfError();
            }
            else // Linux
            {
                Cognex_Rbbt_Scripting_DotNetRoslynCompileResult_AddMessage_Linux(instance,
                    message,
                    messageKind,
                    messageLine,
                    messageColumn,
                    messageCode,
                    messageFile,
                    out var callResult);
                callResult.ThrowIfError();
            }
        }
        private static  void Cognex_Rbbt_Scripting_DotNetRoslynCompileParams_Get_(
            IntPtr instance, 
            out IntPtr name,
            out IntPtr source,
            out IntPtr binPath,
            out int buildMode,
            out InstanceData callResult)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                Cognex_Rbbt_Scripting_DotNetRoslynCompileParams_Get_Win_(instance, out name, out source, out binPath, out buildMode, out callResult);
            }
            else // Linux
            {
                Cognex_Rbbt_Scripting_DotNetRoslynCompileParams_Get_Linux_(instance, out name, out source, out binPath, out buildMode, out callResult);
            }
        }

        private static void Cognex_Rbbt_Scripting_DotNetRoslynCompileParams_Get_Wrap_(
            IntPtr instance,
            out string name,
            out string source,
            out string binPath, 
            out int buildMode)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                Cognex_Rbbt_Scripting_DotNetRoslynCompileParams_Get_Win_(instance, out var pName, out var pSource, out var pBin, out buildMode, out var callResult);
                // The returned pointers are converted only after the call is checked, so a failed
                // call never reaches Conversion.GetString.
                callResult.ThrowIfError();

                name = Conversion.GetString(pName);
                source = Conversion.GetString(pSource);
                binPath = Conversion.GetString(pBin);
            }
            else // Linux
            {
                Cognex_Rbbt_Scripting_DotNetRoslynCompileParams_Get_Linux_(instance, out var pName, out var pSource, out var pBin, out buildMode, out var callResult);
                callResult.ThrowIfError();

                name = Conversion.GetString(pName);
                source = Conversion.GetString(pSource);
                binPath = Conversion.GetString(pBin);
            }
        }

        /// <summary>
        /// Extract references that are expressed in source using a magic comment.  A magic comment looks
        /// like the following:
        ///    #r "C:/path/to/library.dll"
        /// Unfortunately the notion of a magic comment is not available in earlier versions of C#.  Therefor
        /// convert the comments into proper references.
        /// </summary>
        /// <returns>list with the new source and reference paths.</returns>
        // @Parasoft disable-next-line METRICS_COMPLEXITY,METRICS_FUNCTION_LENGTH
        // "We will rewrite this code as we add the ability to use source files and handle external assemblies."
        private static List<string> ExtractAssemblyReferences(string source)
        {
            var sb = new System.Text.StringBuilder();

            using (var sr = new System.IO.StringReader(source))
            {
                var nl = Environment.NewLine;
                var theQuotedStringPattern = new System.Text.RegularExpressions.Regex("\"[^\"]*\"");
                var thefRHavePattern = new System.Text.RegularExpressions.Regex("#r\\s+\"[^\"]*\"");
                var references = new List<string>();
                // Slot 0 is reserved for the rewritten source and is filled only if at least one
                // path is found.
                references.Add("TrimmedSourceMayGoHere");

                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    var matchedLine = false;
                    // A #r anywhere on the line matches. Only the first one on a line is used, and
                    // the whole line is then dropped.
                    var ReferenceMatches = thefRHavePattern.Match(line);
                    if (ReferenceMatches.Success)
                    {
                        var matches = theQuotedStringPattern.Match(ReferenceMatches.Value);
                        if (matches.Success)
                        {
                            matchedLine = true;
                            var path = matches.Value;
                            // The surrounding quotes are removed first and then whitespace, so #r
                            // " a.dll " yields a.dll.
                            path = path.TrimStart(new[] { '\"'});
                            path = path.TrimEnd(new[] { '\"' });
                            path = path.Trim();
                            references.Add(path);
                        }
                    }

                    if (!matchedLine)
                    {
                        sb.Append(line);
                    }

                    // The newline is kept even for dropped lines, so diagnostic line numbers still
                    // match the source the user wrote.
                    sb.Append(nl);
                }

                // With no #r lines the list comes back empty rather than holding the source.
                // Example: the lines #r "a.dll" and class C {} yield [NewLine + "class C {}" +
                // NewLine, "a.dll"].
                if (references.Count < 2)
                {
                    references.Clear();
                }
                else
                {
                    references[0] = sb.ToString();
                }

                return references;
            }
        }

        /// <summary>
        /// Structure matching argument used in BuildManagedAssembly
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct BuildManagedAssemblyArgs
        {
            /// <summary>
            /// Field order and types must match the native struct exactly, because it is read with
            /// sequential layout.
            /// </summary>
            public IntPtr compileParams;
            public IntPtr outResult;
            public IntPtr errorInfo;
        }

        /// <summary>
        /// Configure and execute the Roslyn compile to dll.
        /// </summary>
        /// <param name="arg">The address of a BuildManagedAssemblyArgs managed struct.</param>
        /// <param name="argLength">The size of the BuildManagedAssemblyArgs managed struct.</param>
        /// <returns>The int value returned indicates whether the reverse p/invoke succeeded.</returns>
        // @Parasoft disable-next-line METRICS_FUNCTION_LENGTH,METRICS_COMPLEXITY
        // Creating finer grain methods from here would neither contribute to readability, nor simplify the logic.
        public static int BuildManagedAssembly(IntPtr arg, int argLength)
        {
            // Blind cast of the native IntPtr to a defined structure which mirrors the native structure.
            // Then we can treat the arguments as a managed value.
            var args = Marshal.PtrToStructure<BuildManagedAssemblyArgs>(arg);

            // args is read before the try so that the catch can still write the error text to
            // errorInfo.
            try
            {
                // Assert that the passed parameter byte length is what we expect.
                // Alignment errors might trigger access violations in the native code in an indeterminate location.
                if (argLength < Marshal.SizeOf(typeof(BuildManagedAssemblyArgs)))
                {
                    // Like every other failure, this is caught below, so native code gets -1 and
                    // the message instead of a thrown exception.
                    throw new Exception("Reverse P/Invoke argument alignment error");
                }

                var inputParams = args.compileParams;
                var outputResult = args.outResult;

                Cognex_Rbbt_Scripting_DotNetRoslynCompileParams_Get_Wrap_(inputParams,
                    out var targetAssemblyName,
                    out var targetAssemblySource,
                    out var targetAssemblyOutputFiles,
                    out var buildMode);

                // 64 is only the initial capacity.
                var referenceAssemblyPaths =
                    new List<Microsoft.CodeAnalysis.MetadataReference>(64);
                var referenceAssemblyPathsFromSource =
                    new List<Microsoft.CodeAnalysis.MetadataReference>();
                var compileSourceMagicMeta =
                    new List<Microsoft.CodeAnalysis.MetadataReference>();
                var metaRefList =
                    new List<Microsoft.CodeAnalysis.MetadataReference>();

                // Expose the executing assembly for reference.
                var cognexCom = Microsoft.CodeAnalysis.MetadataReference.CreateFromFile(
                    System.Reflection.Assembly.GetExecutingAssembly().Location);
                metaRefList.Add(cognexCom);

                // Grabbing the platform assemblies and sticking them in our reference list.
                if (System.AppContext.GetData("TRUSTED_PLATFORM_ASSEMBLIES") is string platformFilesOnMachineString)
                {
                    // The list is split on the platform's path separator: ';' on Windows, ':' on
                    // Linux and macOS. If the data is absent, no platform assemblies are
                    // referenced.
                    var separator = ';';
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux) ||
                        RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                    {
                        separator = ':';
                    }

                    var platformFilesOnMachine = platformFilesOnMachineString.Split(separator);
                    foreach (var platformFileOnMachine in platformFilesOnMachine)
                    {
                        // Only assemblies whose file name starts with "System." are referenced.
                        if (System.IO.Path.GetFileName(platformFileOnMachine).StartsWith("System."))
                        {
                            // For example, System.Runtime.dll is referenced, while files without
                            // the "System." prefix are skipped.
                            referenceAssemblyPaths.Add(
                                Microsoft.CodeAnalysis.MetadataReference.CreateFromFile(platformFileOnMachine));
                        }
                    }
                }

                // Always compile with the platform system assemblies.
                metaRefList.AddRange(referenceAssemblyPaths);

                var dllDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                var assemblyPath = System.IO.Path.Combine(dllDir, "Cognex.Rbbt.Net.dll");
                // Cognex.Rbbt.Net.dll must sit in the same directory as this assembly.
                // CreateFromFile throws if it is missing, and the whole build then fails through
                // the catch.
                referenceAssemblyPathsFromSource.Add(
                    Microsoft.CodeAnalysis.MetadataReference.CreateFromFile(assemblyPath));
                metaRefList.AddRange(referenceAssemblyPathsFromSource);

                // Pull the #r magic comments out of the source and reference the assemblies they name.
                var newTexts = ExtractAssemblyReferences(targetAssemblySource);
                // A count above 1 means at least one reference was found. The trimmed source then
                // replaces the original so the #r lines are not compiled.
                if (newTexts.Count > 1)
                {
                    targetAssemblySource = newTexts[0];
                    for (var linesOfSource = 1; linesOfSource < newTexts.Count; linesOfSource++)
                    {
                        compileSourceMagicMeta.Add(
                            Microsoft.CodeAnalysis.MetadataReference.CreateFromFile(newTexts[linesOfSource]));
                    }
                }

                metaRefList.AddRange(compileSourceMagicMeta);

                // Logic for defining the output path based on explicitly supplied or
                // using the directory of this assembly.

                string targetAssemblyPath;
                // When no output directory is given, the files go next to this assembly.
                if (string.IsNullOrEmpty(targetAssemblyOutputFiles))
                {
                   targetAssemblyPath =System.IO.Path.Combine(dllDir, targetAssemblyName);
                }
                else
                {
                    targetAssemblyPath = System.IO.Path.Combine(targetAssemblyOutputFiles, targetAssemblyName);
                }

                // Example: name "Foo" with output directory "out" gives out/Foo.cs for the source,
                // out/Foo.dll for the image and out/Foo.pdb for the symbols.
                var targetAssemblySourceFile = targetAssemblyPath + ".cs";
                var targetAssemblyPdbFile = targetAssemblyPath + ".dll";
                var targetAssemblyDocFile = targetAssemblyPath + ".pdb";

                Microsoft.CodeAnalysis.Emit.EmitResult emit_result=null;

                // @Parasoft suppress METRICS_NEST_DEPTH "We are not going to refactor this because it is legacy code."
                if (buildMode == 0) // In memory
                {
                    // This branch writes no source file and defines no DEBUG symbol, and it emits
                    // to the path ending in ".dll".
                    var sourceTree = Microsoft.CodeAnalysis.CSharp.SyntaxFactory.ParseSyntaxTree(targetAssemblySource);
                    var compiler = Microsoft.CodeAnalysis.CSharp.CSharpCompilation.Create(targetAssemblyName)
                        .WithOptions(new Microsoft.CodeAnalysis.CSharp.CSharpCompilationOptions(
                            Microsoft.CodeAnalysis.OutputKind.DynamicallyLinkedLibrary))
                        .AddReferences(metaRefList)
                        .AddSyntaxTrees(sourceTree);

                    // Note that Emit basically pumps the c# through Roslyn's compiler
                    emit_result = compiler.Emit(targetAssemblyPdbFile);
                }
                else //File
                {
                    // Save the source fragment, write its text out...
                    System.IO.File.WriteAllText(targetAssemblySourceFile, targetAssemblySource,
                                                            System.Text.Encoding.UTF8);

                    // Representing source text as UTF8 seems to be the accepted & proper presentation.
                    var texEncoding = System.Text.Encoding.UTF8;

                    // The same UTF-8 text is hashed with SHA-1 and marked embeddable, so the PDB
                    // carries exactly the source that was compiled. Content that looks binary does
                    // not throw.
                    var textBytes = texEncoding.GetBytes(targetAssemblySource);
                    var theText = Microsoft.CodeAnalysis.Text.SourceText.From(textBytes, textBytes.Length,
                                                                              texEncoding,
                                                                              Microsoft.CodeAnalysis.Text.SourceHashAlgorithm.Sha1,
                                                                              false, true);

                    // Packing the contents for the PDB
                    IList<Microsoft.CodeAnalysis.EmbeddedText> EmbeddablePdbTxts = new List<Microsoft.CodeAnalysis.EmbeddedText>()
                        { Microsoft.CodeAnalysis.EmbeddedText.FromSource(targetAssemblySourceFile, theText) };

                    // Compile Options for our compile:
                    var compileOptions =
                        new Microsoft.CodeAnalysis.CSharp.CSharpParseOptions().WithPreprocessorSymbols("DEBUG");

                    #region CompileOptions

                    // We want script builds to have matching source & pdb/image contents.
                    var optimizationLevel = Microsoft.CodeAnalysis.OptimizationLevel.Debug;

                    #endregion CompileOptions

                    #region CreateSyntaxTree

                    var thesource = theText;
                    // The tree's path must equal the path given to EmbeddedText so that the
                    // debugger links the embedded source to this tree.
                    var thepath = targetAssemblySourceFile;
                    var sourceTree =
                        Microsoft.CodeAnalysis.CSharp.SyntaxFactory.ParseSyntaxTree(thesource, compileOptions, thepath);

                    #endregion CreateSyntaxTree

                    #region CompileProcess

                    var compiler = Microsoft.CodeAnalysis.CSharp.CSharpCompilation.Create(targetAssemblyName)
                        .WithOptions(new Microsoft.CodeAnalysis.CSharp.CSharpCompilationOptions(
                            Microsoft.CodeAnalysis.OutputKind.DynamicallyLinkedLibrary)
                            .WithOptimizationLevel(optimizationLevel))
                        .AddReferences(metaRefList)
                        .AddSyntaxTrees(sourceTree);

                    // Allocating physical managed streams on disk to store the image and PDB.
                    using (System.IO.FileStream fileStream = new System.IO.FileStream(targetAssemblyPdbFile, System.IO.FileMode.CreateNew))
                    using (System.IO.FileStream docStream = new System.IO.FileStream(targetAssemblyDocFile, System.IO.FileMode.CreateNew))
                    {
                        // CreateNew throws IOException if either file already exists, so building
                        // the same name twice into one directory fails through the catch. Both
                        // streams are closed before the result is reported.
                        var emitOptions = new Microsoft.CodeAnalysis.Emit.EmitOptions(
                            metadataOnly: false,
                            debugInformationFormat: Microsoft.CodeAnalysis.Emit.DebugInformationFormat.PortablePdb,
                            pdbFilePath: targetAssemblyDocFile,
                            highEntropyVirtualAddressSpace: false,
                            tolerateErrors: false,
                            includePrivateMembers: true);

                        emit_result = compiler.Emit(
                            peStream: fileStream,
                            pdbStream: docStream,
                            embeddedTexts: EmbeddablePdbTxts,
                            options: emitOptions);
                    }
                    #endregion CompileProcess
                }

                // The result is initialised before any message is added. Diagnostics are sent for
                // successful builds too, so warnings still reach native code.
                Cognex_Rbbt_Scripting_DotNetRoslynCompileResult_Init_Wrap_(outputResult, emit_result.Success);
                // Diagnostics for compilation are passed on as messages: message, kind, line, column, code.
                foreach (var diag in emit_result.Diagnostics)
                {
                    // Roslyn positions are zero-based, so adding 1 makes them one-based: the first
                    // character of the first line reports 1,1. Severity is sent as its enum value
                    // (Hidden 0, Info 1, Warning 2, Error 3), and the file argument is always
                    // empty.
                    Cognex_Rbbt_Scripting_DotNetRoslynCompileResult_AddMessage_Wrap_(outputResult, diag.GetMessage(), Convert.ToInt32(diag.Severity),
                                                                                          diag.Location.GetLineSpan().Span.Start.Line + 1, diag.Location.GetLineSpan().Span.Start.Character + 1, diag.Id, "");
                }
            }
            catch (Exception exception)
            {
                // The full exception text, stack trace included, goes to native code, and -1 tells
                // the caller to read it.
                InteropMethods.AssignNativeString(args.errorInfo, exception.ToString());
                return -1;
            }

            return 0;
        }
    }
}
