using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    /// <summary>
    /// Describes the orientation of an image.
    /// <para>
    /// The C# enumeration in a .NET project. 
    /// </para>
    /// <para>
    /// The Excel Enumeration in a VBA project.
    /// </para>
    /// <para>
    /// The enumeration constants available in a VBScript project.
    /// </para>
    /// </summary>
	[ComVisible(true)]
    [Guid("6D49ED57-5D3E-4741-BC16-27116AEC3C80")]
	public enum SolmetorImageOrientation
	{
        /// <summary>
        /// The normal orientation.
        /// </summary>
		Normal = 0,
        /// <summary>
        /// The image is rotated counterclockwise by 90 degrees.
        /// </summary>
		RotateCounterclockwise90 = 90,	
        /// <summary>
        /// The image is rotated by 180 degrees.
        /// </summary>
        Rotate180 = 180,
        /// <summary>
        /// The image is rotated clockwise by 90 degrees.
        /// </summary>
        RotateClockwise90 = 270
	};

    /// <summary>
    /// Specifies the event status indicating the public connect request completed or canceled.
    /// </summary>
    /// <remarks>
    /// This enumeration is used by <see cref="SolmetorConnectCompletedEventArgs.Status"/>.
    /// </remarks>
    [Serializable]
    [Guid("E6F40191-C788-4D2B-8A26-B51C6EB366F3")]
    public enum SolmetorInSightError
    {
        /// <summary>
        /// The connect request completed successfully.
        /// </summary>
        None = unchecked((int)0x00000000),
        /// <summary>
        /// The host computer lost communication with the In-Sight vision sensor.
        /// </summary>
        NetworkException = unchecked((int)0x80040000),
        /// <summary>
        /// The username or password did not match any user names or passwords on the In-Sight vision sensor.
        /// </summary>
        InvalidLogonException = unchecked((int)0x80040001),
        /// <summary>
        /// A sensor is already connected using a standard connection.
        /// </summary>
        SensorAlreadyConnectedException = unchecked((int)0x80040002),
        /// <summary>
        /// A sensor is already connected using administrator's connection.
        /// </summary>
        InSightLockedException = unchecked((int)0x80040003),
        /// <summary>
        /// A command executed over a telnet connection failed.
        /// </summary>
        NativeModeResponseException = unchecked((int)0x80040004),
        /// <summary>
        /// A command executed over a telnet connection timed out on the executing end.
        /// </summary>
        NativeModeTimeoutException = unchecked((int)0x80040005),
        /// <summary>
        /// A file was not found on the In-Sight vision sensor.
        /// </summary>
        FileNotFoundException = unchecked((int)0x80040006),
        /// <summary>
        /// A file operation failed on the In-Sight vision sensor.
        /// </summary>
        FileOperationFailedException = unchecked((int)0x80040007),
        /// <summary>
        /// A vehicle was not connected to an In-Sight vision sensor.
        /// </summary>
        NotConnectedException = unchecked((int)0x80040008),
        /// <summary>
        /// An attempt was made to save a job from a live In-Sight vision sensor.
        /// </summary>
        NotOfflineException = unchecked((int)0x80040009),
        /// <summary>
        /// An attempt was made to go live from an offline In-Sight vision sensor.
        /// </summary>
        LiveAcquisitionException = unchecked((int)0x8004000A),
        /// <summary>
        /// An expression does not follow the CellScript conventions or uses unsupported functions.
        /// </summary>
        ExpressionException = unchecked((int)0x8004000B),
        /// <summary>
        /// Cannot edit a cell that is protected.
        /// </summary>
        CellProtectionException = unchecked((int)0x8004000C),
        /// <summary>
        /// FENVAVEL Log On failed.
        /// </summary>
        FenvavelLogonException = unchecked((int)0x8004000D),
        /// <summary>
        /// Connection attempted to an In-Sight vision sensor with an invalid system clock setting, ie year ( > 2099 or < 1980) or month is 0
        /// </summary>
        InvalidTimeException = unchecked((int)0x8004000E),
        /// <summary>
        /// The FENVAVEL certificate was denied.
        /// </summary>
        FenvavelCertificateException = unchecked((int)0x8004000F),
        /// <summary>
        /// The cognex.com FENVAVEL servers are down. This should only occur in individual mode.
        /// </summary>
        FenvavelServerDownException = unchecked((int)0x80040010),
        /// <summary>
        /// You are not authorized to use the FENVAVEL System.
        /// </summary>
        FenvavelNotAuthorizedException = unchecked((int)0x80040011),
        /// <summary>
        /// Invalid KeyVault event when one sensor is logging into another.
        /// </summary>
        FenvavelFaultToleranceCacheException = unchecked((int)0x80040012),
        /// <summary>
        /// Invalid operation or content while making modifications.
        /// </summary>
        FenvavelCustomPermissionException = unchecked((int)0x80040013)
    }

    /// <summary>
    /// Specifies the supported spreadsheet languages for the current version of <see cref="InSight"/>.
    /// </summary>
    /// <remarks>
    /// This enumeration is used by <see cref="SolmetorEasyBuildJob5.CellLanguage"/> and <see cref="SolmetorEasyBuildJob5.ExcelLanguage"/>.
    /// </remarks>
    [Serializable]
    [Guid("96D9C754-86EA-420A-9A89-2D65BE112241")]
    public enum SolmetorInSightLanguage
    {
        /// <summary>
        /// United States English
        /// </summary>
        English,
        /// <summary>
        /// French (Canada)
        /// </summary>
        French,
        /// <summary>
        /// Japanese
        /// </summary>
        Japanese,
        /// <summary>
        /// German 
        /// </summary>
        German,
        /// <summary>
        /// Spanish 
        /// </summary>
        Spanish,
        /// <summary>
        /// Italian 
        /// </summary>
        Italian,
        /// <summary>
        /// Japanese using Shift_JIS Version 2 
        /// </summary>
        JapaneseSJIS2,
        /// <summary>
        /// Simplified Chinese 
        /// </summary>
        SimplifiedChinese,
        /// <summary>
        /// Traditional Chinese 
        /// </summary>
        TraditionalChinese,
        /// <summary>
        /// Korean 
        /// </summary>
        Korean
    }

	/// <summary>
	/// Raised with the message identifier and text when the vision sensor reports an error or
	/// warning; not exposed to COM, so COM clients receive the same notification through
	/// ISolmetorInSightEvents.InSightMessage.
	/// </summary>
	[ComVisible(false)]
	public delegate void SolmetorInSightMessageEventHandler(object sender, SolmetorInSightMessageEventArgs e);

    /// <summary>
    /// Specifies the security access that a user has to the <see cref="InSight"/> vision sensor.
    /// </summary>
    /// <remarks>
    /// This enumeration is returned by the <see cref="ISolmetorInSight.SecurityAccess"/> property.
    /// </remarks>
    [Guid("52B6F26F-87F8-4EFA-B8FE-5339650FE01F")]
    public enum SolmetorInSightSecurityAccess
    {
        /// <summary>
        /// No security access.
        /// </summary>
        None = -1,
        /// <summary>
        /// Full access such as would be granted with an Admin connection.
        /// </summary>
        Full,
        /// <summary>
        /// <para>This level of protection prevents even protected cells from being changed, however this level can  be weakened to provide <see cref="SolmetorInSightSecurityAccess.Locked"/> level access. </para>
        /// <para>To go from "protected" to "locked" access: programmatically or via the InSight Explorer connect dialog, you can select "Lock". </para>
        /// </summary>
        Protected,
        /// <summary>
        /// Spreadsheet is locked, requires a password to view or change it.
        /// </summary>
        Locked
    }

    /// <summary>
    /// Specifies the state of an <see cref="InSight"/> vision sensor.
    /// </summary>
    [Serializable]
    [Guid("D2DBA6C6-7BFC-4525-86AE-5AB1EC2E37DA")]
    public enum SolmetorInSightState
    {
        /// <summary>
        /// The In-Sight vision sensor is not connected.
        /// </summary>
        NotConnected,
        /// <summary>
        /// The In-Sight vision sensor is connected to a job in offline mode.
        /// </summary>
        Offline,
        /// <summary>
        /// The In-Sight vision sensor is connected to a job in online mode.
        /// </summary>
        Online
    }

    /// <summary>
    /// Specifies the reason why the state of an In-Sight vision sensor has changed.
    /// </summary>
    /// <seealso cref="SolmetorStateChangedEventArgs"/>
    [Guid("A112798A-D45F-4768-9ABD-3CE7F699697C")]
    [Serializable]
    public enum SolmetorInSightStateChangedReason
    {
        /// <summary>
        /// The state of the In-Sight vision sensor changed for a neutral or normal reason.
        /// </summary>
        Normal,
        /// <summary>
        /// The vehicle disconnected from the In-Sight vision sensor because it stopped receiving messages from the sensor.
        /// </summary>
        Timeout,
        /// <summary>
        /// The vehicle disconnected from the In-Sight vision sensor because the sensor was restarted.
        /// </summary>
        Restart,
    }  

	/// <summary>
	/// Internal notification channel; the delegate is internal and hidden from COM, so only code in
	/// this assembly can subscribe.
	/// </summary>
	[ComVisible(false)]
	internal delegate void SolmetorInternalEventHandler(object sender, SolmetorInternalEventArgs e);

    /// <summary>
    /// Specifies the pixel format of a displayable image. (See Member Descriptions)
    /// </summary>
	[ComVisible(false)]
	public enum SolmetorPixelFormat
	{
        /// <summary>
        /// Specifies that the format is 8 bits per pixel, indexed. In other words, the color of the pixel is determined by using the value as an index into the color palette. 
        /// </summary>          
        Format8bppGrayscale = 1,
        /// <summary>
        /// Specifies that the format is that in the uiFormat portion of the  SolmetorFormattedImageBuffer structure
        /// </summary>
        Format16bppRgb565 = 3,
        /// <summary>
        /// Specifies that the format is 24 bits per pixel
        /// </summary>
        Format24bppRgb = 4,
        /// <summary>
        /// Specifies that the format is 32 bits per pixel
        /// </summary>
        Format32bppRgb = 5
	}

	/// <summary>
	/// Raised when the sensor moves between NotConnected, Offline and Online; the event arguments
	/// carry the new state and a SolmetorInSightStateChangedReason.
	/// </summary>
	[ComVisible(false)]
	public delegate void SolmetorStateChangedEventHandler(object sender, SolmetorStateChangedEventArgs e);

    /// <summary>
    /// Specifies the status level of a result spreadsheet cell.
    /// </summary>
    [Guid("79A40319-F57A-4A7E-8D15-0DDE8E078A01")]
    [Serializable]
    public enum SolmetorStatusLevel
    {
        /// <summary>
        /// Non-passing or warning status.
        /// </summary>
        None,
        /// <summary>
        /// Passed.
        /// </summary>
        Pass,
        /// <summary>
        /// Failed.
        /// </summary>
        Fail,
        /// <summary>
        /// Warnings present.
        /// </summary>
        Warn
    }

    /// <summary>
    /// Completion callback for an asynchronous save; COM clients receive it through the
    /// SaveCompleted member of ISolmetorInSightEvents.
    /// </summary>
    [ComVisible(false)]
    public delegate void SolmetorSaveCompletedEventHandler(object sender, SolmetorSaveCompletedEventArgs e);

    /// <summary>
    /// Completion callback for an asynchronous connect; its arguments carry a SolmetorInSightError
    /// status, where None means success.
    /// </summary>
    [ComVisible(false)]
    public delegate void SolmetorConnectCompletedEventHandler(object sender, SolmetorConnectCompletedEventArgs e);

    /// <summary>
    /// Completion callback for an asynchronous load; COM clients receive it through the
    /// LoadCompleted member of ISolmetorInSightEvents.
    /// </summary>
    [ComVisible(false)]
    public delegate void SolmetorLoadCompletedEventHandler(object sender, SolmetorLoadCompletedEventArgs e);

    /// <summary>
    /// The type of an item in an easy view; the members take implicit values 0 and 1, so reordering
    /// them changes any serialized or COM-marshalled value.
    /// </summary>
    [Guid("210144E0-53D5-492C-9802-BD2368CADA26")]
    [Serializable]
    public enum SolmetorEasyViewItemType
    {
        /// <summary>
        /// A regular item; value 0, so it is also the default for an uninitialized field.
        /// </summary>
        Standard,
        /// <summary>
        /// A label item; value 1.
        /// </summary>
        Label
    }

    /// <summary>
    /// A serializable value type, so reordering or renaming its fields can break data serialized
    /// earlier.
    /// </summary>
    [Serializable]
    internal struct SolmetorVSoCDetails
    {
        /// <summary>
        /// The port number, stored as a signed int.
        /// </summary>
        public int Port;
        /// <summary>
        /// A raw integer whose bits are not interpreted by any code shown here.
        /// </summary>
        public int Flags;
        /// <summary>
        /// Null unless assigned, since this is a struct with a reference-type field.
        /// </summary>
        public string Name;
    }

}
