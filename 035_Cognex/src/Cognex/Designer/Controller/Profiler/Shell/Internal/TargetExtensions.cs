/*
 * Classifies discovered targets, CogNamer devices and device models as controllers, and among
 * controllers as profiler, multi-cam or faulted ones. Each kind test first passes IsController on
 * the device type code, then compares an application id against fixed values. On missing data the
 * two GetApplicationId overloads differ: a target yields -1, which matches no kind, while a device
 * yields 0, which IsMultiCamApplication accepts.
 */
using System;
using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Explorer.Common;
using Cognex.Launcher.Sdk;
using CogNamerDeviceType = Cognex.CogNamer.Client.Attributes.CogNamerNetworkDeviceType;

namespace Cognex.Designer.Controller.Profiler.Shell.Internal
{
	public static class TargetExtensions
	{
		/// <summary>
		/// Keeps only bits 8–15, so 0x0A12 gives 0x0A00 and counts as a controller while 0x0B00
		/// does not; the low byte never matters.
		/// </summary>
		public static bool IsController(this IDiscoveredTarget target)
		{
			return (target.TypeFlag & 0xFF00) == 0x0A00;
		}

		public static bool IsController(this CogNamerDevice target)
		{
			return ((int)target.Type & 0xFF00) == 0x0A00;
		}
        
		public static bool IsProfilerController(this IDiscoveredTarget target)
		{
			return target.IsController() && IsProfilerApplication(target.GetApplicationId());
		}

		public static bool IsProfilerController(this CogNamerDevice target)
		{
			return target.IsController() && IsProfilerApplication(target.GetApplicationId());
		}

		public static bool IsMultiCamController(this IDiscoveredTarget target)
		{
			return target.IsController() && IsMultiCamApplication(target.GetApplicationId());
		}

		public static bool IsMultiCamController(this CogNamerDevice target)
		{
			return target.IsController() && IsMultiCamApplication(target.GetApplicationId());
		}

		public static bool IsMultiCamControllerEmulator(this DeviceModel model)
		{
			return model.IsMultiCamController() && model.IsEmulator();
		}

		/// <summary>
		/// Only these two device types count as emulators, whatever the application id.
		/// </summary>
		public static bool IsEmulator(this DeviceModel model)
		{
			return model.CogNamerDeviceType == CogNamerDeviceType.EmulatorController
				|| model.CogNamerDeviceType == CogNamerDeviceType.EmulatorMultiCamController;
		}

		public static bool IsFaultedController(this IDiscoveredTarget target)
		{
			return target.IsController() && IsFaulted(target.GetApplicationId());
		}

		public static bool IsFaultedController(this CogNamerDevice device)
		{
			return device.IsController() && IsFaulted(device.GetApplicationId());
		}

		public static bool IsController(this DeviceModel model)
		{
			return ((int)model.CogNamerDeviceType & 0xFF00) == 0x0A00;
		}

		public static bool IsProfilerController(this DeviceModel model)
		{
			return model.IsController() && IsProfilerApplication(model.ApplicationId);
		}

		public static bool IsMultiCamController(this DeviceModel model)
		{
			return model.IsController() && IsMultiCamApplication(model.ApplicationId);
		}

		public static bool IsFaultedController(this DeviceModel model)
		{
			return model.IsController() && IsFaulted(model.ApplicationId);
		}

		public static bool IsMultiCamApplication(int applicationId)
		{
			return applicationId == 65 //MultiCamFrameworkId
				|| applicationId == 0; //For backward compatibility
		}

		public static bool IsProfilerApplication(int applicationId)
		{
			return applicationId == 64; //ProfilerFrameworkId
		}

		public static bool IsFaulted(int applicationId)
		{
			return applicationId == 1; //Faulted
		}

		/// <summary>
		/// The attribute is looked up by the enum member's name; a missing key gives -1, but a
		/// present value that is not a decimal integer makes int.Parse throw instead of falling
		/// back.
		/// </summary>
		public static int GetApplicationId(this IDiscoveredTarget target)
		{
			int applicationId;
			if (target.Attributes.ContainsKey(CogNamerAttributeType.ApplicationId.ToString()))
				applicationId = int.Parse(target.Attributes[CogNamerAttributeType.ApplicationId.ToString()].ToString());
			else
				applicationId = -1;

			return applicationId;
		}

		public static int GetApplicationId(this CogNamerDevice target)
		{
			byte[] applicationIdArray = target.GetDeviceSpecificAttribute((int)CogNamerAttributeType.ApplicationId);

			// Null or more than four bytes yields 0, which the kind checks read as a multi-cam
			// application.
			if (applicationIdArray == null || applicationIdArray.Length > 4)
				return 0;

			// Copying into a zeroed four-byte buffer pads shorter values at the end; BitConverter
			// then uses the machine's byte order, so on a little-endian machine the single byte
			// 0x40 reads as 64.
			var rawApplicationId = new byte[4];
			applicationIdArray.CopyTo(rawApplicationId, 0);
			return BitConverter.ToInt32(rawApplicationId, 0);
		}
	}
}
