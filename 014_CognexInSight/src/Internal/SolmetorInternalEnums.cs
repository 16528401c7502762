using System;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Specifies levels of authorization to access credentials
    /// </summary>
    [ComVisible(false)]
    public enum AuthorizationLevel
    {
        /// <summary>
        /// No authorization protection on credentials
        /// </summary>
        None,
        /// <summary>
        /// Credentials restricted to protected sessions and above
        /// </summary>
        Protected,
        /// <summary>
        /// Credentials restricted to full admin sessions only
        /// </summary>
        Full
    }

    /// <summary>
    /// Specifies type of authorization to use front end authorization service
    /// </summary>
    [ComVisible(false)]
    public enum AuthorizationType
    {
        /// <summary>
        /// No server authorization is required for credential access
        /// </summary>
        None,
        /// <summary>
        /// Only the server must authorize access to credentials
        /// </summary>
        ApprovalOnly,
        /// <summary>
        /// The server and someone designated via a server callback must authorize access
        /// </summary>
        DoubleBlind
    }

    /// <summary>
    /// Specifies the result codes of a namer command.
    /// </summary>
    [Guid("8556D215-323C-425D-BA7F-2EB0466E82DB")]
    public enum CogNamerErrorCode
    {
        /// <summary>
        /// Indication of execution success.
        /// </summary>
        Success = 0,
        /// <summary>
        /// Indication of execution failure.
        /// </summary>
        Failed = 1,
        /// <summary>
        /// Indication of an unsupported command.
        /// </summary>
        ErrorUnsupportedCommand = 2,
        /// <summary>
        /// Indication of an invalid username.
        /// </summary>
        ErrorInvalidUsername = 3,
        /// <summary>
        /// Indication of an invalid password.
        /// </summary>
        ErrorInvalidPassword = 4,
        /// <summary>
        /// Indication insufficient privilege.
        /// </summary>
        ErrorInsufficientPrivilege = 5,
        /// <summary>
        /// Indication of a required field not found.
        /// </summary>
        ErrorMissingRequiredRecord = 6,
        /// <summary>
        /// Indication of an invalid network setting.
        /// </summary>
        ErrorInvalidNetworkSettings = 7,
        /// <summary>
        /// Indicates the command so only be done in DHCP mode.
        /// </summary>
        ErrorOnlySupportedDuringIpRequest = 8,
        /// <summary>
        /// Indication of a non-existant variable.
        /// </summary>
        ErrorNonExistantRecord = 9,
        /// <summary>
        /// Pseudo error-code used to indicate a truncated record from the response 
        /// cache. Only used in the QueryCache command.
        /// </summary>
        ErrorQueryCacheRecordTruncated = 64
    }


    /// <summary>
    /// Describes the type of CRC Messages passed by InSight Explorer connections
    /// </summary>
    [ComVisible(false)]
    public enum CrcMsgType
    {
        /// <summary>
        /// mark a CRC dirty
        /// </summary>
        UPDATE,
        /// <summary>
        /// Returns the current CRC value without performing any state change
        /// </summary>
        GET_CURRENT,
        /// <summary>
        /// Invalidate the CRC value until an update occurs
        /// </summary>
        INVALIDATE,
        /// <summary>
        /// Check a given value to see if it is the current value
        /// </summary>
        CHECK,
        /// <summary>
        /// A validation message that returns the current CRC value
        /// </summary>
        VALIDATE,
        /// <summary>
        /// Check if a given CRC matches any previously stored CRC for this sensor
        /// </summary>
        CHECK_AGAINST,
        /// <summary>
        /// Update CRC for any disconnect path
        /// </summary>
        UPDATE_ON_DISCONNECT,
        /// <summary>
        /// Test if the current CRC is the last known
        /// </summary>
        IS_CRC_MSG_LAST
    }

    /// <summary>
    ///  enumerates the current state .
    /// </summary>
    [Serializable]
    [Flags]
    [ComVisibleAttribute(false)]
    public enum SolmetorCellFlags : short // Private cell flags
    {
        /// <summary> Cell is disabled. </summary>
        Disabled = unchecked((short)0x8000),
        /// <summary> Cell has an error. </summary>
        Error = unchecked((short)0x4000),
        /// <summary> Cell is empty. </summary>
        Empty = unchecked((short)0x2000),
        /// <summary> Cell has a read-only value but may be considered to be a "control". The cell may be modified
        /// with SetCellControl(). </summary>
        Control = unchecked((short)0x1000),
        /// <summary>When set, strict UI editors add quotes around a cell value. All strings require quotes.
        /// Non editors do not require quotes, and those will still add quotes in a list (not in a single cell, though)</summary>
        Quotes = unchecked((short)0x0800),

        /// <summary>
        /// If set, all cells have a CRC
        /// </summary>
        HasChecksum = unchecked((short)0x0008),
        ///<summary>Used to be for IP protection features</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        IPProtectionReserved0 = unchecked((short)0x0100), // Private cell flads for IP protection
        ///<summary>Used to be for IP protection features</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        IPProtectionReserved1 = unchecked((short)0x0200)  // Private cell flads for IP protection
    }

    /// <summary>
    /// Specifies the dash style of drawn lines
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorDashStyles
    {
        /// <summary>
        /// Value 0. Solid through DashDotDot take 0 to 4, the same ordinal order as
        /// System.Drawing.Drawing2D.DashStyle.
        /// </summary>
        Solid,
        /// <summary>
        /// Value 1.
        /// </summary>
        Dash,
        /// <summary>
        /// Value 2.
        /// </summary>
        Dot,
        /// <summary>
        /// Value 3.
        /// </summary>
        DashDot,
        /// <summary>
        /// Value 4.
        /// </summary>
        DashDotDot,
        /// <summary>
        /// Starts at 100 so these SDK-specific styles stay clear of the 0 to 4 range above.
        /// </summary>
        SmallDash = 100,
        /// <summary>
        /// Implicitly 101.
        /// </summary>
        SmallerDash
    };

    /// <summary>
    /// Specifies the drawing mode of the <see cref="ISolmetorImageBuffer"/>.
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorDrawMode
    {
        /// <summary>
        /// Normal is 13 and Invert is 6; these raw values are kept as they stand, so do not
        /// renumber them.
        /// </summary>
        Normal = 13,
        /// <summary>
        /// Value 6.
        /// </summary>
        Invert = 6
    }

    /// <summary>
    /// Specifies where the given direction is the 'Forward'
    /// </summary>
    [ComVisible(false)]
    [Flags]
    public enum SolmetorEncoderDirection
    {
        /// <summary>
        /// 'Forward' is along positive Y motion
        /// </summary>
        Standard = 0x00,
        /// <summary>
        /// 'Forward' is along negative Y motion
        /// </summary>
        Alternate = 0x01,
        /// <summary>
        /// All eight low bits set, so with [Flags] it also tests as containing Alternate (0x01);
        /// check for it with equality before any bit test.
        /// </summary>
        NotSpecified = 0xFF
    }

    /// <summary>
    /// Specifies the encoding sequences in the incoming pulse stream
    /// </summary>
    /// <remarks>
    /// Minimum InSight firmware revision 4.0
    /// </remarks>
    [ComVisible(false)]
    [Flags]
    public enum SolmetorEncoderType
    {
        /// <summary>
        /// Essentially disables incoming pulse tracking and sets the direction to standard
        /// </summary>
        NotSpecified = 0x00,
        /// <summary>
        /// Value 1 here, whereas SolmetorLineScanEncoderType.SingleLine is 0; the two enums cannot be
        /// cast to each other.
        /// </summary>
        SingleLine = 0x01,
        /// <summary>
        /// Value 2 here, whereas SolmetorLineScanEncoderType.Quadrature is 1.
        /// </summary>
        Quadrature = 0x02,
    }

    /// <summary>
    /// The types a spreadsheet function argument can take; the values are implicit ordinals from
    /// Float = 0 to PosRef = 14, so new members must be appended at the end.
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorFunctionArgTypes
	{
        /// <summary>
        /// Floating point number
        /// </summary>
        Float,
        /// <summary>
        /// Spreadsheet cell
        /// </summary>
        Cell,
        /// <summary>
        /// Spreadsheet cell position (such as A23 or N17)
        /// </summary>
        CellPos,
        /// <summary>
        /// Integer number
        /// </summary>
        Int,
        /// <summary>
        /// Boolean (Yes/True or No/False)
        /// </summary>
        Bool,
        /// <summary>
        /// Enumerated value
        /// </summary>
        Enum,
        /// <summary>
        /// Image
        /// </summary>
        Image,
        /// <summary>
        /// Model
        /// </summary>
        Model,
        /// <summary>
        /// Text string "Hello World"
        /// </summary>
        String,
        /// <summary>
        /// Value of the form: Value,String pairs (e.g. 1,"This has a value of 1")
        /// </summary>
        StrFloat,
        /// <summary>
        /// Expression
        /// </summary>
        Variant,
        /// <summary>
        /// Arbitrary expression
        /// </summary>
        Expr,
        /// <summary>
        /// Slider positions
        /// </summary>
        Slider,
        /// <summary>
        /// Light
        /// </summary>
        Light,
        /// <summary>
        /// Position reference
        /// </summary>
        PosRef
	}

    /// <summary>
    /// State of a generic I/O point
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorIOStatus
    {
        /// <summary>
        /// Not yet defined or polled
        /// </summary>
        None = 0,
        /// <summary>
        /// Polled, normal range and use
        /// </summary>
        OK = 1,
        /// <summary>
        /// Polled, but over range
        /// </summary>
        Faulted = 2
    }

    /// <summary>
    /// Actions applied to the IP protection of a cell
    /// </summary>
    [ComVisible(false)]
    internal enum SolmetorIPProtectAction
    {
        /// <summary>
        /// Set the protection
        /// </summary>
        Set = 0,
        /// <summary>
        /// Clear the protection
        /// </summary>
        Clear = 1,
        /// <summary>
        /// Start a temporary edit
        /// </summary>
        TempEditStart = 2,
        /// <summary>
        /// End a temporary edit
        /// </summary>
        TempEditEnd = 3
    }

    /// <summary>
    /// Specifies the storage type of an image buffer
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorImageBufferType
    {
        /// <summary>
        /// Device independent bitmap
        /// </summary>
        Dib = 0,
        /// <summary>
        /// Bitmap
        /// </summary>
        Bitmap = 1
    }

    /// <summary>
    /// Specifies the encryption used for jobs
    /// </summary>
    [Serializable]
    [Guid("3B7A0AA8-12FA-4C28-82A5-4006BDC28794")]
    public enum SolmetorInSightJobEncryption
    {
        /// <summary>
        /// Legacy encryption
        /// </summary>
        Legacy = 0,
        /// <summary>
        /// Fast encryption
        /// </summary>
        Fast = 1
    }

    /// <summary>
    /// Values internally used by the In-Sight sensor to indicate tagged messages
    /// </summary>
    /// <seealso cref="SolmetorTagWriter"/>
    /// <seealso cref="SolmetorTagReader"/>
    /// <seealso cref="SolmetorTag"/>
    /// <remarks>
    /// <para>
    /// The In-Sight sensor uses tagged values extensively for efficient communications. Only the values defined in this enumeration are recognized by the In-Sight sensor as valid tags; other tags are silently discarded. This mechanism provides for forward compatibility for older sensors running older firmware that may receive messages from later versions of client applications with additional tagged values in the stream. 
    /// </para>
    /// <para>
    /// The only danger with ignoring tags is the difficult to diagnose subtle difference between ignoring a tag that should have been recognized, and ignoring a tag that is inappropriate on the receiving end anyway.
    /// </para>
    /// <para>
    /// Tag values defined for formats used in the In-Sight(1000) sensor are *NOT* externally supported, nor guaranteed to exist in later firmware releases on the In-Sight(1000) sensor. 
    /// </para>
    /// </remarks>
    internal enum SolmetorTagDataTypes : byte
    {
        /// <summary>
        /// No data value
        /// </summary>
        Null,
        /// <summary>
        /// Boolean value
        /// </summary>
        Boolean,
        /// <summary>
        /// 8bit unsigned integer
        /// </summary>
        Byte,
        /// <summary>
        /// 16bit signed integer
        /// </summary>
        Int16,
        /// <summary>
        /// 32bit signed integer
        /// </summary>
        Int32,
        /// <summary>
        /// 64bit signed integer
        /// </summary>
        Int64,
        /// <summary>
        /// 32bit floating point
        /// </summary>
        Single,
        /// <summary>
        /// 64bit floating point
        /// </summary>
        Double,
        /// <summary>
        /// Unicode string
        /// </summary>
        String,
        /// <summary>
        /// Byte array
        /// </summary>
        ByteArray,
        /// <summary>
        /// DateTime
        /// </summary>
        DateTime,
        /// <summary>
        /// System.Drawing.Color
        /// </summary>
        Color,
        /// <summary>
        /// System.Drawing.Point
        /// </summary>
        Point,
        /// <summary>
        /// System.Drawing.Rectangle
        /// </summary>
        Rectangle,
        /// <summary>
        /// SolmetorCellLocation
        /// </summary>
        SolmetorCellLocation,
        /// <summary>
        /// SolmetorCellRange
        /// </summary>
        SolmetorCellRange,
        /// <summary>
        /// Collection of tagged values in a single tag
        /// </summary>
        TaggedValues,
        /// <summary>
        /// Serialized serializable object, uses Framework serializer
        /// </summary>
        BinaryFormatter,
        /// <summary>
        /// int[1d]
        /// </summary>
        Int32Array,
        /// <summary>
        /// short[1d]
        /// </summary>
        Int16Array,
        /// <summary>
        /// float[1d]
        /// </summary>
        SingleArray,
        /// <summary>
        /// double[1d]
        /// </summary>
        DoubleArray,
        /// <summary>
        /// string[1d]
        /// </summary>
        StringArray,
        /// <summary>
        /// SolmetorCellLocationOffset - which is a SolmetorCellLocation followed by two shorts (signed16)
        /// </summary>
        SolmetorCellLocationOffset,
        /// <summary>
        /// SolmetorColorMap
        /// </summary>
        SolmetorColorMap,
        /// <summary>
        /// SolmetorColorMap[1d]
        /// </summary>
        SolmetorColorMapArray,
    }

    /// <summary>
    /// Specifies the level of a diagnostic log entry
    /// </summary>
    [Guid("EB955FA2-BB16-43C7-8395-1E1F491DF4E4")]
    public enum DiagnosticLogLevel
    {
        /// <summary>
        /// Trace messages
        /// </summary>
        Trace = 0,
        /// <summary>
        /// Debug messages
        /// </summary>
        Debug = 1,
        /// <summary>
        /// Informational messages
        /// </summary>
        Info = 2,
        /// <summary>
        /// Warnings
        /// </summary>
        Warning = 3,
        /// <summary>
        /// Errors
        /// </summary>
        Error = 4,
        /// <summary>
        /// Fatal errors
        /// </summary>
        Fatal = 5
    }
}
