/*
 * Thin wrapper over two native entry points in CogPlatform.dll that start and stop a dispatcher.
 * Start turns the computer name and root directory into byte arrays sized one past each string's
 * length and passes the port as an unsigned value. Stop takes no arguments.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionView.Platform.Internal
{
    static class DSSPDispatcherAPI
    {
        internal const string CogPlatformDLL = "CogPlatform.dll";
        [DllImport(CogPlatformDLL, EntryPoint = "StartDSSPDispatcher")]
        static extern void StartDSSPDispatcher(byte[] computerName, byte[] rootDirectory, uint port);

        [DllImport(CogPlatformDLL, EntryPoint = "StopDSSPDispatcher")]
        static extern void StopDSSPDispatcher();

        public static void Start(string computerName, string rootDirectory, int port)
        {
            StartDSSPDispatcher(APIUtils.ASCIIToUTF8Bytes(computerName, computerName.Length + 1),
                                 APIUtils.ASCIIToUTF8Bytes(rootDirectory, rootDirectory.Length + 1), (uint)port);
        }

        public static void Stop()
        {
            StopDSSPDispatcher();
        }
    }
}
