/*
 * Builds three fixed controller configurations once and exposes them as static read-only fields.
 * Each one lists the device codes a user may pick for six roles: control, status, input block,
 * output block, command and command result. The static constructor creates each
 * ControllerConfiguration from a numeric identifier and a localized display name. It then fills
 * the six option lists through repeated Add calls, each taking a device code, a localized label, a
 * DeviceEditFormat and a number. Configurations are built in the order 3, 2, 1, and each is
 * assigned to its field only after its lists are filled.
 */
using Cognex.Launcher.Controls.ViewModels.Properties;

namespace Cognex.Launcher.Controls.ViewModels.SLMP
{
	/// <summary>
	/// Callers read the three fields directly and nothing here enumerates them, so a new
	/// configuration needs its own field and its own block in the static constructor.
	/// </summary>
	public static class AvailableControllerConfigurations
	{
		/// <summary>
		/// Configuration with identifier 3 and the widest device choice: ten devices in the control
		/// and status lists and six in each block and command list, besides the None entry.
		/// </summary>
		public static readonly ControllerConfiguration IQ_RQL;

		/// <summary>
		/// Configuration with identifier 2 and the narrowest choice: five devices for control and
		/// status (no L, B, W, R or T), and only D in each block and command list, besides None.
		/// </summary>
		public static readonly ControllerConfiguration IQ_F;

		/// <summary>
		/// Configuration with identifier 1: six devices for control and status and four (D, R, U,
		/// C) in each block and command list, besides None.
		/// </summary>
		public static readonly ControllerConfiguration FX;

		/// <summary>
		/// Runs once, before any of the three fields is first read, so callers only ever see fully
		/// populated lists. If a resource lookup or Add call throws here, the runtime raises
		/// TypeInitializationException and the class stays unusable instead of exposing a
		/// half-built configuration.
		/// </summary>
		static AvailableControllerConfigurations()
		{
			// These display strings, and the labels in every Add call below, are read from
			// Resources once at type initialization, so they reflect the resource lookup in effect
			// at that moment and are not refreshed later.
			string displayName3 = Resources.Configuration_3_DisplayName;
			ControllerConfiguration controllerConfiguration3 = new ControllerConfiguration(3, displayName3);
			// The None entry is added first to every one of the eighteen lists, so index zero of
			// any list is the no-device choice; adding entries ahead of it would shift every other
			// position.
			controllerConfiguration3.ControlOptions.Add(NoneDeviceTypeConfiguration.Instance);
			// The final number is passed through unchanged and varies by device and by
			// configuration: X and Y get 16 here but 8 in IQ_F and FX, B and W get 16, and every
			// other device gets 10 wherever it appears.
			controllerConfiguration3.ControlOptions.Add("X", Resources.Devices_InputRelay, DeviceEditFormat.Bit, 16);
			controllerConfiguration3.ControlOptions.Add("Y", Resources.Devices_OutputRelay, DeviceEditFormat.Bit, 16);
			controllerConfiguration3.ControlOptions.Add("M", Resources.Devices_Internal, DeviceEditFormat.Bit, 10);
			controllerConfiguration3.ControlOptions.Add("L", Resources.Devices_LatchRelay, DeviceEditFormat.Bit, 10);
			controllerConfiguration3.ControlOptions.Add("F", Resources.Devices_Annunciator, DeviceEditFormat.Bit, 10);
			controllerConfiguration3.ControlOptions.Add("B", Resources.Devices_LinkRelay, DeviceEditFormat.Bit, 16);
			controllerConfiguration3.ControlOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration3.ControlOptions.Add("W", Resources.Devices_LinkRegister, DeviceEditFormat.Word, 16);
			controllerConfiguration3.ControlOptions.Add("R", Resources.Devices_FileBlockReg, DeviceEditFormat.Word, 10);
			controllerConfiguration3.ControlOptions.Add("T", Resources.Devices_FileRegister, DeviceEditFormat.Word, 10);
			// The status list repeats the control list entry for entry in code, label, format and
			// number, so edit both to keep them the same.
			controllerConfiguration3.StatusOptions.Add(NoneDeviceTypeConfiguration.Instance);
			controllerConfiguration3.StatusOptions.Add("X", Resources.Devices_InputRelay, DeviceEditFormat.Bit, 16);
			controllerConfiguration3.StatusOptions.Add("Y", Resources.Devices_OutputRelay, DeviceEditFormat.Bit, 16);
			controllerConfiguration3.StatusOptions.Add("M", Resources.Devices_Internal, DeviceEditFormat.Bit, 10);
			controllerConfiguration3.StatusOptions.Add("L", Resources.Devices_LatchRelay, DeviceEditFormat.Bit, 10);
			controllerConfiguration3.StatusOptions.Add("F", Resources.Devices_Annunciator, DeviceEditFormat.Bit, 10);
			controllerConfiguration3.StatusOptions.Add("B", Resources.Devices_LinkRelay, DeviceEditFormat.Bit, 16);
			controllerConfiguration3.StatusOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration3.StatusOptions.Add("W", Resources.Devices_LinkRegister, DeviceEditFormat.Word, 16);
			controllerConfiguration3.StatusOptions.Add("R", Resources.Devices_FileBlockReg, DeviceEditFormat.Word, 10);
			controllerConfiguration3.StatusOptions.Add("T", Resources.Devices_FileRegister, DeviceEditFormat.Word, 10);
			// Within each configuration the four block and command lists hold the same entries,
			// all in Word format, so bit devices such as X, Y and M are never offered for these
			// roles.
			controllerConfiguration3.InputBlockOptions.Add(NoneDeviceTypeConfiguration.Instance);
			controllerConfiguration3.InputBlockOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration3.InputBlockOptions.Add("W", Resources.Devices_LinkRegister, DeviceEditFormat.Word, 16);
			controllerConfiguration3.InputBlockOptions.Add("R", Resources.Devices_FileBlockReg, DeviceEditFormat.Word, 10);
			controllerConfiguration3.InputBlockOptions.Add("T", Resources.Devices_FileRegister, DeviceEditFormat.Word, 10);
			// U and C appear only in block and command lists, never in the control or status list
			// of any configuration.
			controllerConfiguration3.InputBlockOptions.Add("U", Resources.Devices_TimerValue, DeviceEditFormat.Word, 10);
			controllerConfiguration3.InputBlockOptions.Add("C", Resources.Devices_Counte_Value, DeviceEditFormat.Word, 10);
			controllerConfiguration3.OutputBlockOptions.Add(NoneDeviceTypeConfiguration.Instance);
			controllerConfiguration3.OutputBlockOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration3.OutputBlockOptions.Add("W", Resources.Devices_LinkRegister, DeviceEditFormat.Word, 16);
			controllerConfiguration3.OutputBlockOptions.Add("R", Resources.Devices_FileBlockReg, DeviceEditFormat.Word, 10);
			controllerConfiguration3.OutputBlockOptions.Add("T", Resources.Devices_FileRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration3.OutputBlockOptions.Add("U", Resources.Devices_TimerValue, DeviceEditFormat.Word, 10);
			controllerConfiguration3.OutputBlockOptions.Add("C", Resources.Devices_Counte_Value, DeviceEditFormat.Word, 10);
			controllerConfiguration3.CommandOptions.Add(NoneDeviceTypeConfiguration.Instance);
			controllerConfiguration3.CommandOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration3.CommandOptions.Add("W", Resources.Devices_LinkRegister, DeviceEditFormat.Word, 16);
			controllerConfiguration3.CommandOptions.Add("R", Resources.Devices_FileBlockReg, DeviceEditFormat.Word, 10);
			controllerConfiguration3.CommandOptions.Add("T", Resources.Devices_FileRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration3.CommandOptions.Add("U", Resources.Devices_TimerValue, DeviceEditFormat.Word, 10);
			controllerConfiguration3.CommandOptions.Add("C", Resources.Devices_Counte_Value, DeviceEditFormat.Word, 10);
			controllerConfiguration3.CommandResultOptions.Add(NoneDeviceTypeConfiguration.Instance);
			controllerConfiguration3.CommandResultOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration3.CommandResultOptions.Add("W", Resources.Devices_LinkRegister, DeviceEditFormat.Word, 16);
			controllerConfiguration3.CommandResultOptions.Add("R", Resources.Devices_FileBlockReg, DeviceEditFormat.Word, 10);
			controllerConfiguration3.CommandResultOptions.Add("T", Resources.Devices_FileRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration3.CommandResultOptions.Add("U", Resources.Devices_TimerValue, DeviceEditFormat.Word, 10);
			controllerConfiguration3.CommandResultOptions.Add("C", Resources.Devices_Counte_Value, DeviceEditFormat.Word, 10);
			// Assigned only after all six lists are filled; the field is read-only, so every
			// caller shares this one object for the life of the process.
			IQ_RQL = controllerConfiguration3;
			string displayName2 = Resources.Configuration_2_DisplayName;
			ControllerConfiguration controllerConfiguration2 = new ControllerConfiguration(2, displayName2);
			controllerConfiguration2.ControlOptions.Add(NoneDeviceTypeConfiguration.Instance);
			// X and Y take 8 here instead of the 16 used in IQ_RQL, so the same code letter
			// carries a different number depending on the configuration.
			controllerConfiguration2.ControlOptions.Add("X", Resources.Devices_InputRelay, DeviceEditFormat.Bit, 8);
			controllerConfiguration2.ControlOptions.Add("Y", Resources.Devices_OutputRelay, DeviceEditFormat.Bit, 8);
			controllerConfiguration2.ControlOptions.Add("M", Resources.Devices_Internal, DeviceEditFormat.Bit, 10);
			controllerConfiguration2.ControlOptions.Add("F", Resources.Devices_Annunciator, DeviceEditFormat.Bit, 10);
			controllerConfiguration2.ControlOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration2.StatusOptions.Add(NoneDeviceTypeConfiguration.Instance);
			controllerConfiguration2.StatusOptions.Add("X", Resources.Devices_InputRelay, DeviceEditFormat.Bit, 8);
			controllerConfiguration2.StatusOptions.Add("Y", Resources.Devices_OutputRelay, DeviceEditFormat.Bit, 8);
			controllerConfiguration2.StatusOptions.Add("M", Resources.Devices_Internal, DeviceEditFormat.Bit, 10);
			controllerConfiguration2.StatusOptions.Add("F", Resources.Devices_Annunciator, DeviceEditFormat.Bit, 10);
			controllerConfiguration2.StatusOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			// Each block and command list here holds just None and D, so D is the only device
			// choice for those four roles.
			controllerConfiguration2.InputBlockOptions.Add(NoneDeviceTypeConfiguration.Instance);
			controllerConfiguration2.InputBlockOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration2.OutputBlockOptions.Add(NoneDeviceTypeConfiguration.Instance);
			controllerConfiguration2.OutputBlockOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration2.CommandOptions.Add(NoneDeviceTypeConfiguration.Instance);
			controllerConfiguration2.CommandOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration2.CommandResultOptions.Add(NoneDeviceTypeConfiguration.Instance);
			controllerConfiguration2.CommandResultOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			IQ_F = controllerConfiguration2;
			string displayName = Resources.Configuration_1_DisplayName;
			ControllerConfiguration controllerConfiguration = new ControllerConfiguration(1, displayName);
			controllerConfiguration.ControlOptions.Add(NoneDeviceTypeConfiguration.Instance);
			controllerConfiguration.ControlOptions.Add("X", Resources.Devices_InputRelay, DeviceEditFormat.Bit, 8);
			controllerConfiguration.ControlOptions.Add("Y", Resources.Devices_OutputRelay, DeviceEditFormat.Bit, 8);
			controllerConfiguration.ControlOptions.Add("M", Resources.Devices_Internal, DeviceEditFormat.Bit, 10);
			controllerConfiguration.ControlOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			// R carries the ExtensionReg label here, whereas IQ_RQL lists R under the FileBlockReg
			// label, so the letter alone does not identify the device across configurations.
			controllerConfiguration.ControlOptions.Add("R", Resources.Devices_ExtensionReg, DeviceEditFormat.Word, 10);
			// T is a Bit device with the StateRelay label here but a Word device with the
			// FileRegister label in IQ_RQL; it is absent from this configuration's block and
			// command lists, which hold only Word entries.
			controllerConfiguration.ControlOptions.Add("T", Resources.Devices_StateRelay, DeviceEditFormat.Bit, 10);
			controllerConfiguration.StatusOptions.Add(NoneDeviceTypeConfiguration.Instance);
			controllerConfiguration.StatusOptions.Add("X", Resources.Devices_InputRelay, DeviceEditFormat.Bit, 8);
			controllerConfiguration.StatusOptions.Add("Y", Resources.Devices_OutputRelay, DeviceEditFormat.Bit, 8);
			controllerConfiguration.StatusOptions.Add("M", Resources.Devices_Internal, DeviceEditFormat.Bit, 10);
			controllerConfiguration.StatusOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration.StatusOptions.Add("R", Resources.Devices_ExtensionReg, DeviceEditFormat.Word, 10);
			controllerConfiguration.StatusOptions.Add("T", Resources.Devices_StateRelay, DeviceEditFormat.Bit, 10);
			controllerConfiguration.InputBlockOptions.Add(NoneDeviceTypeConfiguration.Instance);
			controllerConfiguration.InputBlockOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration.InputBlockOptions.Add("R", Resources.Devices_ExtensionReg, DeviceEditFormat.Word, 10);
			// Unlike IQ_F, this configuration offers U and C in its block and command lists, as
			// IQ_RQL does, but not W or T.
			controllerConfiguration.InputBlockOptions.Add("U", Resources.Devices_TimerValue, DeviceEditFormat.Word, 10);
			controllerConfiguration.InputBlockOptions.Add("C", Resources.Devices_Counte_Value, DeviceEditFormat.Word, 10);
			controllerConfiguration.OutputBlockOptions.Add(NoneDeviceTypeConfiguration.Instance);
			controllerConfiguration.OutputBlockOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration.OutputBlockOptions.Add("R", Resources.Devices_ExtensionReg, DeviceEditFormat.Word, 10);
			controllerConfiguration.OutputBlockOptions.Add("U", Resources.Devices_TimerValue, DeviceEditFormat.Word, 10);
			controllerConfiguration.OutputBlockOptions.Add("C", Resources.Devices_Counte_Value, DeviceEditFormat.Word, 10);
			controllerConfiguration.CommandOptions.Add(NoneDeviceTypeConfiguration.Instance);
			controllerConfiguration.CommandOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration.CommandOptions.Add("R", Resources.Devices_ExtensionReg, DeviceEditFormat.Word, 10);
			controllerConfiguration.CommandOptions.Add("U", Resources.Devices_TimerValue, DeviceEditFormat.Word, 10);
			controllerConfiguration.CommandOptions.Add("C", Resources.Devices_Counte_Value, DeviceEditFormat.Word, 10);
			controllerConfiguration.CommandResultOptions.Add(NoneDeviceTypeConfiguration.Instance);
			controllerConfiguration.CommandResultOptions.Add("D", Resources.Devices_DataRegister, DeviceEditFormat.Word, 10);
			controllerConfiguration.CommandResultOptions.Add("R", Resources.Devices_ExtensionReg, DeviceEditFormat.Word, 10);
			controllerConfiguration.CommandResultOptions.Add("U", Resources.Devices_TimerValue, DeviceEditFormat.Word, 10);
			controllerConfiguration.CommandResultOptions.Add("C", Resources.Devices_Counte_Value, DeviceEditFormat.Word, 10);
			// Assigned last, after IQ_RQL and IQ_F, so all three fields are set by the time the
			// static constructor returns.
			FX = controllerConfiguration;
		}
	}
}
