// Stand-in for the comm card's native library (the card is a device, and its native layer is not here): the calls
// that the managed layer makes into it, each doing nothing or reporting that there is no card.
using System;

namespace Cognex.VisionPro.Comm
{
    /// <summary>The native library's card enumeration.</summary>
    internal static unsafe class Module1
    {
        /// <summary>The number of cards in the machine: none here.</summary>
        internal static int axn()
        {
            return 0;
        }

        /// <summary>The card at an index; there is none at any index here.</summary>
        internal static ccCommCard* axo(int index)
        {
            throw new ArgumentOutOfRangeException("index", "No communication card is installed.");
        }
    }
}

namespace Cognex.VisionPro.Comm.Implementation.Internal
{
    public sealed partial class CogModuleLoader
    {
        /// <summary>The native library's bind call, which the loader makes on release; nothing to bind here.</summary>
        private static void UnsafeCore_ccCommIFGigEBind_v1()
        {
        }
    }
}
