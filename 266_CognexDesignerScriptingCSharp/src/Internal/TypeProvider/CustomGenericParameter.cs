/*
 * Holds the name, full name and whether-constrained flag of a Mono.Cecil generic parameter, copied
 * from it when the object is built.
 */
using Mono.Cecil;

namespace Cognex.Designer.Scripting.CSharp.Internal.TypeProvider
{
    public class CustomGenericParameter
    {
        public CustomGenericParameter(GenericParameter p)
        {
            Name = p.Name;
            FullName = p.FullName;
            HasConstraint = p.HasConstraints;
        }

        public string FullName { get; private set; }
        public bool HasConstraint { get; private set; }
        public string Name { get; private set; }
    }
}
