using System.IO;

using Cognex.Designer.Scripting;

namespace Cognex.Designer.Scripting.CSharp.Internal.Resolvers
{
    internal class ReferenceGroupResolver : IReferenceResolver
    {
        public string ResolveReference(string reference)
        {
            // Because we have defined a builtin reference called "System", it will cause an assert
            // when tyring to build a linq expression like this:
            // {a => a.Source.FullName.Contains("code")}
            // Contains() is an extension method defined in System.Core.dll and when building the expression 
            // to find it, it first checks availability in the "System" group and fails.
            // So because it is allowed to override what is saved in Settings (even though
            // ExecutionEngine.AddBuiltinReference() claims it's disabled), the first thing to check is
            // the groups defined in BuiltinReferences.xml.
            foreach (var item in ScriptReferenceResolver.AvailableReferences)
            {
                // Groups without a folder can't hold a file on disk, so they are skipped.
                if (string.IsNullOrEmpty(item.FolderPath))
                {
                    continue;
                }

                // The group name must match the reference ignoring case, and the first group whose
                // folder actually holds the file wins.
                if (string.Compare(item.ReferenceName, reference, true) == 0)
                {
                    var refPath = System.IO.Path.Combine(item.FolderPath, reference);
                    if (File.Exists(refPath))
                    {
                        return refPath;
                    }
                }
            }

            return string.Empty;
        }
    }
}
