/*
 * Pairs an assembly file path with an add-or-remove marker; equality and hashing look only at the
 * path, ignoring case, so two entries with different markers count as equal.
 */
using System;

namespace Cognex.Designer.Core.Internal.TypeLoader
{
    public class NonCommitedAssembly
    {
        public AddRemove Modifed { get; set; }

        public string Path { get; set; }

        public override bool Equals(object obj)
        {
            NonCommitedAssembly nonCommitedAssembly = obj as NonCommitedAssembly;
            if (nonCommitedAssembly == null)
            {
                return false;
            }
            return nonCommitedAssembly.Path.Equals(this.Path, StringComparison.InvariantCultureIgnoreCase);
        }

        public override int GetHashCode()
        {
            // The path is lowercased before hashing so that paths differing only in case, like
            // "A.dll" and "a.dll", get the same hash.
            return this.Path.ToLower().GetHashCode();
        }
    }
}
