/*
 * Holds a reflected MethodInfo given at construction and exposes it through a read-only property.
 */
namespace Cognex.Designer.Core.Functions.Internal
{
    using System.Reflection;
    using System.Runtime.CompilerServices;

    public class AddinFunction
    {
        /// <summary>
        /// Readonly and set once in the constructor; a null argument is stored without a check.
        /// </summary>
        private readonly MethodInfo methodInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AddinFunction(MethodInfo methodInfo)
        {
            this.methodInfo = methodInfo;
        }

        public MethodInfo MethodInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.methodInfo; }
        }
    }
}
