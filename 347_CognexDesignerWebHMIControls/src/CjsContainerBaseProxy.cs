/*
 * Abstract base for container control proxies; its protected constructor sends every new instance
 * through one shared static runtime initialization call, and it adds two helpers that return fixed
 * values.
 */
using System.Runtime.CompilerServices;

using Cognex.Designer.Core;
using Cognex.Designer.Scripting;

namespace Cognex.Designer.WebHMI.Controls
{
    #region Class CjsContainerBaseProxy

    /// <summary>
    /// Description of the class   CjsContainerBase
    /// </summary>
    [Category("parse_error")]
    [TypeName("CjsContainerBase")]
    [DescriptionAttribute(typeof(ControlResources), "CjsContainerBaseProxy_Description")]
    [DisplayName("parse_error")]
    public abstract class CjsContainerBaseProxy : CjsControlBaseProxy
    {
        #region Constructors 

        /// <summary>Initializes a new instance of the <see cref="T:CjsContainerBaseProxy"/> class.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CjsContainerBaseProxy() => InitializeRuntime();
        #endregion Constructors

        #region Methods 

        /// <summary>
        /// The base constructor calls this before any derived constructor body runs; being static,
        /// it can also be called without an instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            RuntimeModule.Initializer.Initialize();
        }

        /// <summary>
        /// NoInlining keeps this a real call, so the JIT cannot fold the constant into callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        /// <summary>
        /// Same as AlwaysTrue, but returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        #endregion Methods 


    }

    #endregion Class CjsContainerBaseProxy
}
