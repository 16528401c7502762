/*
 * Records an assembly path together with an add-or-remove change, and treats two records as equal
 * when their paths match while ignoring case.
 */
using Cognex.Designer.Core;


namespace Cognex.Designer.Scripting.CSharp.Internal.TypeProvider
{
    public class NonCommitedAssembly
    {
        public AddRemove Modified { get; set; }
        public string Path { get; set; }

        public override bool Equals(object obj)
        {
            NonCommitedAssembly nca = obj as NonCommitedAssembly;

            // Only the path is compared, so the same path with different Modified values counts as
            // equal.
            return nca != null ? nca.Path.Equals(Path, System.StringComparison.InvariantCultureIgnoreCase) : false;
        }

        public override int GetHashCode()
        {
            // The path is lowercased before hashing so that paths differing only in case hash
            // alike, in line with the case-insensitive Equals.
            return Path.ToLower().GetHashCode();
        }
    }
}
