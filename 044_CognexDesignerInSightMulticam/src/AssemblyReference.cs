using System.Reflection;
using System.Runtime.CompilerServices;

using Cognex.Diagnostics;
using Cognex.Tracing;

namespace Cognex.Designer.InSight.Multicam
{
    /// <summary>
    /// A central point for this assembly to reference itself.
    /// </summary>
    public static class AssemblyReference
    {
        /// <summary>
        /// The assembly for this module
        /// </summary>
        public static readonly Assembly Get;

        /// <summary>
        /// The assembly constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static AssemblyReference()
        {
            // Captured once when the type is first touched, so every later read returns the same
            // Assembly without another reflection call.
            Get = Assembly.GetExecutingAssembly();
        }
    }

}
