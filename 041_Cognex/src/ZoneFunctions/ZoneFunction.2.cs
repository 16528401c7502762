/*
 * A placeholder function that also implements IZoneProvider and carries a Zone string that only
 * this class can set.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;

namespace ZoneFunctions
{
    internal class ZoneFunction : PlaceHolderFunction, IZoneProvider
    {
        /// <summary>
        /// NoInlining makes the JIT keep each accessor as its own method call.
        /// </summary>
        public string Zone { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
    }
}
