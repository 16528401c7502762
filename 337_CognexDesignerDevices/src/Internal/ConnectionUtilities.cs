/*
 * Connects or disconnects an IDevice either directly or, when its runtime type carries a
 * DispatcherAttribute, through ThreadDispatcher.Invoke under that attribute's dispatcher id. On
 * the dispatched path, TryConnect and TryDisconnect catch any exception and return its message,
 * which the dispatching method turns back into an ArgumentException; a null result means success.
 * On the direct path, exceptions from Connect or Disconnect propagate unchanged.
 */
using System;
using System.ComponentModel;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Internal.Process;
namespace Cognex.Designer.Devices.Internal
{
    /// <summary>
    /// Connects to devices using the dispatcher if it is necessary.
    /// </summary>
    public abstract class ConnectionUtilities
    {
        public static void SafeConnect(IDevice device)
        {
            // The lookup uses device.GetType(), so the attribute on the concrete device class
            // decides the path, not IDevice.
            var deviceDispatcher = new AttributeLoader<DispatcherAttribute>(device.GetType());
            if (deviceDispatcher.AttributesFound)
                DispatchConnectionAction(device, deviceDispatcher.GetSingle().DispatcherId);
            else
                device.Connect();
        }

        public static void SafeDisconnect(IDevice device)
        {
            var deviceDispatcher = new AttributeLoader<DispatcherAttribute>(device.GetType());
            if (deviceDispatcher.AttributesFound)
                DispatchDisconnectionAction(device, deviceDispatcher.GetSingle().DispatcherId);
            else
                device.Disconnect();
        }

        private static void DispatchConnectionAction(IDevice device, string dispatcherId)
        {
            // Convert.ToString turns a null return into an empty string, so a successful
            // TryConnect passes the check below.
            var errorMessage = Convert.ToString(ThreadDispatcher.Invoke(dispatcherId, new Func<IDevice, string>(TryConnect), device));
            if (!string.IsNullOrEmpty(errorMessage))
            {
                // Only the message crosses the dispatcher, so the original exception type and
                // stack trace are not carried into this ArgumentException.
                throw new ArgumentException(errorMessage);
            }
        }

        private static void DispatchDisconnectionAction(IDevice device, string dispatcherId)
        {
            // Same error-string round trip as the connect path, using TryDisconnect.
            var errorMessage = Convert.ToString(ThreadDispatcher.Invoke(dispatcherId, new Func<IDevice, string>(TryDisconnect), device));
            if (!string.IsNullOrEmpty(errorMessage))
            {
                throw new ArgumentException(errorMessage);
            }
        }

        /// <summary>
        /// Given to ThreadDispatcher.Invoke; it returns the message rather than throwing so the
        /// caller can rebuild the error afterwards.
        /// </summary>
        private static string TryConnect(IDevice device)
        {
            try
            {
                device.Connect();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            // Null signals success to DispatchConnectionAction.
            return null;
        }

        private static string TryDisconnect(IDevice device)
        {
            try
            {
                device.Disconnect();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return null;
        }
    }
}
