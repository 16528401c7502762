using System;
using System.Collections.Generic;
using System.Composition;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Remote;
using Cognex.Diagnostics;
using Cognex.InSight.Remoting.Serialization;
using Cognex.Tracing;

namespace Cognex.Designer.InSight.Multicam
{
    /// <summary>
    /// A scanner for insight devices on the network
    /// </summary>
    [Shared, Export(typeof(IDeviceScanner))]
    public class InSightScanner_AA : DeviceScanner, IDisposable
    {
        /// <summary>
        /// A safe connection or null if none
        /// </summary>
        private readonly IRemoteConnectionService connectionService;

        /// <summary>
        /// Construct a new scanner
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ImportingConstructor]
        public InSightScanner_AA(IRemoteConnectionService connectionService)
        {
            // assign connectionservice object into scanner
            this.connectionService = connectionService;
            // Make sure the native code will load
            try { SaveDebugImage(null, null); }
            catch { }
        }

        /// <summary>
        /// Get the scanner category
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetCategory() => @"InSight";

        /// <summary>
        /// Get the defaults
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DeviceAddress[] GetDefaultConnections() => LearnInSightDevices();

        /// <summary>
        /// Save a debug image through the native socket library
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SaveDebugImage(string filename, System.Drawing.Bitmap image)
        {
            // Called from the constructor with null arguments only to force the native library to
            // load early; any exception from that call is swallowed there, so a load failure
            // surfaces later rather than during construction.
            Cognex.InSight.Internal.SolmetorCogSocket.SaveDebugImage(filename, image);
        }


        /// <summary>
        /// Scan for devices
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InternalScan() =>
            NotifyDevicesFound(GetDefaultConnections());

        /// <summary>
        /// Learn about the devices accessible
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DeviceAddress[] LearnInSightDevices()
        {
            // List of devices found
            List<DeviceAddress> devices = new List<DeviceAddress>();

            // Prepare for exceptions
            try
            {
                // Check for null remoting service
                if (null == connectionService)
                {
                    // Return what we have
                    return devices.ToArray(); // nothing to remote, this is independent
                }
                // Otherwise ..

                // Prepare for errors
                try
                {
                    // Request the default service for validation
                    IRemoteConnection connection = (IRemoteConnection)connectionService.GetDefaultConnection();

                    // Check for null connection
                    if (null == connection)
                    {
                        // Return what we have
                        return devices.ToArray();
                    }
                    // Otherwise ..

                    //Get the serialized camera records from the InSight service
                    object[] results = ((Task<object>)connection.Get("GetCameras")).Result as object[];

                    // Check for null results
                    if (null == results)
                    {
                        // Return what we have
                        return devices.ToArray();
                    }
                    // Otherwise ..

                    // Add camera records to deviceAddresses
                    for (int x = 0; x < results.Length; x++)
                    {
                        // A direct cast, so an element that is not a SolmetorCogCameraInfo throws and
                        // the catch below ends the loop, keeping only the cameras added before it.
                        SolmetorCogCameraInfo cameraInfo = (SolmetorCogCameraInfo)results[x];

                        // extract target address
                        string address = cameraInfo.CameraName;

                        // extract pretty-print alias
                        string alias = ObjectRegister.ConvertToSafeName(address);

                        // The address is created before any field is set; if a later step throws,
                        // this entry is dropped because it is never added to the list.
                        var deviceAddress = CreateNewDeviceAddress();

                        // assign pretty-print alias
                        deviceAddress.DisplayName = alias;

                        // assign the device identifier
                        deviceAddress.UID = Cognex.Designer.InSight.Multicam.Device.InSightDevice.GetUID(address);

                        // Assign the new Address with the new driver
                        deviceAddress.DefaultDriverName = @"InSight";

                        // add address and alias to NUI
                        deviceAddress.ExtendedParameters.Add(@"Alias", alias);
                        // Add throws on a duplicate key, so each key here is added only once per
                        // entry; the raw address is kept alongside the safe alias so the original
                        // name is not lost.
                        deviceAddress.ExtendedParameters.Add(@"Address", address);

                        // Add port number set
                        deviceAddress.ExtendedParameters.Add(@"CameraPort", cameraInfo.CameraPort);

                        // Port and model are stored as given, with no null or range check, so
                        // consumers must handle whatever the camera record holds.
                        deviceAddress.ExtendedParameters.Add(@"Camera", cameraInfo.CameraModel);

                        // add DeviceAddress to return devices
                        devices.Add(deviceAddress);
                    }
                }
                catch (Exception) { }
            }
            catch { }

            // Return what we have
            return devices.ToArray();
        }

        /// <summary>
        /// Disposal
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose() { }

    }
}
