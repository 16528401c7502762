/*
 * Looks for a referenced assembly in the folders of the shared
 * ScriptReferenceResolver.AvailableReferences list and returns the first matching path that exists
 * on disk, or an empty string.
 */
using System.IO;


namespace Cognex.Designer.Scripting.CSharp.Internal.Resolvers
{
    internal class ReferenceGroupResolver : IReferenceResolver
    {
        public string ResolveReference(string reference)
        {
            string path = string.Empty;

            foreach (var item in ScriptReferenceResolver.AvailableReferences)
            {
                // Entries without a folder are skipped, since they give no place to look.
                if (string.IsNullOrEmpty(item.FolderPath))
                    continue;
                // The name match ignores case, so "foo.dll" matches an entry named "Foo.dll".
                if (string.Compare(item.ReferenceName, reference, true) == 0)
                {
                    path = Path.Combine(item.FolderPath, reference);
                    // If the file is missing here, the search goes on to later entries with the
                    // same name. For example, when the first match's folder lacks the file and the
                    // second has it, the second path is returned.
                    if (File.Exists(path))
                        break;
                }
            }

            // This check is needed because path may still hold the last candidate tried, which
            // does not exist.
            return File.Exists(path) ? path : string.Empty;
        }
    }
}
