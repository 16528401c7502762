/*
 * Part of the ISP client that handles job queries and device resources. EncryptionInUse reads the
 * connection state and sensor settings to decide the job encryption type. The JSON helpers and
 * name senders all go through SystemResource, which takes a resource path and a value. Reads
 * swallow failures and fall back to default values. SetHmiSettings reports failures as exceptions,
 * while SendResource swallows only network errors that carry an inner exception.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Security.Permissions;
using System.Security;
using Newtonsoft.Json;
using Cognex.Telvaren.Remoting;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.ComponentModel;
using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal
{
	public sealed partial class SolmetorIspClient: MarshalByRefObject, System.IServiceProvider
	{
		#region Misc
		/// <summary>
		/// Marks the begin and end of new-job and load-job operations; the data class below pairs
		/// one of these with a load status.
		/// </summary>
		[ComVisibleAttribute(false)]
		public enum SolmetorJobOperation
		{
			NewJobBegin,
			NewJobCompleted,
			LoadJobBegin,
			LoadJobCompleted,
		}

		[ComVisibleAttribute(false)]
		public class SolmetorJobOperationData
		{
			/// <summary>
			/// Only code in this assembly creates these, and both values are fixed after
			/// construction; LoadJobCompletedStatus is stored as given whatever the operation.
			/// </summary>
			internal SolmetorJobOperationData(SolmetorIspClient.SolmetorJobOperation operation, int loadJobCompletedStatus)
			{
				this.Operation = operation;
				this.LoadJobCompletedStatus = loadJobCompletedStatus;
			}

			public SolmetorIspClient.SolmetorJobOperation Operation
			{
				get;
				private set;
			}

			public int LoadJobCompletedStatus
			{
				get;
				private set;
			}
		}

		/// <summary>
		/// Returns whether the encryption type could be determined; jobEncryption stays Legacy
		/// unless the device reports type "1".
		/// </summary>
		public bool EncryptionInUse(out SolmetorInSightJobEncryption jobEncryption)
		{
			jobEncryption = SolmetorInSightJobEncryption.Legacy;

			// Can't determine encryption state if not connected
			if (State == SolmetorInSightState.NotConnected)
			{
				return false;
			}

			// Devices without job encryption support fall back to the IP protection check, leaving
			// jobEncryption as Legacy.
			if (!mInSight.Sensor.JobEncryptionSupported)
			{
				return RangeContainIpProtection(SolmetorCellRange.Invalid);
			}

			string systemConfig = mInSight.Sensor.GetSystemConfig("JobEncryptionType");
			if (systemConfig == "-1")
			{
				// JobEncryptionType should be >= 0 if device supports job encryption
				System.Diagnostics.Debug.WriteLine("Device sent invalid EVSS_CP_JobEncryptionType value (-1)");
				return false;
			}
			else if (systemConfig == "0")
			{
				jobEncryption = SolmetorInSightJobEncryption.Legacy;
				return true;
			}
			else if (systemConfig == "1")
			{
				jobEncryption = SolmetorInSightJobEncryption.Fast;
				return true;
			}
			else if (systemConfig == "UNKNOWN")
			{
				// The device did not report an encryption type, so
				// we check for IP protection.
				jobEncryption = SolmetorInSightJobEncryption.Legacy;
				return RangeContainIpProtection(SolmetorCellRange.Invalid);
			}

			// Any config string not tested above is treated as Legacy and still counted as
			// determined.
			jobEncryption = SolmetorInSightJobEncryption.Legacy;
			System.Diagnostics.Debug.WriteLine("Unable to determine job encryption type");
			return true;
		}

		#endregion

		#region Json Responses
        /// <summary>
        /// Deserializes the resource's string form as JSON. A null resource, or any failure in the
        /// request or in parsing, yields default(T); for example, GetHttpsEnabled returns false
        /// when the device does not answer.
        /// </summary>
        public T GetResourceOrDefault<T>(string path)
        {
            try
            {
                object data = this.SystemResource.Get(path);
                return (data == null) ? default(T) : JsonConvert.DeserializeObject<T>(data.ToString());
            }
            catch (Exception ex)
            {
                return default(T);
            }
        }

		public bool GetHttpsEnabled()
		{
			return GetResourceOrDefault<bool>(HttpsEnabledResourcePath);
		}

		public bool GetSupportsCustomView()
		{
			return GetResourceOrDefault<bool>(SupportsCustomViewPath);
		}

		public SolmetorHmiSettings GetHmiSettings()
		{
			return GetResourceOrDefault<SolmetorHmiSettings>(HmiSettingsResourcePath);
		}

		/// <summary>
		/// Communication exceptions pass through unchanged. Any other failure, serialization
		/// included, is wrapped as SolmetorNetworkException.
		/// </summary>
		public void SetHmiSettings(SolmetorHmiSettings settings)
		{
			try
			{
				string serializedSettings = JsonConvert.SerializeObject(settings);
				this.SystemResource.Put(HmiSettingsResourcePath, new TelvarenJSONString(serializedSettings));
			}
			catch (SolmetorCommunicationException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}
		#endregion
		#region Explicit job and image names
		/// <summary>
		/// Does nothing when the device does not support explicit job names.
		/// </summary>
		public void SendJobName(string jobName)
		{
			ITelvarenResource systemResource = this.SystemResource;
			if (this.SendJobNameSupported)
			{
				SendResource(JobNameResource, jobName);
			}
		}


		public void SendImageName(string imageName)
		{
			ITelvarenResource systemResource = this.SystemResource;
			if (this.SendImageNameSupported)
			{
				// Only the file name part is sent, so "images/part1.bmp" goes out as "part1.bmp".
				SendResource(ImageNameResource, Path.GetFileName(imageName));
			}
		}

		/// <summary>
		/// Skips the call when there is no system resource or the value is null or empty. Network
		/// exceptions that wrap an inner cause are traced and swallowed; those without an inner
		/// exception are rethrown.
		/// </summary>
		void SendResource(string name, string resource)
		{
			ITelvarenResource systemResource = this.SystemResource;
			if (systemResource == null || String.IsNullOrEmpty(resource))
			{
				return;
			}

			try
			{
				systemResource.Put(name, resource);
			}
			catch (SolmetorNetworkException e)
			{
				if (e.InnerException != null)
				{
					TelvarenTrace.Comm.Isp.Error.TraceException(e);
				}
				else
				{
					throw;
				}
			}
		}
		#endregion


		private delegate SolmetorCell ConstructCell();
	}
}
