/*
 * Stands in wherever an external reference provider is needed but none should exist: it reports no
 * references, contains nothing and ignores every add and remove.
 */
using System.Collections.Generic;


namespace Cognex.Designer.Scripting.CSharp.Internal.TypeProvider
{
    public class NullExternalReferenceProvider : IExternalReferenceProvider
    {
        public IEnumerable<string> ExternalReferences
        {
            // A new empty array is returned on each call.
            get { return new string[0]; }
        }

        public void Add(string p)
        {
            return;
        }

        public bool ContainsReference(string assembly)
        {
            return false;
        }

        public void Remove(string p)
        {
            return;
        }
    }
}
