using System;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Internal.Process;

namespace Cognex.Designer.Devices
{
	/// <summary>
	/// Contains helper methods for working with devices.
	/// </summary>
	public abstract class ConnectionUtilities
	{
		/// <summary>
		/// Connects the specified device, respecting the device's preferred dispatcher configuration (if set).
		/// </summary>
		/// <param name="device">Device to connect.</param>
		public static void SafeConnect(IDevice device)
		{
			AttributeLoader<DispatcherAttribute> dispatchers = new AttributeLoader<DispatcherAttribute>(device.GetType());
			// Without a dispatcher attribute the device is connected on the calling thread.
			if (dispatchers.AttributesFound)
				Connect(device, dispatchers.GetSingle().DispatcherId);
			else
				device.Connect();
		}

		/// <summary>
		/// Disconnects the specified device, respecting the device's preferred dispatcher configuration (if set).
		/// </summary>
		/// <param name="device">Device to disconnect.</param>
		public static void SafeDisconnect(IDevice device)
		{
			AttributeLoader<DispatcherAttribute> dispatchers = new AttributeLoader<DispatcherAttribute>(device.GetType());
			if (dispatchers.AttributesFound)
				Disconnect(device, dispatchers.GetSingle().DispatcherId);
			else
				device.Disconnect();
		}

		private static void Connect(IDevice device, string source)
		{
			// The device call runs on the dispatcher named by the attribute; failures come back as
			// a message string instead of an exception crossing threads.
			string exception = Convert.ToString(ThreadDispatcher.Invoke(source, new Func<IDevice, string>(TryConnect), new object[] { device }));
			if (string.IsNullOrEmpty(exception)) return;
			// Only the message survives the hop, so the original exception type and stack are lost
			// and the caller sees an ArgumentException.
			throw new ArgumentException(exception);
		}

		private static void Disconnect(IDevice device, string source)
		{
			string exception = Convert.ToString(ThreadDispatcher.Invoke(source, new Func<IDevice, string>(TryDisconnect), new object[] { device }));
			if (string.IsNullOrEmpty(exception)) return;
			throw new ArgumentException(exception);
		}

		private static string TryConnect(IDevice device)
		{
			try
			{
				device.Connect();
			}
			catch (Exception ex)
			{
				// Every exception is turned into its message; a null return means the call
				// succeeded.
				return ex.Message;
			}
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
