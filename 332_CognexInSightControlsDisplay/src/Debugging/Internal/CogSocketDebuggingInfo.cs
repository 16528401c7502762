/*
 * Holds two task slots for debugging state and can install a device factory that records CogSocket
 * traffic.
 */
using System.Threading.Tasks;
using Cognex.InSight.Internal;
using Cognex.InSight.Mocking;

namespace Cognex.InSight.Controls.Display.Debugging.Internal
{
    /// <summary>
    /// A class for containing debuggin info for CogSocket Debugging.
    /// </summary>
    public class CogSocketDebuggingInfo
    {
        public Task<object> Ready { get; set; }

        public Task<object> Complete { get; set; }
        
        /// <summary>
        /// Registers a factory with RemoteDeviceApiPool.DeviceFactory that builds a
        /// CogSocketRecorder over a new RecordedCogSocketSession, with a
        /// NullCogSocketRecordPreviewHandler, each time it is invoked.
        /// </summary>
        public static void Install()
        {
            RemoteDeviceApiPool.DeviceFactory.Use(
                () =>
                {
                    var recordingHandler =
                        new RecordedCogSocketSession();
                    return new CogSocketRecorder(recordingHandler, new NullCogSocketRecordPreviewHandler(), true);
                });
        }
    }
}
