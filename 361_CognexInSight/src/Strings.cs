/*
 * Maps each message to a resource key and returns whatever StringResources.GetString finds for it,
 * so callers never spell keys themselves. Methods without parameters pass only the key. Methods
 * with parameters also pass a new object array that holds their arguments in order. Nested classes
 * group entries whose keys carry the class path as a dotted prefix, and each class has an NL
 * method that returns its argument unchanged, for text that skips lookup. The static properties at
 * the end return fixed literals with no lookup at all, and private constructors keep every class
 * here from being instantiated.
 */
namespace Cognex.InSight
{
    using System;

    /// <summary>
    /// Sealed, with only static members and a private constructor, so it works as a holder of
    /// lookups and no outside code can create or extend it.
    /// </summary>
    internal sealed class Strings
    {
        private Strings()
        {
        }

        /// <summary>
        /// The string literal is the only link to the resource entry. Renaming a method leaves its
        /// lookup unchanged, while editing the literal makes it ask for a different key. Nothing is
        /// cached here, so each call goes to StringResources again.
        /// </summary>
        public static string AccessLevel()
        {
            return StringResources.GetString("AccessLevel");
        }

        public static string Action()
        {
            return StringResources.GetString("Action");
        }

        /// <summary>
        /// arg0 goes into a one-element array. A null arg0 still gives an array of length one that
        /// holds null, and a value-type argument is boxed into the array.
        /// </summary>
        public static string ActionMultipleActionsForShortcutKeyException(object arg0)
        {
            return StringResources.GetString("ActionMultipleActionsForShortcutKeyException", new object[] { arg0 });
        }

        public static string BusyInSightMsg()
        {
            return StringResources.GetString("BusyInSightMsg");
        }

        public static string BusyMessageBoxMsg()
        {
            return StringResources.GetString("BusyMessageBoxMsg");
        }

        public static string CantSetDependentParameter()
        {
            return StringResources.GetString("CantSetDependentParameter");
        }

        public static string CaliperHighContrast()
        {
            return StringResources.GetString("CaliperHighContrast");
        }

        public static string CaliperLargerSizes()
        {
            return StringResources.GetString("CaliperLargerSizes");
        }

        public static string CaliperLowContrast()
        {
            return StringResources.GetString("CaliperLowContrast");
        }

        /// <summary>
        /// Each position key has a twin with a Normalized suffix. The twins are separate entries,
        /// so changing the text of one has no effect on the other.
        /// </summary>
        public static string CaliperPositionEitherSideOfTheRegion()
        {
            return StringResources.GetString("CaliperPositionEitherSideOfTheRegion");
        }

        public static string CaliperPositionEitherSideOfTheRegionNormalized()
        {
            return StringResources.GetString("CaliperPositionEitherSideOfTheRegionNormalized");
        }

        public static string CaliperPositionInRegionCenter()
        {
            return StringResources.GetString("CaliperPositionInRegionCenter");
        }

        public static string CaliperPositionInRegionCenterNormalized()
        {
            return StringResources.GetString("CaliperPositionInRegionCenterNormalized");
        }

        public static string CaliperPositionLeftSide()
        {
            return StringResources.GetString("CaliperPositionLeftSide");
        }

        public static string CaliperPositionLeftSideNormalized()
        {
            return StringResources.GetString("CaliperPositionLeftSideNormalized");
        }

        public static string CaliperPositionRightSide()
        {
            return StringResources.GetString("CaliperPositionRightSide");
        }

        public static string CaliperPositionRightSideNormalized()
        {
            return StringResources.GetString("CaliperPositionRightSideNormalized");
        }

        /// <summary>
        /// The Closest and Furthest size texts take one argument each, while CaliperLargerSizes and
        /// CaliperSmallerSizes take none. Only these two can carry a caller's value into their
        /// text.
        /// </summary>
        public static string CaliperSizesClosestToPixels(object arg0)
        {
            return StringResources.GetString("CaliperSizesClosestToPixels", new object[] { arg0 });
        }

        public static string CaliperSizesFurthestFromPixels(object arg0)
        {
            return StringResources.GetString("CaliperSizesFurthestFromPixels", new object[] { arg0 });
        }

        public static string CaliperSmallerSizes()
        {
            return StringResources.GetString("CaliperSmallerSizes");
        }

        public static string CaliperStraddle()
        {
            return StringResources.GetString("CaliperStraddle");
        }

        public static string Chart()
        {
            return StringResources.GetString("Chart");
        }

        /// <summary>
        /// arg0 is passed as an object, not turned into text here. How a caller's value, such as a
        /// count of 5, appears in the result is decided after this method returns.
        /// </summary>
        public static string CompositeMaximumSubregions(object arg0)
        {
            return StringResources.GetString("CompositeMaximumSubregions", new object[] { arg0 });
        }

        /// <summary>
        /// The CompositeOperation_ and CompositeShapeType_ keys use an underscore inside the name,
        /// unlike the dotted prefixes of the nested classes. To this class the underscore and the
        /// dot are only characters of the key literal.
        /// </summary>
        public static string CompositeOperation_Add()
        {
            return StringResources.GetString("CompositeOperation_Add");
        }

        public static string CompositeOperation_Subtract()
        {
            return StringResources.GetString("CompositeOperation_Subtract");
        }

        public static string CompositeShapeType_Annulus()
        {
            return StringResources.GetString("CompositeShapeType_Annulus");
        }

        public static string CompositeShapeType_Circle()
        {
            return StringResources.GetString("CompositeShapeType_Circle");
        }

        public static string CompositeShapeType_Polygon()
        {
            return StringResources.GetString("CompositeShapeType_Polygon");
        }

        public static string CompositeShapeType_Region()
        {
            return StringResources.GetString("CompositeShapeType_Region");
        }

        /// <summary>
        /// ConnectFailed, DataChannelConnect, FtpConnect, InternalConnect and ServerConnect take no
        /// arguments, so these methods cannot put anything about a connection attempt into their
        /// text.
        /// </summary>
        public static string ConnectFailed()
        {
            return StringResources.GetString("ConnectFailed");
        }

        public static string DataChannelConnect()
        {
            return StringResources.GetString("DataChannelConnect");
        }

        public static string DeviceNotSupported()
        {
            return StringResources.GetString("DeviceNotSupported");
        }

        public static string EdgeModeEdgePair()
        {
            return StringResources.GetString("EdgeModeEdgePair");
        }

        public static string EdgeModeSingleEdge()
        {
            return StringResources.GetString("EdgeModeSingleEdge");
        }

        public static string ExpressionException()
        {
            return StringResources.GetString("ExpressionException");
        }

        /// <summary>
        /// False and True look up texts instead of returning bool.ToString results. Parsing their
        /// result with bool.Parse works only if the resource text happens to match.
        /// </summary>
        public static string False()
        {
            return StringResources.GetString("False");
        }

        public static string FileAlreadyExists()
        {
            return StringResources.GetString("FileAlreadyExists");
        }

        public static string FileNameLengthError()
        {
            return StringResources.GetString("FileNameLengthError");
        }

        public static string FileNotFound()
        {
            return StringResources.GetString("FileNotFound");
        }

        /// <summary>
        /// FileNotFound takes no argument and FileNotFoundException takes one. Use the one-argument
        /// form when a value must appear in the text, because the other has no way to receive it.
        /// </summary>
        public static string FileNotFoundException(object arg0)
        {
            return StringResources.GetString("FileNotFoundException", new object[] { arg0 });
        }

        public static string FileOperationFailedException()
        {
            return StringResources.GetString("FileOperationFailedException");
        }

        public static string FileOperationInProgress()
        {
            return StringResources.GetString("FileOperationInProgress");
        }

        public static string FileReadFailed()
        {
            return StringResources.GetString("FileReadFailed");
        }

        public static string FileStoreFailed()
        {
            return StringResources.GetString("FileStoreFailed");
        }

        public static string FileTransferError()
        {
            return StringResources.GetString("FileTransferError");
        }

        /// <summary>
        /// FirmwareNotSupported and FirmwareVersionNotSupported are two entries without arguments,
        /// so neither method can carry a version number into its text.
        /// </summary>
        public static string FirmwareNotSupported()
        {
            return StringResources.GetString("FirmwareNotSupported");
        }

        public static string FirmwareVersionNotSupported()
        {
            return StringResources.GetString("FirmwareVersionNotSupported");
        }

        public static string FloatingPoint()
        {
            return StringResources.GetString("FloatingPoint");
        }

        public static string FtpConnect()
        {
            return StringResources.GetString("FtpConnect");
        }

        /// <summary>
        /// The key "FunctionHelpKeyword" is a different entry from "Function.HelpKeyword", which
        /// Function.HelpKeyword reads, and the two can hold different texts.
        /// </summary>
        public static string FunctionHelpKeyword(object arg0)
        {
            return StringResources.GetString("FunctionHelpKeyword", new object[] { arg0 });
        }

        public static string FunctionNotSupported(object arg0)
        {
            return StringResources.GetString("FunctionNotSupported", new object[] { arg0 });
        }

        public static string HostVersionArgumentException()
        {
            return StringResources.GetString("HostVersionArgumentException");
        }

        public static string ImageToEmulatorException()
        {
            return StringResources.GetString("ImageToEmulatorException");
        }

        /// <summary>
        /// These IP address texts, and the subnet mask texts further down, are only messages. No
        /// address is checked here; each method returns the text for its key and nothing more.
        /// </summary>
        public static string IPAddressBroadcastHostError()
        {
            return StringResources.GetString("IPAddressBroadcastHostError");
        }

        public static string IPAddressFirstOctetError()
        {
            return StringResources.GetString("IPAddressFirstOctetError");
        }

        public static string IPAddressNotSpecified()
        {
            return StringResources.GetString("IPAddressNotSpecified");
        }

        public static string IPAddressZeroHostError()
        {
            return StringResources.GetString("IPAddressZeroHostError");
        }

        public static string Integer()
        {
            return StringResources.GetString("Integer");
        }

        public static string InSightLocked()
        {
            return StringResources.GetString("InSightLocked");
        }

        /// <summary>
        /// No method here creates or throws an exception. A name ending in Exception only picks a
        /// key, and callers pass the result to an exception constructor themselves, as
        /// SolmetorDiscreteInputLine does with IOParameterNotSupported and ParameterLengthExceeded.
        /// </summary>
        public static string InSightLockedException()
        {
            return StringResources.GetString("InSightLockedException");
        }

        public static string InSightSocket()
        {
            return StringResources.GetString("InSightSocket");
        }

        public static string InsertErrorCaption()
        {
            return StringResources.GetString("InsertErrorCaption");
        }

        public static string InsufficientBlankColumns()
        {
            return StringResources.GetString("InsufficientBlankColumns");
        }

        public static string InsufficientBlankRows()
        {
            return StringResources.GetString("InsufficientBlankRows");
        }

        /// <summary>
        /// These are separate read and write permission texts. Neither method checks a permission;
        /// each only returns its message.
        /// </summary>
        public static string InsufficientReadPermissions()
        {
            return StringResources.GetString("InsufficientReadPermissions");
        }

        public static string InsufficientWritePermissions()
        {
            return StringResources.GetString("InsufficientWritePermissions");
        }

        public static string InternalConnect()
        {
            return StringResources.GetString("InternalConnect");
        }

        public static string InternalError()
        {
            return StringResources.GetString("InternalError");
        }

        public static string InvalidCell()
        {
            return StringResources.GetString("InvalidCell");
        }

        public static string InvalidExpression()
        {
            return StringResources.GetString("InvalidExpression");
        }

        public static string InvalidFilename()
        {
            return StringResources.GetString("InvalidFilename");
        }

        public static string InvalidHostName()
        {
            return StringResources.GetString("InvalidHostName");
        }

        public static string InvalidIOType()
        {
            return StringResources.GetString("InvalidIOType");
        }

        public static string InvalidLogonException()
        {
            return StringResources.GetString("InvalidLogonException");
        }

        public static string InvalidPassword()
        {
            return StringResources.GetString("InvalidPassword");
        }

        public static string InvalidSensorName()
        {
            return StringResources.GetString("InvalidSensorName");
        }

        public static string InvalidUsername()
        {
            return StringResources.GetString("InvalidUsername");
        }

        public static string InvalidValue()
        {
            return StringResources.GetString("InvalidValue");
        }

        public static string InvalidVersion()
        {
            return StringResources.GetString("InvalidVersion");
        }

        public static string InvalidVersionString()
        {
            return StringResources.GetString("InvalidVersionString");
        }

        public static string InvalidWizardDataTitle(object arg0)
        {
            return StringResources.GetString("InvalidWizardDataTitle", new object[] { arg0 });
        }

        public static string IOLineNotSupported()
        {
            return StringResources.GetString("IOLineNotSupported");
        }

        /// <summary>
        /// SolmetorDiscreteInputLine.Signal throws an ArgumentException with this text in two
        /// cases: when the line's type takes no signal, and when BothEdges is set on a type other
        /// than EventTrigger. The message alone does not tell the two cases apart.
        /// </summary>
        public static string IOParameterNotSupported()
        {
            return StringResources.GetString("IOParameterNotSupported");
        }

        public static string IspEncodingConversionOverflow()
        {
            return StringResources.GetString("IspEncodingConversionOverflow");
        }

        public static string IspEncodingLanguageNotSupported()
        {
            return StringResources.GetString("IspEncodingLanguageNotSupported");
        }

        public static string IspEncodingSpecifiedLanguageNotSupported()
        {
            return StringResources.GetString("IspEncodingSpecifiedLanguageNotSupported");
        }

        /// <summary>
        /// The column-width and row-height texts each take one argument and check no range here;
        /// only the text comes from this class.
        /// </summary>
        public static string JobInfoColumnWidthException(object arg0)
        {
            return StringResources.GetString("JobInfoColumnWidthException", new object[] { arg0 });
        }

        public static string JobInfoRowHeightException(object arg0)
        {
            return StringResources.GetString("JobInfoRowHeightException", new object[] { arg0 });
        }

        public static string Label()
        {
            return StringResources.GetString("Label");
        }

        public static string LastFailedImage()
        {
            return StringResources.GetString("LastFailedImage");
        }

        public static string LiveAcquisitionException()
        {
            return StringResources.GetString("LiveAcquisitionException");
        }

        /// <summary>
        /// Load and save each have separate success and failure keys without arguments. The caller
        /// picks one by outcome, because these methods know nothing of the outcome.
        /// </summary>
        public static string LoadCompleteFailure()
        {
            return StringResources.GetString("LoadCompleteFailure");
        }

        public static string LoadCompleteSuccess()
        {
            return StringResources.GetString("LoadCompleteSuccess");
        }

        public static string LocalConnection(object arg0)
        {
            return StringResources.GetString("LocalConnection", new object[] { arg0 });
        }

        public static string MemberOfSolmetorSupportedTools()
        {
            return StringResources.GetString("MemberOfSolmetorSupportedTools");
        }

        public static string NativeModeResponseException()
        {
            return StringResources.GetString("NativeModeResponseException");
        }

        /// <summary>
        /// The response and timeout texts are separate keys without arguments. No timeout value is
        /// kept here, and TimeoutValue below is just another text.
        /// </summary>
        public static string NativeModeTimeoutException()
        {
            return StringResources.GetString("NativeModeTimeoutException");
        }

        public static string NeedConnectCompleted()
        {
            return StringResources.GetString("NeedConnectCompleted");
        }

        public static string NetworkException()
        {
            return StringResources.GetString("NetworkException");
        }

        /// <summary>
        /// Returns its argument unchanged, with no lookup. It marks text that is meant to stay as
        /// written, such as the counter names and categories in SolmetorGraphicsCounters. A null
        /// argument comes back as null.
        /// </summary>
        public static string NL(string s)
        {
            return s;
        }

        public static string NoResponse()
        {
            return StringResources.GetString("NoResponse");
        }

        public static string NotConnectedException()
        {
            return StringResources.GetString("NotConnectedException");
        }

        public static string NotLicensedException()
        {
            return StringResources.GetString("NotLicensedException");
        }

        public static string NotOfflineException()
        {
            return StringResources.GetString("NotOfflineException");
        }

        public static string Operators()
        {
            return StringResources.GetString("Operators");
        }

        /// <summary>
        /// Used by SolmetorDiscreteInputLine.Name when a name is longer than 15 characters.
        /// </summary>
        public static string ParameterLengthExceeded()
        {
            return StringResources.GetString("ParameterLengthExceeded");
        }

        /// <summary>
        /// Both polygon texts take one argument. A caller's limit, such as 3 or 64, reaches the
        /// lookup as a boxed int in the array, and this class keeps no limit of its own.
        /// </summary>
        public static string PolygonMaximumPoints(object arg0)
        {
            return StringResources.GetString("PolygonMaximumPoints", new object[] { arg0 });
        }

        public static string PolygonMinimumPoints(object arg0)
        {
            return StringResources.GetString("PolygonMinimumPoints", new object[] { arg0 });
        }

        public static string ProtectedCell()
        {
            return StringResources.GetString("ProtectedCell");
        }

        public static string RequiresJobFile()
        {
            return StringResources.GetString("RequiresJobFile");
        }

        public static string SaveCompleteFailure()
        {
            return StringResources.GetString("SaveCompleteFailure");
        }

        public static string SaveCompleteSuccess()
        {
            return StringResources.GetString("SaveCompleteSuccess");
        }

        public static string SaveJobTimoutOccurredError()
        {
            return StringResources.GetString("SaveJobTimoutOccurredError");
        }

        /// <summary>
        /// Two arguments go into a two-element array, arg0 at index 0 and arg1 at index 1. Swapping
        /// them at a call site swaps their slots, and a null in either position stays a null
        /// element.
        /// </summary>
        public static string SensorAlreadyConnectedException(object arg0, object arg1)
        {
            return StringResources.GetString("SensorAlreadyConnectedException", new object[] { arg0, arg1 });
        }

        public static string SensorRequiresEasyBuilder()
        {
            return StringResources.GetString("SensorRequiresEasyBuilder");
        }

        public static string ServerConnect()
        {
            return StringResources.GetString("ServerConnect");
        }

        public static string ServerNotConnected()
        {
            return StringResources.GetString("ServerNotConnected");
        }

        /// <summary>
        /// SetPropertyError and SetValueFailed are distinct keys, so the call site chooses between
        /// them; both only return text.
        /// </summary>
        public static string SetPropertyError()
        {
            return StringResources.GetString("SetPropertyError");
        }

        public static string SetValueFailed()
        {
            return StringResources.GetString("SetValueFailed");
        }

        public static string Status()
        {
            return StringResources.GetString("Status");
        }

        /// <summary>
        /// Inside Strings and its nested classes, the simple name String now binds to this method,
        /// so the System type must be written as the keyword string or fully qualified. The code
        /// here uses the keyword throughout.
        /// </summary>
        public static string String()
        {
            return StringResources.GetString("String");
        }

        public static string SubnetMaskInvalidForIpClassError()
        {
            return StringResources.GetString("SubnetMaskInvalidForIpClassError");
        }

        public static string SubnetMaskNotContiguousError()
        {
            return StringResources.GetString("SubnetMaskNotContiguousError");
        }

        /// <summary>
        /// SingleArgFail and SingleArgPass have the same shape, one argument in a one-element
        /// array. A caller choosing between them by a result switches only the method, not the
        /// argument.
        /// </summary>
        public static string SingleArgFail(object arg0)
        {
            return StringResources.GetString("SingleArgFail", new object[] { arg0 });
        }

        public static string SingleArgPass(object arg0)
        {
            return StringResources.GetString("SingleArgPass", new object[] { arg0 });
        }

        /// <summary>
        /// The tag-handler texts take no arguments. The null-tag text is only a message, and no
        /// null check happens here.
        /// </summary>
        public static string TagHandlerNullTagNotAllowedException()
        {
            return StringResources.GetString("TagHandlerNullTagNotAllowedException");
        }

        public static string TagHandlerTagsNotSupportedException()
        {
            return StringResources.GetString("TagHandlerTagsNotSupportedException");
        }

        public static string TimeoutValue()
        {
            return StringResources.GetString("TimeoutValue");
        }

        public static string ToolStatus(object arg0)
        {
            return StringResources.GetString("ToolStatus", new object[] { arg0 });
        }

        public static string True()
        {
            return StringResources.GetString("True");
        }

        public static string UnableToCompleteAction()
        {
            return StringResources.GetString("UnableToCompleteAction");
        }

        public static string UndoActionCellNameChanges()
        {
            return StringResources.GetString("UndoActionCellNameChanges");
        }

        public static string UndoActionClearCellNames(object arg0)
        {
            return StringResources.GetString("UndoActionClearCellNames", new object[] { arg0 });
        }

        /// <summary>
        /// Singular and plural undo entries are distinct keys. For delete, insert and auto-fit of
        /// rows and columns, the plural form takes two arguments where the singular takes one; the
        /// cell delete and insert forms take one each.
        /// </summary>
        public static string UndoActionAutoFitColumn(object arg0)
        {
            return StringResources.GetString("UndoActionAutoFitColumn", new object[] { arg0 });
        }

        public static string UndoActionAutoFitColumns(object arg0, object arg1)
        {
            return StringResources.GetString("UndoActionAutoFitColumns", new object[] { arg0, arg1 });
        }

        public static string UndoActionAutoFitRow(object arg0)
        {
            return StringResources.GetString("UndoActionAutoFitRow", new object[] { arg0 });
        }

        public static string UndoActionAutoFitRows(object arg0, object arg1)
        {
            return StringResources.GetString("UndoActionAutoFitRows", new object[] { arg0, arg1 });
        }

        public static string UndoActionCellState(object arg0)
        {
            return StringResources.GetString("UndoActionCellState", new object[] { arg0 });
        }

        public static string UndoActionClear(object arg0)
        {
            return StringResources.GetString("UndoActionClear", new object[] { arg0 });
        }

        public static string UndoActionClearAll(object arg0)
        {
            return StringResources.GetString("UndoActionClearAll", new object[] { arg0 });
        }

        public static string UndoActionClearOPCTags(object arg0)
        {
            return StringResources.GetString("UndoActionClearOPCTags", new object[] { arg0 });
        }

        /// <summary>
        /// UndoActionColumnWidth and UndoActionRowHeight take no arguments, so no caller value can
        /// reach their text through these methods, unlike the insert and delete entries.
        /// </summary>
        public static string UndoActionColumnWidth()
        {
            return StringResources.GetString("UndoActionColumnWidth");
        }

        public static string UndoActionDeleteCell(object arg0)
        {
            return StringResources.GetString("UndoActionDeleteCell", new object[] { arg0 });
        }

        public static string UndoActionDeleteCells(object arg0)
        {
            return StringResources.GetString("UndoActionDeleteCells", new object[] { arg0 });
        }

        public static string UndoActionDeleteColumn(object arg0)
        {
            return StringResources.GetString("UndoActionDeleteColumn", new object[] { arg0 });
        }

        public static string UndoActionDeleteColumns(object arg0, object arg1)
        {
            return StringResources.GetString("UndoActionDeleteColumns", new object[] { arg0, arg1 });
        }

        public static string UndoActionDeleteRow(object arg0)
        {
            return StringResources.GetString("UndoActionDeleteRow", new object[] { arg0 });
        }

        public static string UndoActionDeleteRows(object arg0, object arg1)
        {
            return StringResources.GetString("UndoActionDeleteRows", new object[] { arg0, arg1 });
        }

        public static string UndoActionExpression(object arg0)
        {
            return StringResources.GetString("UndoActionExpression", new object[] { arg0 });
        }

        public static string UndoActionGraphicChange(object arg0)
        {
            return StringResources.GetString("UndoActionGraphicChange", new object[] { arg0 });
        }

        /// <summary>
        /// Every hide and unhide entry, singular or plural, takes no arguments, so the plural forms
        /// differ from the singular only by key, not by any count passed in.
        /// </summary>
        public static string UndoActionHideColumn()
        {
            return StringResources.GetString("UndoActionHideColumn");
        }

        public static string UndoActionHideColumns()
        {
            return StringResources.GetString("UndoActionHideColumns");
        }

        public static string UndoActionHideRow()
        {
            return StringResources.GetString("UndoActionHideRow");
        }

        public static string UndoActionHideRows()
        {
            return StringResources.GetString("UndoActionHideRows");
        }

        public static string UndoActionInsertCell(object arg0)
        {
            return StringResources.GetString("UndoActionInsertCell", new object[] { arg0 });
        }

        public static string UndoActionInsertCells(object arg0)
        {
            return StringResources.GetString("UndoActionInsertCells", new object[] { arg0 });
        }

        public static string UndoActionInsertColumn(object arg0)
        {
            return StringResources.GetString("UndoActionInsertColumn", new object[] { arg0 });
        }

        public static string UndoActionInsertColumns(object arg0, object arg1)
        {
            return StringResources.GetString("UndoActionInsertColumns", new object[] { arg0, arg1 });
        }

        public static string UndoActionInsertRow(object arg0)
        {
            return StringResources.GetString("UndoActionInsertRow", new object[] { arg0 });
        }

        public static string UndoActionInsertRows(object arg0, object arg1)
        {
            return StringResources.GetString("UndoActionInsertRows", new object[] { arg0, arg1 });
        }

        public static string UndoActionOPCTag(object arg0)
        {
            return StringResources.GetString("UndoActionOPCTag", new object[] { arg0 });
        }

        public static string UndoActionOPCTagChanges()
        {
            return StringResources.GetString("UndoActionOPCTagChanges");
        }

        /// <summary>
        /// Like the other methods that take arguments, this builds a new array on every call.
        /// Repeated calls allocate, but the class keeps no state between them.
        /// </summary>
        public static string UndoActionPaste(object arg0)
        {
            return StringResources.GetString("UndoActionPaste", new object[] { arg0 });
        }

        public static string UndoActionPropertySheet(object arg0)
        {
            return StringResources.GetString("UndoActionPropertySheet", new object[] { arg0 });
        }

        public static string UndoActionRowHeight()
        {
            return StringResources.GetString("UndoActionRowHeight");
        }

        public static string UndoActionUnhideColumn()
        {
            return StringResources.GetString("UndoActionUnhideColumn");
        }

        public static string UndoActionUnhideColumns()
        {
            return StringResources.GetString("UndoActionUnhideColumns");
        }

        public static string UndoActionUnhideRow()
        {
            return StringResources.GetString("UndoActionUnhideRow");
        }

        public static string UndoActionUnhideRows()
        {
            return StringResources.GetString("UndoActionUnhideRows");
        }

        /// <summary>
        /// UndoClearEasybuilderTag and UndoInsertEasybuilderTag fall outside the UndoAction prefix,
        /// so searching by that prefix misses them; their literals still match their method names.
        /// </summary>
        public static string UndoClearEasybuilderTag(object arg0)
        {
            return StringResources.GetString("UndoClearEasybuilderTag", new object[] { arg0 });
        }

        public static string UndoHandlerClearComments(object arg0)
        {
            return StringResources.GetString("UndoHandlerClearComments", new object[] { arg0 });
        }

        public static string UndoHandlerClearFormats(object arg0)
        {
            return StringResources.GetString("UndoHandlerClearFormats", new object[] { arg0 });
        }

        public static string UndoHandlerFormatCells(object arg0)
        {
            return StringResources.GetString("UndoHandlerFormatCells", new object[] { arg0 });
        }

        public static string UndoHandlerInsertComments(object arg0)
        {
            return StringResources.GetString("UndoHandlerInsertComments", new object[] { arg0 });
        }

        /// <summary>
        /// The undo and redo texts take one argument each, so one value, such as the result of
        /// UndoActionPaste, can build both.
        /// </summary>
        public static string UndoHandlerRedoText(object arg0)
        {
            return StringResources.GetString("UndoHandlerRedoText", new object[] { arg0 });
        }

        public static string UndoHandlerTagsNotSupported()
        {
            return StringResources.GetString("UndoHandlerTagsNotSupported");
        }

        public static string UndoHandlerUndoText(object arg0)
        {
            return StringResources.GetString("UndoHandlerUndoText", new object[] { arg0 });
        }

        public static string UndoInsertEasybuilderTag(object arg0)
        {
            return StringResources.GetString("UndoInsertEasybuilderTag", new object[] { arg0 });
        }

        public static string UnlicensedCell()
        {
            return StringResources.GetString("UnlicensedCell");
        }

        public static string UserNeedsFullAccess()
        {
            return StringResources.GetString("UserNeedsFullAccess");
        }

        /// <summary>
        /// Each View...Exception key has a matching ...ExceptionMessage key. They are looked up
        /// separately, and neither method combines them.
        /// </summary>
        public static string ViewActiveRangeException()
        {
            return StringResources.GetString("ViewActiveRangeException");
        }

        public static string ViewActiveRangeExceptionMessage()
        {
            return StringResources.GetString("ViewActiveRangeExceptionMessage");
        }

        public static string ViewCurrentLocationException()
        {
            return StringResources.GetString("ViewCurrentLocationException");
        }

        public static string ViewCurrentLocationExceptionMessage()
        {
            return StringResources.GetString("ViewCurrentLocationExceptionMessage");
        }

        public static string ViewNotCurrent()
        {
            return StringResources.GetString("ViewNotCurrent");
        }

        public static string XmlResponseError()
        {
            return StringResources.GetString("XmlResponseError");
        }

        /// <summary>
        /// A member's place in the class has no effect on lookup; only the key literal decides
        /// which entry is read.
        /// </summary>
        public static string CurrentImage()
        {
            return StringResources.GetString("CurrentImage");
        }

        /// <summary>
        /// Callers reach these as Strings.CogNamerAttribute.Name() and so on. Name() asks for
        /// "CogNamerAttribute.Name", not "Name", so it never collides with a top-level key of the
        /// same final part.
        /// </summary>
        internal sealed class CogNamerAttribute
        {
            private CogNamerAttribute()
            {
            }

            /// <summary>
            /// Each key is the fixed prefix plus the method's own name, as in
            /// "CogNamerAttribute.Comments". A new entry must repeat the prefix in its literal,
            /// because nothing adds it automatically.
            /// </summary>
            public static string Comments()
            {
                return StringResources.GetString("CogNamerAttribute.Comments");
            }

            public static string Description()
            {
                return StringResources.GetString("CogNamerAttribute.Description");
            }

            public static string DeviceType()
            {
                return StringResources.GetString("CogNamerAttribute.DeviceType");
            }

            public static string GroupName()
            {
                return StringResources.GetString("CogNamerAttribute.GroupName");
            }

            public static string InsightFirmwareUpgradeProgramVersion()
            {
                return StringResources.GetString("CogNamerAttribute.InsightFirmwareUpgradeProgramVersion");
            }

            public static string InsightSecurityBits()
            {
                return StringResources.GetString("CogNamerAttribute.InsightSecurityBits");
            }

            public static string IpAddress()
            {
                return StringResources.GetString("CogNamerAttribute.IpAddress");
            }

            public static string LanguageId()
            {
                return StringResources.GetString("CogNamerAttribute.LanguageId");
            }

            public static string MacAddress()
            {
                return StringResources.GetString("CogNamerAttribute.MacAddress");
            }

            public static string ModelNumber()
            {
                return StringResources.GetString("CogNamerAttribute.ModelNumber");
            }

            public static string Name()
            {
                return StringResources.GetString("CogNamerAttribute.Name");
            }

            public static string NetworkSettings()
            {
                return StringResources.GetString("CogNamerAttribute.NetworkSettings");
            }

            /// <summary>
            /// Returns s unchanged, null included, the same as Strings.NL, so which NL method is
            /// called makes no difference to the result.
            /// </summary>
            public static string NL(string s)
            {
                return s;
            }

            public static string OrderingNumber()
            {
                return StringResources.GetString("CogNamerAttribute.OrderingNumber");
            }

            public static string SerialNumber()
            {
                return StringResources.GetString("CogNamerAttribute.SerialNumber");
            }

            public static string Services()
            {
                return StringResources.GetString("CogNamerAttribute.Services");
            }

            public static string SoftwareVersion()
            {
                return StringResources.GetString("CogNamerAttribute.SoftwareVersion");
            }
        }

        /// <summary>
        /// Holds texts under the "SolmetorGraphic." key prefix.
        /// </summary>
        internal sealed class SolmetorGraphic
        {
            private SolmetorGraphic()
            {
            }

            /// <summary>
            /// The single looked-up entry of this class. It asks for the prefixed key, not a bare
            /// "Locked".
            /// </summary>
            public static string Locked()
            {
                return StringResources.GetString("SolmetorGraphic.Locked");
            }

            public static string NL(string s)
            {
                return s;
            }
        }

        internal sealed class Function
        {
            private Function()
            {
            }

            public static string HelpKeyword(object arg0)
            {
                return StringResources.GetString("Function.HelpKeyword", new object[] { arg0 });
            }

            public static string NL(string s)
            {
                return s;
            }

            /// <summary>
            /// Asks for "Function.Operators", a different entry from the "Operators" that
            /// Strings.Operators reads, so callers choose the text by the class they name.
            /// </summary>
            public static string Operators()
            {
                return StringResources.GetString("Function.Operators");
            }
        }

        /// <summary>
        /// ResponseNotReceived uses the one-level prefix "NetworkMonitor.", while the nested
        /// error-code texts use the two-level "NetworkMonitor.CogNamerErrorCode.".
        /// </summary>
        internal sealed class NetworkMonitor
        {
            private NetworkMonitor()
            {
            }

            public static string NL(string s)
            {
                return s;
            }

            public static string ResponseNotReceived()
            {
                return StringResources.GetString("NetworkMonitor.ResponseNotReceived");
            }

            /// <summary>
            /// Every looked-up entry here takes no arguments, so none of these texts can include a
            /// code or other detail from the caller. Failed is the only one without an Error
            /// prefix.
            /// </summary>
            internal sealed class CogNamerErrorCode
            {
                private CogNamerErrorCode()
                {
                }

                /// <summary>
                /// As in the other nested classes, the full dotted path is written out in each
                /// literal, so moving this class would not change the keys it asks for.
                /// </summary>
                public static string ErrorInsufficientPrivilege()
                {
                    return StringResources.GetString("NetworkMonitor.CogNamerErrorCode.ErrorInsufficientPrivilege");
                }

                public static string ErrorInvalidNetworkSettings()
                {
                    return StringResources.GetString("NetworkMonitor.CogNamerErrorCode.ErrorInvalidNetworkSettings");
                }

                public static string ErrorInvalidPassword()
                {
                    return StringResources.GetString("NetworkMonitor.CogNamerErrorCode.ErrorInvalidPassword");
                }

                public static string ErrorInvalidUsername()
                {
                    return StringResources.GetString("NetworkMonitor.CogNamerErrorCode.ErrorInvalidUsername");
                }

                public static string ErrorMissingRequiredRecord()
                {
                    return StringResources.GetString("NetworkMonitor.CogNamerErrorCode.ErrorMissingRequiredRecord");
                }

                public static string ErrorUnsupportedCommand()
                {
                    return StringResources.GetString("NetworkMonitor.CogNamerErrorCode.ErrorUnsupportedCommand");
                }

                public static string Failed()
                {
                    return StringResources.GetString("NetworkMonitor.CogNamerErrorCode.Failed");
                }

                public static string NL(string s)
                {
                    return s;
                }
            }
        }

        // Texts of the native calibration and vision engine's errors (part 120).
        public static string CalibrateGrid_CalibrationFailed { get { return "The calibration failed."; } }
        /// <summary>
        /// A literal with a {0} placeholder, returned unformatted for the caller to fill. Example:
        /// string.Format(Strings.CalibrateGrid_CalibrationFailedErrorCode, 7) gives "The
        /// calibration failed with error code 7.". Being a property with no lookup, its text stays
        /// the same whatever StringResources holds.
        /// </summary>
        public static string CalibrateGrid_CalibrationFailedErrorCode { get { return "The calibration failed with error code {0}."; } }
        /// <summary>
        /// These properties are read without parentheses and return the same literal on every get.
        /// None of them contains a brace, so passing one through string.Format returns it
        /// unchanged.
        /// </summary>
        public static string CalibrateGrid_FeatureNotFound { get { return "A feature was not found."; } }
        public static string CalibrateGrid_FiducialNotFound { get { return "The fiducial was not found."; } }
        public static string CalibrateGrid_InaccurateCalibration { get { return "The calibration is inaccurate."; } }
        public static string CalibrateGrid_InsufficientFeatures { get { return "Too few features were found to calibrate."; } }
        public static string CalibrateGrid_MissingRequiredFeatures { get { return "Features required for the calibration are missing."; } }
        public static string CalibrateGrid_SpacingMarkNotFound { get { return "The spacing mark was not found."; } }
        public static string CalibrateGrid_UnsupportedGridType { get { return "The grid type is not supported."; } }
        /// <summary>
        /// Same pattern as the error-code text: string.Format(Strings.Error_Message, 3) gives "The
        /// operation failed with status 3.". Used without formatting, the {0} placeholder appears
        /// as is in the output.
        /// </summary>
        public static string Error_Message { get { return "The operation failed with status {0}."; } }
    }
}
