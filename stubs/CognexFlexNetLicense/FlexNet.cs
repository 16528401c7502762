// Stands in for the licence server client of the tool library's licence runtime (part 217): the interface to a
// floating-licence server and the features it grants. No licence server is reachable here, so Open always refuses
// and hands out no interface; no feature is ever granted.
namespace CognexFlexNetLicense
{
    /// <summary>The open connection to the licence server (opaque to its callers).</summary>
    public struct FlexNetInterface
    {
    }

    /// <summary>One feature that the licence server granted, as the runtime reads it.</summary>
    public unsafe struct LicensedFeature
    {
        public sbyte* Name;
        public sbyte* Version;
        public bool Expired;
        public bool Permanent;
        public int DaysRemaining;
    }

    public static unsafe class FlexNetClient
    {
        /// <summary>Opens the connection to the licence server; here none is reachable: null, with the reason.</summary>
        public static FlexNetInterface* Open(out string error)
        {
            error = "No licence server is available.";
            return null;
        }

        /// <summary>Closes a connection that Open gave (Open gives none here, so there is nothing to close).</summary>
        public static void Release(FlexNetInterface* client)
        {
        }
    }
}
