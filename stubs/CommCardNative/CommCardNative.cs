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

        // The calls below take a card (or one of its interfaces), which the enumeration above never hands out; each
        // reports that there is no card.
        private static Exception NoCard()
        {
            return new InvalidOperationException("No communication card is installed.");
        }

        internal static ccIBoard_Ffp_v0* FfpInterface(ccCommCard* board) { throw NoCard(); }
        internal static ccIBoard_PrecisionIO_v0* PrecisionIOInterface(ccCommCard* board) { throw NoCard(); }
        internal static ccIBoard_NetConfig_v0* NetConfigInterface(ccCommCard* board) { throw NoCard(); }
        internal static ccIBoard_NetConfig_v1* NetConfigInterfaceV1(ccCommCard* board) { throw NoCard(); }
        internal static string CardName(ccCommCard* board) { throw NoCard(); }
        internal static string CardSerialNumber(ccCommCard* board) { throw NoCard(); }
        internal static Version CardFirmwareVersion(ccCommCard* board) { throw NoCard(); }
        internal static Version CardProductIdentity(ccCommCard* board) { throw NoCard(); }
        internal static ccINetConfig_Core_v0* OpenPort(ccIBoard_NetConfig_v0* access, int index) { throw NoCard(); }
        internal static ccINetConfig_Core_v1* OpenPortV1(ccIBoard_NetConfig_v1* access, int index) { throw NoCard(); }
        internal static string PortMacAddress(ccINetConfig_Core_v0* port) { throw NoCard(); }
        internal static csNetConfigInfoV1_ PortReadSettings(ccINetConfig_Core_v1* port, bool active) { throw NoCard(); }
        internal static void PortWriteSettings(ccINetConfig_Core_v1* port, csNetConfigInfoV1_* settings) { throw NoCard(); }
        internal static void PortSetInterface(ccINetConfig_Core_v0* port, bool up) { throw NoCard(); }
        internal static CogNdmProfinetConfig ReadProfinetConfig(ccIFfp_Core_v0* model) { throw NoCard(); }
        internal static void WriteProfinetConfig(ccIFfp_Core_v0* model, CogNdmProfinetConfig config) { throw NoCard(); }
        internal static CogNdmSlmpConfig ReadSlmpConfig(ccIFfp_Core_v0* model) { throw NoCard(); }
        internal static void WriteSlmpConfig(ccIFfp_Core_v0* model, CogNdmSlmpConfig config) { throw NoCard(); }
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
