using CognexFlexNetLicense;

namespace Cognex.License.Runtime.Support
{
    /// <summary>
    /// The licence runtime's native calls (part 217, under their compiled names; in the runtime's namespace, since a global Module1 would hide the
    /// camera engine stand-in's) over the licence server client
    /// (stubs/CognexFlexNetLicense): release of the server interface and the reads of a granted feature.
    /// </summary>
    internal partial class Module1
    {
        /// <summary>Releases the licence server interface (the flags of the native deleting release are not needed).</summary>
        internal static unsafe void* mi(FlexNetInterface* client, uint flags)
        {
            FlexNetClient.Release(client);
            return client;
        }

        /// <summary>The feature's name.</summary>
        internal static unsafe sbyte** mc(CognexFlexNetLicense.LicensedFeature* feature) { return &feature->Name; }

        /// <summary>The feature's version.</summary>
        internal static unsafe sbyte** mf(CognexFlexNetLicense.LicensedFeature* feature) { return &feature->Version; }

        /// <summary>The characters of a string that mc or mf gave.</summary>
        internal static unsafe sbyte* na(sbyte** text) { return *text; }

        internal static unsafe bool mb(CognexFlexNetLicense.LicensedFeature* feature) { return feature->Expired; }

        internal static unsafe bool md(CognexFlexNetLicense.LicensedFeature* feature) { return feature->Permanent; }

        internal static unsafe int me(CognexFlexNetLicense.LicensedFeature* feature) { return feature->DaysRemaining; }
    }
}
