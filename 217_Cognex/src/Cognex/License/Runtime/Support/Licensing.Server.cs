using CognexFlexNetLicense;

namespace Cognex.License.Runtime.Support
{
    public partial class Licensing
    {
        /// <summary>
        /// Opens the licence server's interface anew (the one held is released first); where the server refuses, no
        /// interface is held and the reason is the last error.
        /// </summary>
        public unsafe void Refresh()
        {
            this.ReleaseInterface();
            string error;
            this._flexNetInterface = FlexNetClient.Open(out error);
            this._lastError = error;
        }
    }
}
