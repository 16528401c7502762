using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Cognex.Designer.Core.Internal.TypeLoader
{
    /// <summary>
    /// An object wrapper around Cecil's <see cref="CustomTypeDefinition"/>.
    /// </summary>
    public sealed class TypeWrapper
    {
        /// <summary>
        /// Cecil TypeDefinition.
        /// </summary>
        private CustomTypeDefinition typeDef;
        /// <summary>
        /// Non-zero dimensions of array.
        /// </summary>
        private int[] arrayDimension;

        /// <summary>
        /// A Cecil based type definition of the assembly.
        /// </summary>
        [SuppressMessage("Microsoft.Enable", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Comes from cecil code")]
        public CustomTypeDefinition TypeDef
        {
            [DebuggerStepThrough]
            get
            {
                return this.typeDef;
            }

            [DebuggerStepThrough]
            set
            {
                this.typeDef = value;
            }
        }

        /// <summary>
        /// Gets or sets array dimension if type is an array.
        /// </summary>
        /// <remarks>Valid index only if type is an array.</remarks>
        public int[] ArrayDimension
        {
            [DebuggerStepThrough]
            get
            {
                return this.arrayDimension;
            }

            [DebuggerStepThrough]
            set
            {
                this.arrayDimension = value;
            }
        }

        /// <summary>
        /// get hashcode
        /// </summary>
        /// <remarks>equlas requires overriding GetHashCode</remarks>
        /// <returns>hashcode</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison", MessageId = "System.String.GetHashCode", Justification = "Compability with Cecil's TypeWrapper")]
        public override int GetHashCode()
        {
            // Only the type's full name feeds the hash, so wrappers that differ only in array
            // dimensions or module share a hash code; this is consistent with Equals, because
            // equal wrappers always have equal full names. The multiply by 397 changes nothing
            // about which values collide.
            return (this.TypeDef != null ? this.TypeDef.FullName.GetHashCode() : 0) * 397;
        }

        /// <summary>
        /// Check if two TypeWrapper objects are the same in terms of type and array dimension &amp; moudle fully qualified nam.
        /// </summary>
        /// <param name="obj">other object to compare.</param>
        /// <remarks>Order of TypeWrapper parameter doesn't matter.</remarks>
        /// <returns>true if the two types are the same.</returns>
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

            // An exact runtime type check rather than "is", so a proxy or derived type never
            // equals a plain wrapper.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.CompareObject((TypeWrapper)obj);
        }

        /// <summary>
        /// Compare two TypeWrapper objects.
        /// </summary>
        /// <param name="other">other object to compare.</param>
        /// <returns>true if the two types are the same.</returns>
        private bool CompareObject(TypeWrapper other)
        {
            // A missing dimension array counts as empty, and a wrapper without a TypeDef only
            // equals another wrapper without one. Two non-array types compare equal when both
            // carry empty or missing dimension arrays.
            int[] thisDimension = this.ArrayDimension ?? new int[0];
            int[] otherDimension = other.ArrayDimension ?? new int[0];
            if (this.TypeDef == null || other.TypeDef == null)
            {
                return this.TypeDef == null && other.TypeDef == null && thisDimension.SequenceEqual(otherDimension);
            }

            return object.Equals(this.TypeDef.FullName, other.TypeDef.FullName) &&
                   thisDimension.SequenceEqual(otherDimension) &&
                   object.Equals(this.TypeDef.ModuleFullyQualifiedName, other.TypeDef.ModuleFullyQualifiedName);
        }

        /// <summary>
        /// Equal operator
        /// </summary>
        /// <param name="left">left side of equal operator</param>
        /// <param name="right">right side of equal operator</param>
        /// <returns>true if the two parameters are the same.</returns>
        public static bool operator ==(TypeWrapper left, TypeWrapper right)
        {
            // object.Equals handles null on either side before calling the override, so "wrapper
            // == null" works without recursing into this operator.
            return object.Equals(left, right);
        }

        /// <summary>
        /// Not Equal operator
        /// </summary>
        /// <param name="left">left side of not equal operator</param>
        /// <param name="right">right side of not equal operator</param>
        /// <returns>true if the two parameters are the not same.</returns>
        public static bool operator !=(TypeWrapper left, TypeWrapper right)
        {
            return !object.Equals(left, right);
        }
    }
}
