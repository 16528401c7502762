/*
 * Copies the full name, name and has-constraints flag of a Mono.Cecil generic parameter into
 * read-only properties at construction.
 */
using Mono.Cecil;

namespace Cognex.Designer.Core.Internal.TypeLoader
{
    public class CustomGenericParameter
    {
        public string FullName { get; private set; }
        public bool HasConstraint { get; private set; }
        public string Name { get; private set; }

        public CustomGenericParameter(GenericParameter p)
        {
            this.FullName = p.FullName;
            Name = p.Name;

            this.HasConstraint = p.HasConstraints;
        }
    }
}
