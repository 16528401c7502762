/*
 * Enum codes for network discovery records and sensor settings. They cover record type numbers,
 * colour depth, I/O modules, input edges, output and input roles, serial port settings, protocols,
 * security algorithms, supported tools, host subtypes and host types, plus output name list and
 * undo event kinds. Members with explicit numbers keep them if the list is reordered, but
 * implicitly numbered runs depend on position, so new members belong at the end of such a run.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Net.Internal
{
	/// <summary>
	/// Defines the known record types for CogNamer.
	/// </summary>
	internal enum CogNamerRecordType
	{
		None = 0,
		KnownSystems,
		Credentials,
		TransactionId,
		AcknowledgeKey,
		/// <summary>
		/// DeviceType sets 32 and the next fourteen members follow implicitly, so DefaultHostName
		/// is 32 + 14 = 46. Inserting a member inside this run would shift every later number in
		/// it.
		/// </summary>
		DeviceType = 32,
		MacAddress,
		HostName,
		IpAddress,
		NetworkSettings,
		ModelNumber,
		SerialNumber,
		SoftwareVersion,
		Description,
		GroupName,
		OrderingNumber,
		Services,
		LanguageId,
		Comments,
		DefaultHostName,
		/// <summary>
		/// From here the values are explicit, 64 to 73, which leaves 47 to 63 unused.
		/// </summary>
		InSightFupVersion = 64,
		InSightSecurityBits = 65,
		InSightSupportedFeatures = 66,
		MasterDeviceConfiguration = 67,
		SlaveDeviceConfiguration = 68,
		FenvavelSettings = 69,
		FenvavelAddress = 70,
		FenvavelAddressSecondary = 71,
		InSightHardwareType = 72,
		InSightHardwarePartNumber = 73,
		/// <summary>
		/// 65535 is the largest 16-bit unsigned value.
		/// </summary>
		Unknown = 65535
	}
}

namespace Cognex.InSight.Sensor
{
	[Guid("C95B2C59-98B4-4E4F-890F-F70F9803064C"), Serializable]
	public enum SolmetorColorBitDepth
	{
		D16 = 0,
		D24 = 1
	}

	/// <summary>
	/// Implicit values 0, 1 and 2.
	/// </summary>
	[Guid("B1F3B966-CF70-4BFF-BC6C-553D98C7F635")]
	public enum SolmetorInputSignal
	{
		RisingEdge = 0,
		FallingEdge,
		BothEdges,
	}

	/// <summary>
	/// The negative values cover the expansion and no-module cases, and the zero default is
	/// CIO_Standard.
	/// </summary>
	[Guid("0DBC903B-4534-42C5-9512-8A340FE63959"), Serializable]
	public enum SolmetorIOModule
	{
		CIO_Expansion = -2,
		CIO_None = -1,
		CIO_Standard = 0,
		CIO_1450 = 1,
		CIO_1460 = 2,
		CIO_1400 = 3,
		WAGO_750_341 = 4,
		CIO_Micro = 5,
		CIO_Micro_CC = 6,
	}
	/// <summary>
	/// Default is 0 and the other members are 1, 2 and 4.
	/// </summary>
	[Guid("848C0B30-82BF-43C8-AFA2-C8952549F01F"), Serializable]
	public enum SolmetorImageResolution
	{
		Default = 0,
		Full = 1,
		Half = 2,
		Quarter = 4
	}
	[Guid("50FF081D-A50F-4511-95E6-6EBB9FF14ED6")]
	public enum SolmetorStrobeStartPositionType
	{
		AcquisitionStart = 0,
		CameraTrigger = 1
	}
	/// <summary>
	/// TimeAfterTrigger and EncoderCount are bits 28 and 29 (0x10000000 and 0x20000000), which
	/// leaves bits 0 to 27 clear. AcquisitionCount is 0, so it sets no bit at all.
	/// </summary>
	[Guid("535741F2-0D49-4AD2-9C95-0129A8E6E300")]
	public enum SolmetorOutputDelayTypeFlags
	{
		AcquisitionCount = 0,
		TimeAfterTrigger = 1 << 28,
		EncoderCount = 1 << 29
	}

	/// <summary>
	/// The value 2 is not used, and Unknown and Unsupported are negative.
	/// </summary>
	[Guid("F2D8AB33-C081-4D50-A1D4-5F69EA4C5CF0")]
	public enum SolmetorOutputListType
	{
		Unknown = -2,
		Unsupported = -1,
		GroupA = 0,
		GroupBIncludingLightControl = 1,
		GroupBExceptStrobe = 3,
		GroupB = 4,
		GroupBIncludingLifeline = 5,
		EncoderSupport = 6,
		SerialSupport = 7,

		/// <summary>
		/// These four hidden aliases equal existing members. Browsable(false) and
		/// EditorBrowsable(Never) keep them out of the property grid and the editor's completion
		/// list, and for such a value ToString may return either name.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		List1A = GroupA,
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		List1B = GroupBIncludingLightControl,
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		List1 = GroupBExceptStrobe,
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		List1BNoLightControl = GroupB,
	}

	[Flags]
	internal enum SolmetorDioFlags
	{
		SupportsStrobe = 1,

		None = 0
	}

	/// <summary>
	/// Implicit numbering runs from AcquisitionStart at 3 to Strobe at 13.
	/// </summary>
	[Guid("B6017DF3-7CEB-420E-AE50-D0F41F8C12E4")]
	public enum SolmetorOutputType
	{
		Programmed = 0,
		High = 1,
		Low = 2,
		AcquisitionStart,
		AcquisitionEnd,
		JobCompleted,
		SystemBusy,
		JobLoadOK,
		JobLoadFail,
		MissedAcquisition,
		TrackingOverrun,
		TrackingQueueFull,
		OnlineOffline,
		Strobe,
		/// <summary>
		/// 0x4000000D is Strobe's value 13 with bit 30 set. Without the explicit LightControl = 14,
		/// the next members would continue from 0x4000000E.
		/// </summary>
		IOModuleStandby = unchecked((int)0x4000000D),
		LightControl = 14,
		/// <summary>
		/// Pass to SerialTransmit continue implicitly from 14, as 15 to 20.
		/// </summary>
		Pass,
		Fail,
		Lifeline,
		Waveform,
		Encoder,
		SerialTransmit
	}

	/// <summary>
	/// Implicit values from UserData at 0 to SerialRX at 8.
	/// </summary>
	[Guid("7F672554-E7FA-445B-9794-1A002FA6FCF5")]
	public enum SolmetorInputType
	{
		UserData = 0,
		EventTrigger,
		JobIdNumber,
		OnlineOffline,
		AcquisitionTrigger,
		JobLoadSwitch,
		TrackingPulse,
		Encoder,
		SerialRX,
	}

	/// <summary>
	/// Unused is -1, and the values 1 to 5 are not used.
	/// </summary>
	[Guid("33BF2E63-AD46-470F-BBF8-88BA5A65C425")]
	public enum SolmetorMode
	{
		Unused = -1,
		None = 0,
		Text = 6,
		Native = 7,
		DeviceNet = 8,
		Motoman = 9,
		Kuka = 10
	}

	[Guid("A9FCC252-B190-42C8-B3D3-63EBC3B06BE8")]
	public enum SolmetorProtocols
	{
		/// <summary>
		/// Any protocol
		/// </summary>
		Any = 0,

		/// <summary>
		/// TCP
		/// </summary>
		TCP = 1,

		/// <summary>
		/// UDP
		/// </summary>
		UDP = 2,

		/// <summary>
		/// None
		/// </summary>
		None = -1
	}

	[Guid("59087055-7CB3-4EC4-AD85-3592E9043566")]
	public enum SolmetorAuthenticationAlgorithms
	{
		None = 0,
		MD5, 
		SHA1
	}

	[Guid("050489CA-4DC6-4EA2-8E91-BBA45C3324E8")]
	public enum SolmetorEncryptionAlgorithms
	{
		None = 0,
		DES,
		TripleDES,
		AES,
		Blowfish
	}

	/// <summary>
	/// The stored value is not the bit count: Bits2 is 4.
	/// </summary>
	[Guid("F0A92E04-52CC-469C-AD63-BAE1C68918C8")]
	public enum SolmetorStopBits
	{
		Bits1 = 1,
		Bits2 = 4,
	}

	/// <summary>
	/// Each member's value equals its rate, so (int)SolmetorBaudRate.Baud9600 is 9600.
	/// </summary>
	[Guid("5f294117-ef88-4440-9444-e7da3cb30d8a")]
	public enum SolmetorBaudRate
	{
		Baud1200 = 1200,
		Baud2400 = 2400,
		Baud4800 = 4800,
		Baud9600 = 9600,
		Baud19200 = 19200,
		Baud38400 = 38400,
		Baud57600 = 57600,
		Baud115200 = 115200
	}

	[Guid("6C25E593-B666-4332-BA77-140F2701F0EB")]
	public enum SolmetorHandshake
	{
		None = 0,
		/// <summary>
		/// XonXoff is 2 and Hardware is 1, listed out of numeric order.
		/// </summary>
		XonXoff = 2,
		Hardware = 1
	}

	[Guid("632018E7-699B-45D8-B076-05CF4A44DEDA")]
	public enum SolmetorDataBits
	{
		/// <summary>
		/// As with stop bits, the value is not the bit count: Bits7 is 4.
		/// </summary>
		Bits7 = 4,
		Bits8 = 8
	}

	[Guid("7D63E0BC-DBE7-4494-A1B5-B07749DC6DAE")]
	public enum SolmetorParity
	{
		/// <summary>
		/// Each value is a bit shifted left by 8 (256, 512, 1024), which leaves the low byte clear.
		/// </summary>
		None = 1 << 8,
		Odd = 2 << 8,
		Even = 4 << 8
	}

	/// <summary>
	/// [Flags] with one bit per service, using bits 0 to 6.
	/// </summary>
	[Flags, Guid("EDE6FC60-795A-4465-9F5A-860946833470")]
	public enum SolmetorProtocolServices
	{
		None = 0,
		EipService = 1 << 1,
		ProfiNetService = 1 << 2, 
		/// <summary>
		/// All refers to members declared below it, which an enum declaration allows. It covers
		/// bits 0 to 6, which is 127.
		/// </summary>
		All = Modbus | EipService | ProfiNetService | PTP | MCProtocolScanner | Powerlink | IQSS,

		Modbus = 1 << 0,
		PTP = 1 << 3,
		MCProtocolScanner = 1 << 4,
		Powerlink = 1 << 5,
		IQSS = 1 << 6
	}

	[Guid("D43C8E13-56AA-4C66-8629-BB2E18D0A621")]
	public enum SolmetorInSightFeatureFamily
	{
		None = 0,
		LR = 1,
		OcrOnly = 2
	}

	/// <summary>
	/// The codes are sparse, with gaps at 15, 16, 20 to 32, 35, 39 to 48 and 53 to 61.
	/// FeatureFamily0 to FeatureFamily4 take 62 to 66.
	/// </summary>
	[Guid("1AE26E35-C3C5-477E-90E0-5AA2C4B98B57")]
	public enum SolmetorSupportedTools
	{
		Blob = 1,
		Edge = 2,
		Histogram = 3,
		Symbol = 4,
		Wafer = 5,
		Barcode = 6,
		CompareImage = 7,
		Image = 8,
		PatFind = 9,
		Transforms = 10,
		Geometry = 11,
		OCV = 12,
		Color = 13,
		CvtIdCode = 14,
		DefectInspect = 17,
		Caliper = 18,
		CalibrateGrid = 19,

		CvtPatmax = 33,
		CvtIdVerify = 34,

		WaferOCR = 36,
		WaferBarcode = 37,
		Wafer2D = 38,

		Reserved1 = 49,
		NotchMax = 50,
		EasyBuilderOnly = 51,
		SlaveOnly = 52,

		FeatureFamily0	= 62,
		FeatureFamily1	= 63,
		FeatureFamily2	= 64,
		FeatureFamily3	= 65,
		FeatureFamily4	= 66
	}

	/// <summary>
	/// Bits 8 and 9 give the family (256 for sensor, 512 for emulator, 768 for VisionView) and the
	/// low byte gives a model number. For example, InSight7000Series is 256 | 9 = 265. Masking with
	/// 768 recovers the family, so VisionView700 (769) &amp; 768 = 768.
	/// </summary>
	[Guid("D3969C65-B35A-4F95-B608-C15563CF81FF")]
	[Flags]
	public enum SolmetorHostSubtype
	{
		Unknown	= 0,

		// sensor devices
		InSightGeneric					= 1 << 8,
		InSight5000Series				= InSightGeneric | 1,
		InSight3400						= InSightGeneric | 2,
		InSight1700SeriesWaferReader	= InSightGeneric | 3,
		InSightMicroSeries				= InSightGeneric | 4,
		InSightEZSeries					= InSightGeneric | 5,
		InSightAdvantageEngineSeries	= InSightGeneric | 6,
		InSightMicro1000LR				= InSightGeneric | 7,
		InSight500Series				= InSightGeneric | 8,
		/// <summary>
		/// InSightHummingBird and InSight500Series are both 256 | 8 = 264, so they compare equal.
		/// </summary>
		InSightHummingBird				= InSightGeneric | 8,

		InSight7000Series				= InSightGeneric | 9,
		InSightReserved1				= InSightGeneric | 10,
		InSightReserved2				= InSightGeneric | 11,
		InSightDRAVEVIOSeries				= InSightGeneric | 12,
		InSight7000EZSeries				= InSightGeneric | 13,
		InSightMotoSightSeries			= InSightGeneric | 15,
		InSight8405						= InSightGeneric | 18,
		InSight2000						= InSightGeneric | 19,
		InSight7000G2Series				= InSightGeneric | 20,
		InSight2KLinescanSeries			= InSightGeneric | 21,
		InSightVS20Series				= InSightGeneric | 22,

		InSightEmulatorGeneric			= 1 << 9,
		InSightEmulatorPcHost			= InSightEmulatorGeneric | (1 << 0),

		/// <summary>
		/// Shift binds tighter than |, so this is 256 | 512 = 768. Because it contains the
		/// InSightGeneric bit, HasFlag(InSightGeneric) is also true for every VisionView value, so
		/// test the family with a mask instead.
		/// </summary>
		VisionViewGeneric				= 1 << 8 | 1 << 9,
		VisionView700					= VisionViewGeneric | 1,
		VisionViewVGA					= VisionViewGeneric | 2,
		VisionViewPC					= VisionViewGeneric | 3,
		VisionView700A					= VisionViewGeneric | 4,

		VisionViewCE					= VisionViewGeneric | 16
	}

	[Guid("2A0C7D74-6519-4DAB-B6DE-67143D36D986")]
	public enum SolmetorEipWatchdogTimeoutActions
	{
		TransitionToTimedOut = 0,
		AutoDelete = 1
	}

	/// <summary>
	/// Implicit values from Server at 0 to Browser at 5.
	/// </summary>
	[Guid("1B0AA780-CC95-4C9E-8FF7-6D135D16D6C6")]
	public enum SolmetorHostType
	{
		Server,
		Unknown,
		HostTableEntry,
		InSightEmulator,
		InSightSensor,
		Browser,
		/// <summary>
		/// PC carries InSightEmulator's value 3, so code that still uses PC compares equal to
		/// InSightEmulator.
		/// </summary>
		[Obsolete("InSightEmulator should be used instead")]
		PC = InSightEmulator,
	}
}

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Three list modes numbered 0 to 2, with Default as the zero value.
	/// </summary>
	[Guid("8632ED28-7A1C-4947-AFAD-2F03D1D21B43")]
	public enum OutputNameListMode
	{
		Default,
		OpcNames,
		NonOpcNames
	}

	/// <summary>
	/// Implicit values from Reset at 0 to Undo at 5.
	/// </summary>
	[Guid("C33D3378-F6DE-489C-92C7-9B64CA10B74D")]
	public enum UndoEventType
	{
		Reset,
		PushStack,
		PopStack,
		Add,
		Redo,
		Undo
	}
}
