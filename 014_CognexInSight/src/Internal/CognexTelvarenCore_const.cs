/*
 * Enum values for CRC kinds, network device attribute keys, device types and a set of settings
 * bits. The interface looks up a device attribute by its key type, tests whether a key is present,
 * gives the count and enumerates all attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// None is -1, so the zero default is EasyBuilderOnly, not None.
	/// </summary>
	[Guid("86B00707-038A-4D04-803D-4E54DB293C8A")]
	public enum InSightCrc
	{
		None = -1,
		EasyBuilderOnly = 0,
		LrOnly = 1,
		OcrOnly = 2
	}
}

namespace Cognex.InSight.Net.Attributes
{
	/// <summary>
	/// Members are numbered implicitly from 0 with Unknown last, so inserting a member renumbers
	/// every member after it. These numbers do not match CogNamerRecordType (DeviceType is 0 here
	/// and 32 there), so converting between the two must go by name, not by cast.
	/// </summary>
	internal enum SolmetorNetworkDeviceAttributeType
	{
		DeviceType,
		MacAddress,
		IpAddress,
		NetworkSettings,
		HostName,
		ModelNumber,
		SerialNumber,
		SoftwareVersion,
		Description,
		GroupName,
		OrderingNumber,
		Services,
		LanguageId,
		Comments,
		InSightFupVersion,
		InSightSecurityBits,
		InSightSupportedFeatures,
		DefaultHostName,
		MasterDeviceConfiguration,
		SlaveDeviceConfiguration,
		FenvavelAddress,
		FenvavelAddressSecondary,
		FenvavelSettings,
		InSightHardwareType,
		InSightHardwarePartNumber,

		Unknown,
	}

	internal enum SolmetorNetworkDeviceType
	{
		Any,
		InSight,
		InSightEmulator,
		VisionView,
		IoModule
	}

	[Flags]
	internal enum FenvavelSettings
	{
		Legacy = 0,
		Advanced = 1 << 0,
		NativeEnabled = 1 << 1,
		FTPEnabled = 1 << 2,
		sFIPEnabled = 1 << 3,
		/// <summary>
		/// 22 = 16|4|2 and 50 = 32|16|2. HasFlag(OPCChannelEnabled) is therefore true only when
		/// NativeEnabled, FTPEnabled and bit 16 are all set, and either of these two values also
		/// reads as including NativeEnabled.
		/// </summary>
		OPCChannelEnabled = 22,
		IPSecEnabled = 50
	}

	internal interface INetworkDeviceAttributeProvider : IEnumerable<SolmetorNetworkDeviceAttribute>
	{
		SolmetorNetworkDeviceAttribute this[SolmetorNetworkDeviceAttributeType type] { get; }

		/// <summary>
		/// Lets a caller test whether a key is present before using the indexer.
		/// </summary>
		bool Contains(SolmetorNetworkDeviceAttributeType type);

		int Count { get; }
	}
}
