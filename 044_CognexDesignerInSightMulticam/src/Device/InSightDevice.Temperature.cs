/*
 * Reads the camera's temperature on demand and publishes it as formatted text to a caller-supplied
 * custom property. It also defines the device's mode enum and a base class for components bound to
 * an InSightDevice. GetTemperature reads the value asynchronously, stores the text under syncLock,
 * then posts the property update back to the captured synchronization context.
 */
using Cognex.Common;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Devices;
using Cognex.Designer.InSight;
using Cognex.Designer.InSight.Properties;
using Cognex.Designer.IDE.ServiceContracts.Interfaces;
using Cognex.InSight;
using Cognex.Remoting;
using System;
using System.ComponentModel;
using System.Composition;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Cognex.Designer.Core.ReferenceChecker;
using Cognex.Designer.Devices.IO;

namespace Cognex.Designer.InSight.Multicam.Device
{
    /// <summary>
    /// An InSightDevice is an imaging device that connects to InSight cameras 
    /// to provide image acquisitions. InSightDevice is a scriptable device.
    /// </summary>
    public partial class InSightDevice : ScriptableDevice, IEventSource, IDynamicPropertyProvider
    {
        /// <summary>
        /// Calls made while a read is in flight return immediately. The finally block clears isBusy
        /// on every exit, including the early return after a failed read.
        /// </summary>
        [ScriptableAction, DesignerActionMethod(FriendlyName = "GetTemperature", Description = "Get the current device temperature (Celcius).")]
        public async void GetTemperature(ICustomProperty temperatureProperty)
        {
            // It updates a device property
            if (isBusy)
                return;

            try
            {
                isBusy = true;
                string temperature = string.Empty;
                double temp = 0;
                // When the device is disconnected, temp stays 0, so an empty string is still
                // stored and posted.
                if (InSight != null && InSight.State != SolmetorInSightState.NotConnected)
                {
                    try
                    {
                        // ConfigureAwait(false) lets the continuation run off the caller's
                        // context, which is why the property update below is posted rather than
                        // set directly.
                        temp = await InSight.CogSocket.GetTemperatureAsync().ConfigureAwait(false);
                    }
                    catch (Exception e)
                    {
                        InSightLogger.LogDebugException($"GetTemperature threw:", e);
                        // A failed read leaves both connectionKey and the property unchanged.
                        return;
                    }                    
                }
                // Only positive readings are shown: 41.5 becomes "41.5C", while 0 or a negative
                // value leaves the text empty.
                if (temp > 0)
                    temperature = $"{temp}C";

                // Update the Temperature property (so users can see it too)
                lock (syncLock)
                {
                    this.connectionKey = temperature;                   
                }

                synchronizationContext.Post(o =>
                {
                    temperatureProperty.Value = this.GetGuardedValue();
                    OnPropertyChanged("Temperature");
                }, null);
            }
            finally
            {
                isBusy = false;
            }
        }

        public enum DevEnvMode
        {
            Unknown,
            Program,
            Run,
            Disconnected,

            // the names the connect code (InSightDevice.ConnectAndAutoFocus.cs) gives: the camera's design mode, and its running (online) mode
            Design = Program,
            /// <summary>
            /// Design and Online share the underlying values of Program and Run, so each alias
            /// compares equal to its counterpart.
            /// </summary>
            Online = Run
        }
    }

    public abstract class InSightDeviceComponent
    {
        private readonly InSightDevice _insightDevice;
        public InSightDevice InsightDevice { get { return _insightDevice; } }
    }
}
