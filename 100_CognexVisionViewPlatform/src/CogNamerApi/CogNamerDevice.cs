/*
 * Holds the identity, firmware details, services and network settings of one detected device as
 * properties that only its constructors set. The main constructor takes each value and copies the
 * two sequences into new lists exposed read-only, so later changes to the caller's collections do
 * not reach the device. The copy constructor builds a second device from another one in the same
 * way.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Cognex.VisionView.Platform.CogNamerApi
{
	public class CogNamerDevice
	{
		public string DeviceId { get; private set; }
		public string Model { get; private set; }
		public string Type { get; private set; }
		public int CogNamerType { get; private set; }
		public int CogNamerTypeID { get; private set; }
		public int CogNamerSubTypeID { get; private set; }
		public string SerialNumber { get; private set; }
		public string FirmwareVersion { get; private set; }
		public string FupVersion { get; private set; }
		public string Description { get; private set; }

		/// <summary>
		/// This is the list of all services the detected device can provide.
		/// </summary>
		public ReadOnlyCollection<CogNamerDeviceService> Services { get; private set; }

		/// <summary>
		/// This is a list of items relating to the network settings of a device.
		/// This will include items Such as IPAddress.
		/// </summary>
		public ReadOnlyCollection<NetworkSettings> NetworkInfoList { get; private set; }

		public CogNamerDevice(
			string deviceId,
			string model,
			string type,
			int cogNamerType,
			int cognamerTypeId,
			int cognamerSubtypeId,
			string serialNumber,
			string firmwareVersion,
			string fupVersion,
			string description,
			IEnumerable<CogNamerDeviceService> services,
			IEnumerable<NetworkSettings> networkInfoList)
		{
			DeviceId = deviceId;
			Model = model;
			Type = type;
			CogNamerType = cogNamerType;
			CogNamerTypeID = cognamerTypeId;
			CogNamerSubTypeID = cognamerSubtypeId;
			SerialNumber = serialNumber;
			FirmwareVersion = firmwareVersion;
			FupVersion = fupVersion;
			Description = description;
			// Each list is copied when the device is built, and a null sequence makes the List
			// constructor throw ArgumentNullException.
			Services = new List<CogNamerDeviceService>(services).AsReadOnly();
			NetworkInfoList = new List<NetworkSettings>(networkInfoList).AsReadOnly();
		}

		/// <summary>
		/// The other device must not be null. Only the lists are new; their elements are the same
		/// service and network settings objects, whose public fields stay shared by both devices.
		/// </summary>
		public CogNamerDevice(CogNamerDevice other)
		{
			DeviceId = other.DeviceId;
			Model = other.Model;
			Type = other.Type;
			CogNamerType = other.CogNamerType;
			CogNamerTypeID = other.CogNamerTypeID;
			CogNamerSubTypeID = other.CogNamerSubTypeID;
			SerialNumber = other.SerialNumber;
			FirmwareVersion = other.FirmwareVersion;
			FupVersion = other.FupVersion;
			Description = other.Description;
			Services = new List<CogNamerDeviceService>(other.Services).AsReadOnly();
			NetworkInfoList = new List<NetworkSettings>(other.NetworkInfoList).AsReadOnly();
		}
	}
}
