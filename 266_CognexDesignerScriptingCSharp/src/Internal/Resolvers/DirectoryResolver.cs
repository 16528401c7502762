/*
 * Looks for a referenced assembly file inside one fixed directory and returns its full path, or an
 * empty string when the file is not there.
 */
using System.IO;


namespace Cognex.Designer.Scripting.CSharp.Internal.Resolvers
{
    internal class DirectoryResolver : IReferenceResolver
    {
        readonly string directory;
        public DirectoryResolver(string directory)
        {
            this.directory = directory;
        }
        public string ResolveReference(string reference)
        {
            // For example, directory "C:\libs" and reference "Foo.dll" give "C:\libs\Foo.dll",
            // which is returned only if that file exists.
            var assemblyPath = Path.Combine(directory, reference);
            return File.Exists(assemblyPath)
                             ? assemblyPath
                             : string.Empty;
        }
    }
}
