namespace MivaNix.Implementation.Internal.TestHelpers
{
    using System;

    public sealed partial class TestHelperTool
    {
        public override bool Equals(object obj)
        {
            if (!(obj is TestHelperTool other)) return false;
            // Equality compares hash codes, which are native addresses, so two wrappers over the
            // same native instance are equal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Determines whether the specified <see cref="TestHelperTool"/> instances are considered equal.
        /// </summary>
        /// <param name="a">The first instance.</param>
        /// <param name="b">The second instance.</param>
        /// <returns><see langword="true"/> if the instances are equal; otherwise <see langword="false"/>.</returns>
        public static bool operator == (TestHelperTool a, TestHelperTool b)
        {
            // Casting to object avoids calling this operator again; two null references are equal.
            if ((object)a == null) return (object)b == null;
            return a.Equals(b);
        }

        /// <summary>
        /// Determines whether the specified <see cref="TestHelperTool"/> instances are not considered equal.
        /// </summary>
        /// <param name="a">The first instance.</param>
        /// <param name="b">The second instance.</param>
        /// <returns><see langword="true"/> if the instances are not equal; otherwise <see langword="false"/>.</returns>
        public static bool operator != (TestHelperTool a, TestHelperTool b)
        {
            // Defined as the negation of ==, so the two operators always agree.
            return ! (a == b);
        }
    }
}
