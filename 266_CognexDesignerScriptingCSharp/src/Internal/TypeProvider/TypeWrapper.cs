/*
 * Pairs a type definition with its array dimensions and gives value equality over the type's full
 * name, its module path and the dimension sequence.
 */
using System.Linq;

namespace Cognex.Designer.Scripting.CSharp.Internal.TypeProvider
{
    public sealed class TypeWrapper
    {
        public int[] ArrayDimension { get; set; }

        public CustomTypeDefinition TypeDef { get; set; }

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
			{
				return false;
			}
			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			if (obj.GetType() != this.GetType())
			{
				return false;
			}

			return Equals((TypeWrapper)obj);
		}

		private bool Equals(TypeWrapper c)
		{
			// A null dimension array counts as empty, so a null value and new int[0] compare
			// equal.
			int[] thisDimension = ArrayDimension ?? new int[0];
			int[] otherDimension = c.ArrayDimension ?? new int[0];
			if (TypeDef == null || c.TypeDef == null)
			{
				// When a definition is missing, two wrappers are equal only if both lack one and
				// their dimensions match.
				return TypeDef == null && c.TypeDef == null && thisDimension.SequenceEqual(otherDimension);
			}

			// The dimensions are compared in order, so { 1, 2 } and { 2, 1 } differ.
			return object.Equals(TypeDef.FullName, c.TypeDef.FullName) && Enumerable.SequenceEqual(thisDimension, otherDimension) && object.Equals(TypeDef.ModuleFullyQualifiedName, c.TypeDef.ModuleFullyQualifiedName);
		}

		public override int GetHashCode()
		{
			// Only the full name feeds the hash. Wrappers that differ only in dimensions or module
			// share a hash, and Equals then tells them apart.
			return (TypeDef != null ? TypeDef.FullName.GetHashCode() : 0) * 397;
		}

		public static bool operator ==(TypeWrapper left, TypeWrapper right)
		{
			return object.Equals(left, right);
		}

		public static bool operator !=(TypeWrapper left, TypeWrapper right)
		{
			return !object.Equals(left, right);
		}
    }
}
