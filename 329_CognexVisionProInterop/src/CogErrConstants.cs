/*
 * Lists the HRESULT codes this interop layer can report. The negative values have the severity bit
 * set, marking failures by the HRESULT convention. s_OK and the two s_CogTool codes are zero or
 * positive and so count as success. Under the runtime's usual HRESULT translation, only the
 * negative codes surface as COMException, and they are compared against its HResult after an int
 * cast. Every member has an explicit value, so declaration order never affects the numbers.
 */
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.Interop
{
	public enum CogErrConstants
	{
		/// <summary>
		/// These first codes are the standard COM and automation failure HRESULTs, kept under the
		/// same names used elsewhere.
		/// </summary>
		e_FAIL = -2147467259,
		e_UNEXPECTED = -2147418113,
		e_OUTOFMEMORY = -2147024882,
		e_INVALIDARG = -2147024809,
		e_POINTER = -2147467261,
		e_NOINTERFACE = -2147467262,
		e_MEMBERNOTFOUND = -2147352573,
		e_TYPEMISMATCH = -2147352571,
		e_OVERFLOW = -2147352566,
		e_BADINDEX = -2147352565,
		e_BADPARAMCOUNT = -2147352562,
		e_PARAMNOTOPTIONAL = -2147352561,
		e_UNKNOWNNAME = -2147352570,
		e_BADPATH = -2146959356,
		/// <summary>
		/// The e_Cog_ codes are grouped into blocks by area, and within a block the values usually
		/// rise by one: SecurityViolation -2147172351, then TimeoutExpired -2147172350.
		/// </summary>
		e_Cog_SecurityViolation = -2147172351,
		e_Cog_TimeoutExpired = -2147172350,
		e_Cog_NotImplemented = -2147172349,
		e_Cog_InternalError = -2147172348,
		e_Cog_UnsupportedHardware = -2147172347,
		e_Cog_FileOpen = -2147172096,
		e_Cog_FileRead = -2147172095,
		e_Cog_FileWrite = -2147172094,
		e_Cog_NoFileOpen = -2147172093,
		e_Cog_BadFileFormat = -2147172092,
		e_Cog_BadFileMode = -2147172091,
		e_Cog_ChangeEventError = -2147172016,
		/// <summary>
		/// Collection errors run from InvalidIndex -2147171968 up to NullItem -2147171963.
		/// </summary>
		e_CogCollection_InvalidIndex = -2147171968,
		e_CogCollection_InvalidKey = -2147171967,
		e_CogCollection_KeyNotFound = -2147171966,
		e_CogCollection_DuplicateItem = -2147171965,
		e_CogCollection_DuplicateKey = -2147171964,
		e_CogCollection_NullItem = -2147171963,
		e_CogImage_Allocated = -2147163904,
		e_CogImage_AllocateSize = -2147163903,
		e_CogImage_NoPixels = -2147163902,
		e_CogImage_Clipped = -2147163901,
		e_CogImage_BadCoord = -2147163900,
		e_CogImage_BadType = -2147163899,
		e_CogImage_NoTree = -2147163898,
		e_CogImage_BadSelectedSpaceName = -2147163897,
		/// <summary>
		/// In this block the listed order differs from value order: SingularPoint is -2147163644
		/// and Singular -2147163645.
		/// </summary>
		e_CogTransform_NotLinear = -2147163648,
		e_CogTransform_SingularPoint = -2147163644,
		e_CogTransform_Singular = -2147163645,
		e_CogTransform_CantPopEmptyComposed = -2147163647,
		e_CogTransform_TooFewPointsLinFit = -2147163646,
		e_CogSpaceTree_DuplicateChildName = -2147163520,
		e_CogSpaceTree_InvalidNameSyntax = -2147163519,
		e_CogSpaceTree_NotInTree = -2147163518,
		e_CogSpaceTree_NotUnique = -2147163517,
		e_CogSpaceTree_FixturedSpaceNameCollision = -2147163516,
		e_CogShape_NotRectangle = -2147163392,
		e_CogShape_NotAffineRect = -2147163391,
		e_CogShape_NoCompositeChildren = -2147163390,
		e_CogShape_CoordinatesMustDiffer = -2147163389,
		e_CogShape_DegeneratePolygon = -2147163388,
		e_CogShape_CannotEnclose = -2147163387,
		e_CogShape_DegenerateShape = -2147163386,
		e_CogShape_ComplexPolygon = -2147163385,
		e_CogShape_CantParentShape = -2147163384,
		e_CogShape_CannotConvert = -2147163383,
		e_CogShape_BadContourSegType = -2147163382,
		e_CogShape_BadContourSegConn = -2147163381,
		e_CogShape_AddWontBreakContour = -2147163380,
		e_CogShape_PenKeyInUse = -2147163379,
		e_CogShape_BadContourSegmentSet = -2147163378,
		e_CogShape_BadContourChainClosure = -2147163377,
		e_CogShape_DegenerateContour = -2147163376,
		e_CogShape_AlreadyAShapeModel = -2147163375,
		e_CogShape_DegenerateEllipticalArcSeg = -2147163374,
		e_CogOperator_NoInputImage = -2147163136,
		e_CogOperator_NotTrained = -2147163135,
		e_CogOperator_InvalidRegion = -2147163134,
		e_CogOperator_NoTrainImage = -2147163133,
		e_CogOperator_NoRunParams = -2147163132,
		e_CogOperator_InvalidShape = -2147163131,
		e_CogTool_NoOperator = -2147162880,
		e_CogTool_NoResult = -2147162879,
		e_CogTool_SpaceNameMismatch = -2147162878,
		/// <summary>
		/// The acquisition codes start at BadVideoFormat -2147162624 and, apart from EnelbeVexrun,
		/// are listed in rising order.
		/// </summary>
		e_CogAcq_BadVideoFormat = -2147162624,
		e_CogAcq_Timeout = -2147162622,
		e_CogAcq_InvalidROI = -2147162620,
		e_CogAcq_Overrun = -2147162619,
		e_CogAcq_BadTicket = -2147162618,
		e_CogAcq_OldTicket = -2147162617,
		e_CogAcq_NoFrameGrabber = -2147162616,
		e_CogAcq_WrongTriggerModel = -2147162615,
		e_CogAcq_Missed = -2147162614,
		e_CogAcq_Abnormal = -2147162613,
		e_CogAcq_NotAllowedForSlave = -2147162612,
		e_CogAcq_CannotSlave = -2147162611,
		e_CogAcq_Timing = -2147162610,
		e_CogAcq_HardwareInUse = -2147162609,
		e_CogAcq_NoCameras = -2147162608,
		e_CogAcq_OtherFifoError = -2147162607,
		e_CogAcq_NoOutstandingStarts = -2147162606,
		/// <summary>
		/// EnelbeVexrun is out of declaration order, and its value sits between Timeout and
		/// InvalidROI.
		/// </summary>
		e_CogAcq_EnelbeVexrun = -2147162621,
		e_CogAcq_TooManyStarts = -2147162605,
		e_CogAcq_CannotCreateFifo = -2147162604,
		e_CogAcq_RegisterAccess = -2147162603,
		e_CogRLEBuffer_NotInitialized = -2147162368,
		e_CogRLEBuffer_CombineFailed = -2147162367,
		e_CogRLEBuffer_CombineSubImageSize = -2147162366,
		e_CogRLEBuffer_CombineSubImageOffset = -2147162365,
		e_CogRLEBuffer_CombineSubImageExtent = -2147162364,
		e_CogIOLine_NotEnabled = -2147162112,
		e_CogIOLine_CannotEnable = -2147162111,
		/// <summary>
		/// This value, -2147204096, sits well below the neighbouring e_Cog blocks, so range checks
		/// over the Cog codes would not include it.
		/// </summary>
		e_CogMath_Unsupported_Geometry = -2147204096,
		e_CogIterator_InvalidIterator = -2147161856,
		e_CogIterator_InvalidPosition = -2147161855,
		e_CogIterator_EndOfContainer = -2147161854,
		/// <summary>
		/// The two tool codes are positive, so callers can only see them where a raw HRESULT is
		/// returned. Reject exceeds Warn by 16.
		/// </summary>
		s_OK = 0,
		s_CogTool_Warn = 263168,
		s_CogTool_Reject = 263184
	}
}
