#pragma warning disable 1591

namespace Cognex.Explorer {
	using System;
	using System.Diagnostics.Contracts;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using Cognex.InSight.Controls.UI;
	using Cognex.InSight.Explorer.Resources;
	using Cognex.InSight.Net;
	using Cognex.InSight.Sensor;

	[CLSCompliant(false)]
	public class NetworkGridDeviceNode : NetworkGridNode {
		/// <summary>
		/// Is the node connected?
		/// </summary>
		private bool mIsConnected;

		/// <summary>
		/// When items are added in bulk, we don't need to update the image.
		/// </summary>
		private bool mIgnoreUpdateImage;

		/// <summary>
		/// The model.
		/// </summary>
		private SolmetorInSightSensorModel mModel;

		/// <summary>
		/// Is the hmi available?
		/// </summary>
		private HmiMode mHmiMode = HmiMode.Disabled;

		/// <summary>
		/// Create a new node.
		/// </summary>
		public NetworkGridDeviceNode(SolmetorInSightSensorModel device, bool large, bool connected) {
			// Update sets up every field, so the constructor and recycling an existing node go
			// through the same path.
			Contract.Requires(device != null);

			Update(device, large, connected);
		}

		/// <summary>
		/// The ISolmetorDeviceEnumerator.
		/// </summary>
		internal ISolmetorDeviceEnumerator Enumerator { get; private set; }

		/// <summary>
		/// The device the node is built with.
		/// </summary>
		public ISolmetorDevice Device => mModel?.Data;

		/// <summary>
		/// Is the device connected at the time when the node was built?
		/// </summary>
		public bool IsConnected {
			// Setting IsConnected refreshes the image, except while Update is applying values in
			// bulk.
			get { return mIsConnected; }
			set {
				mIsConnected = value;
				UpdateImage();
			}
		}
		///<summary>
		/// The SolmetorInSightSensorModel Id.
		/// </summary>
		public string Id => mModel?.Id;

		///<summary>
		/// The SolmetorInSightSensorModels's HostType.
		/// </summary>
		public SolmetorHostType? HostType => mModel?.HostType;

		/// <summary>
		/// The SolmetorHostSensor.
		/// </summary>
		public SolmetorHostSensor HostSensor => mModel?.HostSensor;

		/// <summary>
		/// Is the device a good match?
		/// </summary>
		public bool IsMatch(SolmetorInSightSensorModel device) {
			Contract.Requires(device != null);

			return IsMatch(device.Id);
		}

		/// <summary>
		/// Is the device a good match?
		/// </summary>
		public bool IsMatch(string deviceId) {
			// An ordinal comparison of ids. Two null ids count as a match.
			return string.Equals(deviceId, Id);
		}

		/// <summary>
		/// Update using this device.  Useful when you're recycling an item.
		/// </summary>
		public void Update(SolmetorInSightSensorModel device, bool large, bool connected) {
			Contract.Requires(device != null);
			Enumerator = device.Enumerator;
			// Passing true raises one property-changed event with a null name once the block ends,
			// in place of one event per field.
			using(SuspendChangedEvents(true)) {
				mModel = device;
				// Resets to Disabled first, so a recycled node keeps no mode from the device it
				// showed before.
				mHmiMode = HmiMode.Disabled;
				Connection = Resource.Disabled;
				Name = device.Name;
				Type = device.Type;
				Version = device.Version;
				IP = device.IpAddress;
				MAC = device.MacId;
				try {
					// HTTPS is checked before HTTP, so a device that advertises both is shown as
					// HTTPS.
					if(device.HostSensor?.Services?.Any(s => {
						return s.StartsWith(SolmetorHostSensor.HmiHttpsServiceKey);
					}) ?? false) {
						mHmiMode = HmiMode.Https;
						Connection = Resource.HTTPS;
					} else if(device.HostSensor?.Services?.Any(s => {
						return s.StartsWith(SolmetorHostSensor.HmiHttpServiceKey);
					}) ?? false) {
						mHmiMode = HmiMode.Http;
						Connection = Resource.HTTP;
					} else if(mModel?.Data?.GetFenvavelStatus().ConfiguredForFenvavel ?? false) {
						mHmiMode = HmiMode.Https;
						Connection = Resource.HTTPS;
					} else if(device.HostType is SolmetorHostType && device.HostType == SolmetorHostType.OldExplorer) {
						mHmiMode = HmiMode.Undetermined;
						Connection = "";
					}
				} catch(Exception e) {
					// Any failure while probing services leaves the mode Undetermined with a blank
					// connection text, instead of stopping the update.
					mHmiMode = HmiMode.Undetermined;
					Connection = "";
					Cognex.Common.ExceptionHelper.Log(e);
				}

				// Stops each of the two setters below from rebuilding the image, so the image is
				// built once on the line after.
				mIgnoreUpdateImage = true;
				IsLarge = large;
				IsConnected = connected;
				mIgnoreUpdateImage = false;

				UpdateImage();
			}
		}

		protected override void UpdateImage() {
			if(!mIgnoreUpdateImage) {
				// mModel must already be set. Update assigns it before any call that can reach
				// this line.
				Image = mModel.GetImage(IsLarge, IsConnected);

				// add the HMI connection type (If applicable)
				if(mHmiMode == HmiMode.Https) {
					ConnectionImage = IsLarge ? IconResources.https_32 : IconResources.https_16;
				} else if(mHmiMode == HmiMode.Http) {
					ConnectionImage = IsLarge ? IconResources.http_32 : IconResources.http_16;
				} else {
					ConnectionImage = null;
				}
			}
		}

		/// <summary>
		/// Undetermined and Disabled both show no connection image. Only the text shown differs
		/// between them.
		/// </summary>
		private enum HmiMode {
			Undetermined,
			Disabled,
			Http,
			Https
		}
	}
}
