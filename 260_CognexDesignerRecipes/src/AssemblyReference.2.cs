using System.Reflection;

namespace Cognex.Designer.Recipes
{
    public abstract class AssemblyReference
    {
        /// <summary>
        /// <para>This member references the current assembly which is the assembly that holds the actual assembly reference class.</para>
        /// <para>This member is useful if the call is done from the static constructor.</para>
        /// <para>Using this member is preferable instead of using the <code>typeof</code> operator because it is faster than retrieving the assembly using a type.</para>
        /// </summary>
        public static readonly Assembly Get;

        static AssemblyReference()
        {
            // Resolved once when the type is first touched, so every later read returns the same
            // cached assembly without repeating the lookup.
            Get = Assembly.GetExecutingAssembly();
        }
    }
}
