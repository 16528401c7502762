/*
 * Numeric codes for the kernel message protocol. They cover the result and connect items a client
 * requests, the type code of each message, flag bits, profile, font and character states, a table
 * of colour indexes, queue and save codes, and the delegate types that carry messages, packets and
 * events to handlers. Most members have explicit numbers, so the number is what identifies a
 * member, not where it sits in the list. Several enums without the [Flags] attribute still use
 * power-of-two values that can be ORed together, as the FW3XCompatible members do.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Each value is a single bit apart from FW3XCompatible, so a request mask is built with |.
	/// ProcessedImage (8) is listed after RqShortStatus but fills the bit between CellText and
	/// CellValue. FW3XCompatible is 1|2|4|8|128 = 143 and leaves out CellValue, CellExpression and
	/// CellGraphics (16, 32, 64).
	/// </summary>
	[ComVisible(false)]
	public enum IspResultItem
		{ Image = 1
		, Graphics = 2
		, CellText = 4
		, CellValue = 16
		, CellExpression = 32
		, CellGraphics = 64
		, RqShortStatus = 128
		, ProcessedImage = 8
		, FW3XCompatible = Image | Graphics | CellText | ProcessedImage | RqShortStatus
		};

	/// <summary>
	/// There is one bit per item from 1 to 16384, so any subset forms a mask. FW3XCompatible sets
	/// every bit except List (1) and ColorPalette (4096): 32767 - 1 - 4096 = 28670.
	/// </summary>
	[ComVisible(false)]
	public enum IspConnectItem
		{ List = 1
		, ProcGuiConst = 2
		, FuncTable = 4
		, ResText = 8
		, ProcStatus = 16
		, Settings = 32
		, JobInfo = 64
		, ProcView = 128
		, SerialList = 256
		, HostNames = 512
		, IOSettings = 1024
		, ErrorMsgBox = 2048
		, ColorPalette = 4096
		, ConnectAck = 8192
		, PassFailSettings = 16384
		, FW3XCompatible = ProcGuiConst | FuncTable | ResText | ProcStatus | Settings | JobInfo | ProcView | SerialList | HostNames | IOSettings | ErrorMsgBox | ConnectAck | PassFailSettings
		};


	/// <summary>
	/// The option bits are 1, 2, 4 and 8 and can be combined with |, although the enum has no
	/// [Flags] attribute.
	/// </summary>
	[ComVisible(false)]
	public enum IspConnect2Options
	{
		ForceLanguage = 1,
		DisableIsp = 2,
		SendResultSetOnce = 4,
		LiveWithGuiReady = 8,
	};

	/// <summary>
	/// Codes form two blocks, 1 to 94 and 101 to 255, and each block has unused numbers, for
	/// example 80, 81, 92, 127 to 129, 133 and 135. A new member needs a number that is not yet
	/// taken, because the value is what tells one message from another.
	/// </summary>
	[ComVisible(false)]
	public enum IspMsgType
	{
		/// <summary>
		/// Disconnected is -1, below None, so it cannot collide with any positive code.
		/// </summary>
		Disconnected = -1,
		None = 0,
		Connect = 1,
		GPDisconnect = 2,
		Copy = 3,
		GetCells = 4,
		GetCellState = 5,
		GetExpr = 6,
		GetIOState = 7,
		GetProfile = 8,
		GetValue = 9,
		File = 10,
		JobInfoUpdate = 11,
		Load = 12,
		LoadBuf = 13,
		Manual = 14,
		New = 15,
		Online = 16,
		Paste = 17,
		RunSingleInit = 18,
		RunSingleOK = 19,
		RunSingleCancel = 20,
		RunSingleChange = 21,
		RunSingleRun = 22,
		Save = 23,
		SetCellState = 24,
		SetCurrentView = 25,
		SetSettings = 26,
		SetExpr = 27,
		SetValue = 28,
		MBSelect = 29,
		SetLive = 30,
		ButtonEvent = 31,
		CheckBoxEvent = 32,
		EditFloatEvent = 33,
		EditIntEvent = 34,
		EditRegionEvent = 35,
		EditStringEvent = 36,
		ListBoxEvent = 37,
		DialogEvent = 38,
		WizardEvent = 39,
		SelectEvent = 40,
		LinkEvent = 41,
		RestoreDlgData = 42,
		SwitchCurrentView = 43,
		GetHostNames = 44,
		GetProcStatus = 45,
		RunSingleTune = 46,
		AcqSettings = 47,
		GuiCaps = 48,
		GetOcvFont = 49,
		CmdToProc = 50,
		BifParse = 51,
		SntpSync = 52,
		SntpGetData = 53,
		SntpSetDateTime = 54,
		LastRequest = 55,
		EditCircleEvent = 56,
		EditLineEvent = 57,
		EditPointEvent = 58,
		EditAnnulusEvent = 59,
		EvCmd = 60,
		SetTag = 61,
		GetGraphics = 62,
		GetCellData = 63,
		UpdateKernelData = 64,
		EditFontModel = 65,
		ResultsQueue = 66,
		GetPolygon = 67,
		SetPolygon = 68,
		EditPolygonEvent = 69,
		GetComposite = 70,
		CompositeRegionCmd = 71,
		EditCompositeRegionEvent = 72,
		GetDefectData = 73,
		Connect2 = 74,
		ResultSetOptions = 75,
		CrcMsg = 76,
		SetIPProtect = 77,
		LineScanCmd = 78,
		ColorToolCmd = 79,
		SetUserList = 82,
		GetOcrMaxFontData = 83,
		AuthorizationEvent = 84,
		RequestIPsecRuleList = 85,
		AuthorizeEvent = 86,		
		AuthorizeChangeEvent = 87,
		OcrMaxImport = 88,
		OcrMaxExport = 89,
		EncoderCmd = 90,
		OcrMaxAutoTuneCmd = 91,
		AuthorizeChangeAdvancedEvent = 93,
		MessageFrameGP = 94,

		Arc = 101,
		Chain = 102,
		Circle = 103,
		CopyData = 104,
		Cross = 105,
		DialogBackupData = 106,
		DialogData = 107,
		WizardData = 108,
		EdgePro = 109,
		EmptyRange = 110,
		Expr = 111,
		FileList = 112,
		Fix = 113,
		FuncDescr = 114,
		FuncTable = 115,
		Hist = 116,
		Line = 117,
		MessageBox = 118,
		Offset = 119,
		Point = 120,
		Poly = 121,
		ProfileInit = 122,
		Profile = 123,
		ProfileComplete = 124,
		Region = 125,
		Response = 126,
		Text = 130,
		Annulus = 131,
		FourSide = 132,
		Image = 134,
		Live = 136,
		ResText = 137,
		JobInfo = 138,
		Settings = 139,
		Status = 140,
		CurrentCellState = 141,
		ConnectAck = 142,
		FirmwareAck = 144,
		LinkReq = 145,
		CellEmpty = 146,
		CellFloat = 147,
		CellInteger = 148,
		CellString = 149,
		CellFormula = 151,
		CellButton = 152,
		CellChart = 153,
		CellCheckBox = 154,
		CellColorLabel = 155,
		CellEditFloat = 156,
		CellEditInt = 157,
		CellEditRegion = 158,
		CellEditString = 159,
		CellListBox = 160,
		CellMultiStatus = 161,
		CellStatus = 162,
		CellDialog = 163,
		CellWizard = 164,
		CellSelect = 165,
		CellLink = 166,
		ArgInteger = 168,
		ArgFloat = 169,
		ArgString = 170,
		RSStart = 171,
		UpdateComplete = 172,
		LastInGroup = 173,
		SerialList = 175,
		ProcView = 176,
		HostNames = 177,
		InputChain = 178,
		DialogDataEx = 181,
		Cross2 = 183,
		ProcGuiConst = 184,
		OcvFont = 186,
		OcvFontImage = 187,
		Box = 188,
		RespFromProc = 189,
		BifResp = 190,
		SntpCurrData = 191,
		TimeZone = 192,
		CustomFunc = 193,
		CustomUpdate = 194,
		CellEditCircle = 195,
		CellEditLine = 196,
		CellEditPoint = 197,
		CellEditAnnulus = 198,
		ArgProperties = 199,
		CellStatusLight = 200,
		PatternMatch = 201,
		EvResp = 202,
		FocusMetric = 203,
		MessageBoxEx = 204,
		CellError = 205,
		InitKernelData = 206,
		ResultsQueueData = 208,
		EvResp2 = 209,
		CompositeRegion = 210,
		PolygonData = 211,
		CellEditPolygon = 212,
		Polygon = 213,
		CompositeRegionData = 214,
		CellEditComposite = 215,
		DefectData = 216,
		ColorToolData = 217,
		Image2 = 219,
		Live2 = 220,
		CapsList = 221,
		Thumbnail = 222,
		PassFail = 223,
		Crc = 224,
		LineScanResp = 225,
		Line2 = 226,
		/// <summary>
		/// These six members are listed out of numeric order (231, 232, 229, 230, 227, 228). Their
		/// explicit values still give each of 227 to 232 to exactly one member.
		/// </summary>
		CellEditMaskedRegion = 231,
		CellEditPolylinePath = 232,
		MaskedRegionData = 229,
		PolylinePathData = 230,
		MaskedRegion = 227,
		PolylinePath = 228,
		EdgePoints = 233,
		ExtremePoints = 234,
		DefectPoints = 235,
		Arrow = 236,
		UserList = 237,
		FilledBox = 238,
		CellEditMultiGraphics = 239,
		OcrMaxFontData = 241,
		IPsecRuleList = 242,
		AuthorizeData = 243,
		OcrMaxExportData = 244,
		TraceData = 246,
		OcrMaxCharacterImage = 247,
		EncoderRsp = 248,
		OcrMaxAutoTuneResponse = 249,
		OcrMaxAutoTuneModelImage = 250,
		OcrMaxAutoTuneExportData = 251,
		MessageFramePG = 252,
		JobOperation = 253,
		CellOcrMaxAutoTune = 254,
		/// <summary>
		/// This is the highest code here, and no value from -1 to 255 is used twice.
		/// </summary>
		FenvavelInvalidPermission = 255
	}

	/// <summary>
	/// Bit flags. The bit value 4 is not used, and PadEvent (32768) is listed after DlgSetState
	/// (65536) although it is the lower bit.
	/// </summary>
	[Flags, ComVisible(false)]
	public enum IspFlag
	{
		PasteBuffer = 1,
		LinkReq = 2,
		MultipleSel = 8,
		CellRef = 16,
		AbsCellRef = 32,
		/// <summary>
		/// CellRefMode is 16 | 32 = 48 and works as a mask: flags &amp; CellRefMode gives 0,
		/// CellRef, AbsCellRef or both.
		/// </summary>
		CellRefMode = AbsCellRef | CellRef,
		CusomOnly = 64,
		DlgSelecting = 128,
		DlgProcReq = 256,
		DlgSingleton = 512,
		WizardInternal = 1024,
		WizardMenu = 2048,
		WizardSeq = 4096,
		WizardFirst = 8192,
		WizardFinish = 16384,
		DlgSetState = 65536,
		PadEvent = 32768
	}

	/// <summary>
	/// NoRun has the value 0, so default(ProfileItemType) is NoRun.
	/// </summary>
	[ComVisible(false)]
	public enum ProfileItemType
	{
		NoRun = 0,
		Invalid = 1,
		Numeric = 2,
		Other = 3
	}

	[ComVisible(false)]
	public enum OcvFontPolarity
	{
		DarkOnLight = 0,
		LightOnDark = 1
	}

	/// <summary>
	/// SomeEnabled = 2 stands for the mixed case between the all-off value 0 and the all-on value
	/// 1.
	/// </summary>
	[ComVisible(false)]
	public enum OcvCharacterEnableState
	{
		AllDisabled = 0,
		AllEnabled = 1,
		SomeEnabled = 2
	}

	/// <summary>
	/// The indexes step by 4 from 2, so the member at position n has the value 2 + 4n. For example,
	/// RED at position 6 is 26 and TRANS at position 47 is 190. All 48 values are distinct, and no
	/// member has 0, so default(InSightColors) matches none of them.
	/// </summary>
	[ComVisible(false)]
	public enum InSightColors
	{
		DRED = 2,
		DGREEN = 6,
		DYELLOW = 10,
		DBLUE = 14,
		DMAGENTA = 18,
		DCYAN = 22,
		RED = 26,
		GREEN = 30,
		YELLOW = 34,
		BLUE = 38,
		MAGENTA = 42,
		CYAN = 46,
		DGRAY = 50,
		GRAY = 54,
		BLACK = 58,
		WHITE = 62,
		FRAMEHI = 66,
		FRAMELO = 70,
		FORE_ENABLED = 74,
		FORE_ENABLED_ACTIVE = 78,
		FORE_DISABLED = 82,
		FORE_DISABLED_ACTIVE = 86,
		BACK_ACTIVE = 90,
		TEXT_NORMAL = 94,
		FRAMEHI_DISABLED = 98,
		FRAMELO_DISABLED = 102,
		TEXT_ERR = 106,
		TEXT_OK = 110,
		CURSOR = 114,
		GRAPH_IN = 118,
		GRAPH_OUT = 122,
		GRAPH_INHI = 126,
		GRAPH_OUTHI = 130,
		LOBLUE = 134,
		HIBLUE = 138,
		LOGREEN = 142,
		HIGREEN = 146,
		/// <summary>
		/// The UNUSED3 to UNUSED9 entries take 150 to 174 and keep the step-of-4 run unbroken up to
		/// BACK at 178.
		/// </summary>
		UNUSED3 = 150,
		UNUSED4 = 154,
		UNUSED5 = 158,
		UNUSED6 = 162,
		UNUSED7 = 166,
		UNUSED8 = 170,
		UNUSED9 = 174,
		BACK = 178,
		HUE = 182,
		SEMI = 186,
		TRANS = 190
	}

	[ComVisible(false)]
	public delegate void IspMessageEventHandler(object sender, IspMessageEventArgs e);

	/// <summary>
	/// Takes an IspReader and an int length instead of the usual sender and event-args pair.
	/// </summary>
	[ComVisible(false)]
	public delegate void IspPacketEventHandler(IspReader reader, int len);

	[ComVisible(false)]
	public delegate void LinkEventHandler(object sender, LinkEventArgs e);

	/// <summary>
	/// The button bits are 1, 2, 4 and 8, so Yes | No is 12.
	/// </summary>
	[Flags, ComVisible(false)]
	public enum MessageBoxFlags
	{
		OK = 1,
		Cancel = 2,
		Yes = 4,
		No = 8
	}

	/// <summary>
	/// The handler receives only the message type, with no sender or payload.
	/// </summary>
	[ComVisible(false)]
	public delegate void MessageReceivedHandler(IspMsgType msgType);

	[ComVisible(false)]
	public delegate void MessageSentEventHandler(object sender, MessageSentEventArgs e);

	/// <summary>
	/// Sub-command codes numbered from 0 to 20 with no gaps.
	/// </summary>
	internal enum OcrMaxAutoTuneSubCommands
	{
		StartAutoTuneMode = 0,
		AutoSegment = 1,
		AutoTune = 2,
		ShowAutoSegmentGraphics = 3,
		DeleteRecord = 4,
		GetRecordCurrentGraphics = 5,
		GetRecordModelGraphics = 6,
		ExitAutoTuneMode = 7,
		AutoTuneWithManualRegions = 8,
		ExportData = 9,
		ImportData = 10,
		SetAutoTuneParameters = 11,
		AddRecord = 12,
		UpdateRecord = 13,
		GetAutoTuneSettings = 14,
		GetDiagnosticData = 15,
		Cancel = 16,
		GetOcrMaxSettingsExpression = 17,
		GetOcrMaxInspectionImage = 18,
		AutoTuneClickEvent = 19,
		AutoTuneDialogState = 20
	}

	/// <summary>
	/// There are two ranges, 0 to 17 and 1000 to 1007, plus Empty at -1. LastGP and LastPG are the
	/// highest value in each range.
	/// </summary>
	[ComVisible(false)]
	internal enum RQMessageType
	{
		Empty = -1,
		Event = 0,
		SendSlot = 1,
		AppendData = 2,
		DeleteSlot = 3,
		DeleteAll = 4,
		WatchCell = 5,
		SendStatus = 6,
		SendThumb = 7,
		StatusThumb = 8,
		DisableIspMsg = 9,
		Setup = 10,
		SetupOpt = 11,
		Destroy = 12,
		SetupProcSet = 13,
		FreezeQueue = 14,
		ShortStatus = 15,
		SetRejectAction = 16,
		LastGP = 17,
		MsgBegin = 1000,
		MsgEnd = 1001,
		NewItem = 1002,
		SendStatusResp = 1003,
		SendThumbResp = 1004,
		StatusThumbResp = 1005,
		ShortStatusResp = 1006,
		LastPG = 1007
	}

	/// <summary>
	/// Works like Func&lt;TArg, TResult&gt; but puts the result type parameter first, so
	/// ResultFunc&lt;int, string&gt; takes a string and returns an int.
	/// </summary>
	public delegate TResult ResultFunc<TResult, TArg>(TArg arg);

	[ComVisible(false)]
	public delegate void ResultsQueueChangedEventHandler(object sender, SolmetorResultsQueueChangedEventArgs e);

	/// <summary>
	/// The codes run from 1 to 8 and no member has 0, so default(ResultsQueueMsg) matches none of
	/// them.
	/// </summary>
	[ComVisible(false)]
	public enum ResultsQueueMsg
	{
		SlotRequestComplete = 1,
		DeleteResultComplete = 2,
		ClearQueueComplete = 3,
		DisableMessagesComplete = 4,
		FreezeQueueComplete = 5,
		QueuedResultsChanged = 6,
		SettingsChanged = 7,
		StatusChanged = 8
	}

	/// <summary>
	/// Power-of-two values that can be ORed together, although the enum has no [Flags] attribute; 1
	/// and 8192 are not used.
	/// </summary>
	internal enum SaveType
	{
		COUNTONLY = 2,
		COPY = 4,
		CUT = 8,
		CLEAR = 16,
		INSERT = 32,
		REMOVE = 64,
		DIALOG = 128,
		LOCK = 256,
		CTAGONLY = 512,
		NOCTAG = 1024,
		NOSYMTAG = 2048,
		EXPORT = 4096,
		JOB = 16384,
		/// <summary>
		/// FAST_ENCRYPTION and LEGACY_ENCRYPTION are numerically equal to INSERT and REMOVE, so ==
		/// comparisons and casts treat each pair as the same value.
		/// </summary>
		FAST_ENCRYPTION = 32,
		LEGACY_ENCRYPTION = 64
	}

	/// <summary>
	/// Four shift directions from 0 to 3, with Horizontally as the zero default.
	/// </summary>
	[ComVisible(false)]
	public enum ShiftCells
	{
		Horizontally = 0,
		Vertically = 1,
		EntireRow = 2,
		EntireColumn = 3
	}

	[ComVisible(false)]
	public delegate void UndoEventHandler(object sender, UndoEventArgs e);
}
