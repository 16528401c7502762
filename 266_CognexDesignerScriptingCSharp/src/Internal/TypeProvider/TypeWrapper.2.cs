using System.Linq;

namespace Cognex.Designer.Scripting.CSharp.Internal.TypeProvider
{

    public sealed class TypeWrapper
    {
        #region Public Properties

        /// <summary>
        /// Compared element by element in Equals, so the order of the values matters.
        /// </summary>
        public int[] ArrayDimension { get; set; }

        // ReSharper disable UnusedAutoPropertyAccessor.Global
        public CustomTypeDefinition TypeDef { get; set; }
        // ReSharper restore UnusedAutoPropertyAccessor.Global

        #endregion

        #region Public Methods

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

        public override int GetHashCode()
        {
            unchecked
            {
                // Hashes only the type's full name; the array dimensions and module path are left
                // out, which is allowed because equal wrappers always share a full name.
                var result = (TypeDef != null ? TypeDef.FullName.GetHashCode() : 0) * 397;

                return result;
            }
        }

        /// <summary>
        /// Goes through object.Equals, which treats two nulls as equal and otherwise calls the
        /// Equals override.
        /// </summary>
        public static bool operator ==(TypeWrapper left, TypeWrapper right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(TypeWrapper left, TypeWrapper right)
        {
            return !Equals(left, right);
        }
        #endregion


        /// <summary>
        /// A match needs the same type full name, the same array dimensions in the same order (a
        /// missing array counts as empty), and the same module file path; a wrapper without a
        /// TypeDef only matches another one without.
        /// </summary>
        private bool Equals(TypeWrapper c)
        {
            int[] thisDimension = ArrayDimension ?? new int[0];
            int[] otherDimension = c.ArrayDimension ?? new int[0];
            if (TypeDef == null || c.TypeDef == null)
            {
                return TypeDef == null && c.TypeDef == null && thisDimension.SequenceEqual(otherDimension);
            }

            return Equals(TypeDef.FullName, ((CustomTypeDefinition)c.TypeDef).FullName) &&
                   thisDimension.SequenceEqual(otherDimension) &&
                   Equals(TypeDef.ModuleFullyQualifiedName, ((CustomTypeDefinition)c.TypeDef).ModuleFullyQualifiedName);
        }
    }
}
