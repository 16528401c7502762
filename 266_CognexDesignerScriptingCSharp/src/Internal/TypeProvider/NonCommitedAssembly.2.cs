/*
 * Holds a pending assembly path with its add-or-remove marker, compared by path ignoring case, and
 * supplies an external reference provider that holds no references.
 */
using System;
using System.Collections.Generic;

using Cognex.Designer.Scripting.CSharp.Internal.EventArgs;
using Cognex.Diagnostics;

namespace Cognex.Designer.Scripting.CSharp.Internal.TypeProvider
{
    public class NonCommitedAssembly
    {
        public AddRemove Modified { get; set; }

        public string Path { get; set; }

        public override bool Equals(object obj)
        {
            var na = obj as NonCommitedAssembly;
            // Modified is ignored, so an add and a remove for the same path are equal.
            if (na != null) return na.Path.Equals(Path, StringComparison.InvariantCultureIgnoreCase);

            return false;
        }

        public override int GetHashCode()
        {
            // Lowercasing keeps the hash consistent with the case-insensitive Equals, e.g.
            // C:\A.dll and c:\a.dll hash alike.
            return Path.ToLower().GetHashCode();
        }
    }

    public class NullExternalReferenceProvider : IExternalReferenceProvider
    {
        public IEnumerable<string> ExternalReferences
        {
            get { return new string[0]; }
        }

        public void Add(string p)
        {
        }

        public bool ContainsReference(string assembly)
        {
            return false;
        }

        public void Remove(string p)
        {
        }
    }
}
