using System.Reflection;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.InSight.IDE
{
    /// <summary>
    /// Consistently accesses a reference to the current assembly
    /// </summary>
    /// <remarks>
    /// This class is a convenient way to reference the current assembly via AssemblyReference.Get
    /// without hard coding string references that would change when the type is moved. It also permits the type
    /// to be renamed.
    /// </remarks>
    public static class AssemblyReference
    {
        /// <summary>
        /// Gets a safe reference to the current assembly
        /// </summary>
        public static readonly Assembly Get;

        /// <summary>
        /// Initializes all of members of the AssemblyReference class including the Get member.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static AssemblyReference()
        {
            // Resolved once when the class is first used and then reused, so every caller gets the
            // same assembly that contains this class, whichever assembly the caller is in.
            Get = Assembly.GetExecutingAssembly();

        }
    }
}
