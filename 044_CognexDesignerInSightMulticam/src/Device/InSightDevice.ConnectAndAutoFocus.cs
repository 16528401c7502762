using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.InSight;
using System;
using System.Threading.Tasks;

namespace Cognex.Designer.InSight.Multicam.Device
{
	public partial class InSightDevice : ScriptableDevice, IEventSource, IDynamicPropertyProvider, IDeviceDescription
	{
		/// <summary>
		/// Connects to the InSight camera.
		/// </summary>
		private async void InSightDevice_Connect()
		{
			// async void means exceptions escape to the synchronization context; ConnectAsync2
			// catches its own failures, so none are expected here.
			await this.ConnectAsync2();
		}

		/// <summary>
		/// Reads the camera mode over the remote connection.
		/// </summary>
		/// <returns>A task that represents the connection operation.</returns>
		private async Task ConnectAsync2()
		{
			try
			{
				long mode = (long)await (Task<object>)this.remoteConnection.Get(SecureResourceLoader.DecryptString(7950));
				// Only a mode value of 1 maps to Design; any other number read back maps to
				// Online.
				this.devEnvMode = (mode == 1L) ? DevEnvMode.Design : DevEnvMode.Online;
			}
			catch (Exception ex)
			{
				InSightLogger.LogDebugException(string.Format(SecureResourceLoader.DecryptString(7976), ex.Message), ex);
				// Any failure, including a result that is not a boxed long, leaves the mode
				// Unknown instead of keeping the previous value.
				this.devEnvMode = DevEnvMode.Unknown;
			}
		}

		/// <summary>
		/// Autofocus the camera.
		/// </summary>
		public async void DoAutoFocus()
		{
			using (this.BeginTraceScope(SecureResourceLoader.DecryptString(8026)))
			{
				// The default camera state is skipped, so autofocus is only attempted once a state
				// has been set.
				if (this.InSight != null && this.InSight.State != default(SolmetorInSightState))
				{
					try
					{
						this.InSight.CogSocket.Acq.DoAutofocus();
						// Exposure is refreshed only after autofocus returns without throwing.
						this.RefreshExposure();
					}
					catch (Exception)
					{
						InSightLogger.LogError(Cognex.Designer.InSight.Properties.Resources.UnableToAutofocus);
					}
				}
			}
		}
	}
}
