/*
 * Writes a text listing of a directory tree into an output file, with subclasses supplying the
 * directory and the file name. PerformAction opens the file through the responder and hands it to
 * the directory overload of WriteEntry. That overload recurses through files and subdirectories
 * and indents one level per directory. The file overload adds version details for DLLs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Cognex.SupportUtility.Framework;
using Cognex.SupportUtility.Utility;

namespace Cognex.SupportUtility.Actions
{
    public abstract class DirectoryListingActionBase : ActionToPerformBase
    {
        public abstract DirectoryInfo PathToList { get; }
        public abstract string OutputFileName { get; }

        public override Task<ActionResults> PerformAction(ActionsResponder responder)
        {
            var src = PathToList;
            // A missing directory is only logged, and no output file is created because
            // GetFileStream is reached only after this check.
            if (!src.Exists)
            {
                responder.Log(this, $"Path `{src.FullName}` does not exist.");
                responder.Log(this, "Early Exit - missing directory");
                return Task.FromResult(ActionResults.Empty);
            }

            using (var stream = responder.GetFileStream(OutputFileName))
            using (var indentedTextWriter = new IndentAwareTextWriter(new StreamWriter(stream)))
            {
                indentedTextWriter.WriteLine($"## Contents of `{src.FullName}`:");
                WriteEntry(responder, indentedTextWriter, src);
            }

            return Task.FromResult(ActionResults.Empty);
        }

        private void WriteEntry(ActionsResponder responder, IndentAwareTextWriter stream, DirectoryInfo directory)
        {
            stream.WriteLine($"|> {directory.Name}");
            // The try covers the whole recursion below this directory, so an unreadable subfolder
            // is logged and its siblings are still listed. Lines already written for that
            // subfolder stay in the output.
            try
            {
                using (stream.Indent())
                {
                    // At each level, files are written before subdirectories.
                    foreach (var file in directory.GetFiles("*"))
                        WriteEntry(responder, stream, file);
                    foreach (var d in directory.GetDirectories("*"))
                        WriteEntry(responder, stream, d);
                }
            }
            catch (Exception e)
            {
                responder.LogException(this, $"Accessing directory {directory.Name}", e);
            }
        }

        private void WriteEntry(ActionsResponder responder, IndentAwareTextWriter stream, FileInfo fileEntry)
        {
            // The size is right-aligned in ten characters, so a 2048-byte file gives "|-
            // 2048, name".
            stream.Write($"|- {fileEntry.Length,10}, {fileEntry.Name}");
            if (fileEntry.Extension.Equals(".dll", StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    var fvi = FileVersionInfo.GetVersionInfo(fileEntry.FullName);
                    stream.WriteLine();
                    // Fifteen spaces line the version text up under the file name: three for "|-
                    // ", ten for the size and two for ", ".
                    stream.Write("".PadLeft(15));
                    stream.Write($"^ FileVersion=`{fvi.FileVersion}`");
                    stream.Write($"\t^ ProductVersion=`{fvi.ProductVersion}`");
                }
                catch
                {
                    // ignored
                }

                // This is a separate try so that a native DLL, for which GetAssemblyName throws,
                // still keeps the file and product versions written above.
                try
                {
                    stream.Write($"\t^ AssemblyVersion=`{AssemblyName.GetAssemblyName(fileEntry.FullName).Version}`");
                }
                catch
                {
                    // ignored
                }
            }

            stream.WriteLine();
        }
    }
}
