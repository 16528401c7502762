#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Windows.Forms;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
namespace Cognex.InSight.Controls.Display.Internal
{
    #region Remote Configuration Copied Delegates

    /// <summary>
    /// A copy of a delegate defined in UI projects that the Configuration project doesn't reference.
    /// </summary>
    internal delegate bool ActivateLinkDialogEventHandler(
        string destination,
        SolmetorCellLocation newCurrentCell);

    #endregion    
	public delegate void AddScoringMethod (System.Int32 type);
}
namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Covers both reference directions, each in a normal and an error form. Values follow
    /// declaration order from 0.
    /// </summary>
    internal enum SolmetorCellReferenceCategory
    {
        NormalPrecedent,
        ErrorPrecedent,
        NormalDependent,
        ErrorDependent
    }
    /// <summary>
    /// Signature of ISolmetorChangedEvent.Changed.
    /// </summary>
    public delegate void SolmetorChangedEventHandler (
    object sender,
    Cognex.InSight.Controls.Display.Internal.SolmetorChangedEventArgs e);

    /// <summary>
    /// Shared by InsertingItem and InsertedItem; the move, remove and replace delegates below
    /// follow the same pairing.
    /// </summary>
    public delegate void SolmetorCollectionInsertEventHandler (
    object sender,
    Cognex.InSight.Controls.Display.Internal.SolmetorCollectionInsertEventArgs e);

    public delegate void SolmetorCollectionKeyChangeEventHandler (
    object sender,
    Cognex.InSight.Controls.Display.Internal.SolmetorCollectionKeyChangeEventArgs e);

    public delegate void SolmetorCollectionMoveEventHandler (
    object sender,
    Cognex.InSight.Controls.Display.Internal.SolmetorCollectionMoveEventArgs e);

    public delegate void SolmetorCollectionRemoveEventHandler (
    object sender,
    Cognex.InSight.Controls.Display.Internal.SolmetorCollectionRemoveEventArgs e);

    public delegate void SolmetorCollectionReplaceEventHandler (
    object sender,
    Cognex.InSight.Controls.Display.Internal.SolmetorCollectionReplaceEventArgs e);

    /// <summary>
    /// Flags enum: each value is its own bit, so modes combine. For example, Remove | MaskArea is
    /// 3. None is 0, the empty set, and HasFlag(None) is true for every value.
    /// </summary>
    [Flags]
    internal enum SolmetorEditBrushMode
    {
        None = 0,
        Remove = 1,
        MaskArea = 2,
        FillEdgeArea = 4
    }
    /// <summary>
    /// default(SolmetorFilmstripMode) is None, value 0.
    /// </summary>
    public enum SolmetorFilmstripMode
    {
        None,
        Playback,
        ResultsQueue
    };
    /// <summary>
    /// The explicit value fixes Exposure's integer independently of position.
    /// </summary>
    internal enum SolmetorFunctionArgHelpID
    {
        Exposure = 970
    }
    /// <summary>
    /// Plain mutable struct, so copies are independent and default leaves PassSize and FailSize at
    /// 0.
    /// </summary>
    public struct SolmetorQueueSizeResult
    {
        public int PassSize;
        public int FailSize;
    }
    internal delegate void DisplayGraphicsEventHandler (
    object sender,
    Cognex.InSight.Controls.Display.Internal.DisplayGraphicsEventArgs e);
    /// <summary>
    /// Values follow order, so OKButtonEnabledState is 0 and the default.
    /// </summary>
    internal enum EditControlState
    {
        OKButtonEnabledState,
        OKButtonDisabledState,
        ControlInReferenceMode
    }
    internal delegate void EditControlStateChangeEventHandler (
    object sender,
    Cognex.InSight.Controls.Display.Internal.EditControlStateEventArgs e);
    /// <summary>
    /// AddScoringMethod takes an Int32 named type, while this delegate takes one named id, so the
    /// same shape carries different arguments.
    /// </summary>
    public delegate void EditScoringMethod (System.Int32 id);
    /// <summary>
    /// Disabled is 0, so an unset polarity reads as Disabled.
    /// </summary>
    public enum ExternalLightPolarity
    {
        Disabled = 0,
        Sourcing = 1,
        Sinking = 2
    }
    /// <summary>
    /// default(ExternalLightStrobeSource) is ExposureStart.
    /// </summary>
    public enum ExternalLightStrobeSource
    {
        ExposureStart,
        Trigger
    }
    /// <summary>
    /// Starts at 1, so default(FlawDetectDefectType) is 0 and matches no member.
    /// </summary>
    internal enum FlawDetectDefectType
    {
        Area = 1,
        MissingEdge = 2,
        ExtraEdge = 3
    }
    /// <summary>
    /// None is last, so default(FormatInputOutputBufferDataType) is Bit, not None, and a field left
    /// unset reads as Bit. Values follow position, from Bit = 0 to None = 12.
    /// </summary>
    public enum FormatInputOutputBufferDataType
    {
        Bit,
        Int8,
        UInt8,
        Int16,
        UInt16,
        Int32,
        Int64,
        Float32,
        String,
        ByteSwappedString,
        StringWithLength,
        ByteSwappedStringWithLength,
        None,
        BitArray,
        // members that part 140's protocol screens name and this copy lacked (added at the end, so the values above stay)
        Boolean, Byte, UByte, SByte, Short, Int, UInt, Integer, Long, DInt, ULInt, Word, Dword, Float, Double,
        U16, S32, F32, F64, C32, C64, TypeByte, ArrayUInt8, Ascii, Binary, Variable,
        CustomConst, CustomEnumerable, Range, Range3, RangeCustomEnumerable, TextFormatter
    };
    /// <summary>
    /// default(FormatStringDelimiter) is Comma.
    /// </summary>
    public enum FormatStringDelimiter
    {
        Comma,
        Space,
        Tab,
        Semicolon,
        Underscore
    };
    /// <summary>
    /// None is first, so an unset terminator reads as None.
    /// </summary>
    public enum FormatStringTerminator
    {
        None,
        CarriageReturn,
        LineFeed,
        CarriageReturnAndLineFeed,
        HtmlBreakTag
    };
    internal delegate bool GraphicDrawingFilterHandler (Cognex.InSight.Graphic.SolmetorGraphic graphic);
    /// <summary>
    /// Disabled is first and therefore the default.
    /// </summary>
    internal enum HmiServerOption
    {
        Disabled,
        HTTP,
        HTTPS  
    }

    internal enum HttpsConnectionAction
    {
        None,
        Enable,
        Disable
    }

    /// <summary>
    /// Unlike the other handlers here, this one and ConnectingEventHandler take a
    /// DisplayConnectionInfo in place of a sender, so they do not match the (object, EventArgs)
    /// pattern.
    /// </summary>
    internal delegate void ConnectingCompleteEventHandler(DisplayConnectionInfo connectionInfo, Cognex.InSight.SolmetorConnectCompletedEventArgs e);

    internal delegate void ConnectingEventHandler (DisplayConnectionInfo connectionInfo);

    #region Edit Active Cells dialog Interfaces

    /// <summary>
    /// This interface defines the connection between the Link Active Cells view and the ArgList object in the
    /// LoadLink Job Changer tool; while also separating the behavior from UI portion of the Link Active Cells dialog.
    /// </summary>
    public interface IActiveCellsController
    {
        /// <summary>
        /// Gets or sets the settings for the LinkJobs Tool's Active Cell's dialog box.
        /// </summary>
        string Settings { get; set; }

        /// <summary>
        /// Method to be called when the dialog is closing.
        /// </summary>
        bool OnOK();

        /// <summary>
        /// Gets or sets the Cognex InSight Sensor the dialog is currently linked too.
        /// </summary>
        Cognex.InSight.SolmetorInSight InSight { get; set; }

        /// <summary>
        /// Gets the EasyBuilder system this Active Cells Controller is controlling.
        /// </summary>
        Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderSystem EZSystem { get; set; }
    }

    #endregion

    /// <summary>
    /// Each field has a get/set value and a set-only Enabled flag, and the three credential fields
    /// also have get/set error text. Enabled flags cannot be read back through this interface.
    /// </summary>
    public interface IAddEditUserView
    {
        string UserName { get; set; }
        /// <summary>
        /// Password and VerifyPassword are separate strings; nothing in the interface compares
        /// them.
        /// </summary>
        string Password { get; set; }
        string VerifyPassword { get; set; }
        int Access { get; set; }
        bool CustomViewInUse { get; set; }
        bool ReadFtpAllowed { get; set; }
        bool WriteFtpAllowed { get; set; }
        bool OnlineOfflineAllowed { get; set; }
        bool OnlineJobSaveAllowed { get; set; }
        string UserNameErrorInfo { get; set; }
        string PasswordErrorInfo { get; set; }
        string VerifyPasswordErrorInfo { get; set; }
        bool UserEnabled { set; }
        bool PasswordEnabled { set; }
        bool VerifyPasswordEnabled { set; }
        bool AccessEnabled { set; }
        bool CustomViewEnabled { set; }
        bool ReadFtpEnabled { set; }
        bool WriteFtpEnabled { set; }
        bool OnlineOfflineEnabled { set; }
        bool OnlineJobSaveEnabled { set; }
        bool OKEnabled { set; }
        void BuildAccessComboBoxList ();
    }
    /// <summary>
    /// CellsDisabled, CellsEnabled and CellsConditionallyEnabled are independent flags, as are
    /// UseAbsoluteReference and UseRelativeReference. Nothing in the type keeps only one of each
    /// group true.
    /// </summary>
    internal interface ICellStateSettingsView
    {
        string CellRange { set; }
        string CellReference { get; set; }
        bool ConditionalReferenceGroupEnabled { set; }
        bool CellsDisabled { get; set; }
        bool CellsEnabled { get; set; }
        bool CellsConditionallyEnabled { get; set; }
        bool UseAbsoluteReference { get; set; }
        bool UseRelativeReference { get; set; }
        bool EntireControlEnabled { set; }
        bool OKEnabled { set; }
    }
    /// <summary>
    /// Used for dependency injection for Setup Cognex Network Server dialog.
    /// Accessibility of the interface is being kept to internal because it is
    /// only referenced by internal objects.
    /// </summary>
    internal interface ICognexNetworkServerInterface
    {
        /// <summary>
        /// This method evaluates whether or not the sensor has HTTPS enabled
        /// on the Cognex Network Server.
        /// </summary>
        /// <returns>A collection of CognexNetworkServerConnectionStatus values that indicate the current connection status.</returns>
        IEnumerable<CognexNetworkServerConnectionStatus> DetermineSensorHttpsStatus();

        /// <summary>
        /// Gets a value indicating whether or not the sensor is configured to use
        /// an HTTPS connection with the Cognex Network Server.
        /// </summary>
        bool IsSensorConfiguredForSecure { get; }

        /// <summary>
        /// Gets a value indicating whether or not the sensor is configured to connect
        /// to a Cognex Network Server.
        /// </summary>
        bool IsSensorConfiguredForFenvavel { get; }

        /// <summary>
        /// Gets or sets an ICognexNetworkServerLogin instance that contains all of the Server's connection values to be used by the
        /// Setup Cognex Network Server dialog.
        /// </summary>
        Cognex.Explorer.ICognexNetworkServerLogin CognexNetworkServerLogin { get; set; }

        /// <summary>
        /// Connects to the Cognex Network Server with the provided connection information that is stored in the CognexNetworkServerLogin
        /// object to the Server.
        /// </summary>
        /// <returns>The result of attempting a connection to the server.</returns>
        CognexNetworkServerConnectionStatus ConnectToServer();

        /// <summary>
        /// Instructs the sensor's WebHMI to use HTTPS.
        /// </summary>
        void EnableWebHmiHttps();

        /// <summary>
        /// Notifies the server that the HMI server should no longer use HTTPS.
        /// </summary>
        void DisableWebHmiHttps();
    }

    /// <summary>
    /// Status that the Cognex Network Server Connection can be in after evaluating the connection.
    /// </summary>
    public enum CognexNetworkServerConnectionStatus
    {
        /// <summary>No status available</summary>
        None,

        /// <summary>
        /// The sensor is not configured for HTTPS.
        /// </summary>
        HttpsUnsupported,

        /// <summary>
        /// indicates that The user does not have permission to update the server.
        /// </summary>
        InsufficientPermissionToUpdateServer,

        /// <summary>
        /// indicates that the user has entered incorrect credentials for the server.
        /// </summary>
        InvalidUserCredentialsForServer,

        /// <summary>
        /// indicates that, the server is unreachable, using the URL that the user has entered.
        /// </summary>
        ConnectionFailed,

        /// <summary>
        /// indicates that the sensor is using HTTPS but the server doesn't support HTTPS.
        /// </summary>
        HttpsModeError,

        /// <summary>
        /// indicates that device and server are not on the same subnet.
        /// </summary>
        DeviceAndServerNotOnSameSubnet,

        /// <summary>
        /// indicates that we connected to the server via HTTPS, but the server presented an invalid certificate.
        /// </summary>
        ConnectedInvalidCertificate,

        /// <summary>
        /// indicates that the time difference on the client and server is too large to allow authentication.
        /// </summary>
        TimeDifferenceTooLargeForAuthentication,

        /// <summary>
        /// indicates that time synchronization is not configured on the device or server.
        /// </summary>
        TimeSynchronizationNotConfigured,

        /// <summary>
        /// indicates that the server is unreachable. Suggest checking the DNS server and gateway.
        /// </summary>
        CannotReachTheServerCheckTheDnsServerAndGateway,

        /// <summary>
        /// indicates that the server is unreachable. Suggest checking the gateway.
        /// </summary>
        CannotReachTheServerCheckTheGateway,

        /// <summary>
        /// indicates that the server is unreachable. Unable to check for potential network problems.
        /// </summary>
        UnableToCheckForPotentialNetworkProblems,

        /// <summary>
        /// Indicates that the connection is being evaluated.
        /// </summary>
        Evaluating,

        /// <summary>
        /// Indicates that the Insight HMI websites is ready to use.
        /// </summary>
        ServerReady
    }

    /// <summary>
    /// This interface is exposed to ColorExtractorView (UI) by ColorExtractorGroupEdit. It is defined in this 
    /// separate interface to avoid circular compile-time dependency that would have resulted had 
    /// ColorExtractorView.cs referenced ColorExtractorGroupEdit.cs directly. 
    /// </summary>
    internal interface IColorExtractorGroupEditView
    {
        /// <summary>
        /// itemTag is stored as object, so whoever reads it back must cast it to the type the
        /// caller passed.
        /// </summary>
        void AddColorGroupItem(string itemText, bool itemChecked, object itemTag);
        void RemoveAllColorGroupItems();
    }

	/// <summary>
	/// This interface is exposed to ColorMatchView (UI) by ColorMatchModelEdit. It is defined in this 
	/// separate interface to avoid circular compile-time dependency that would have resulted had 
	/// ColorMatchView.cs referenced ColorMatcherModelEdit.cs directly. 
	/// </summary>
	internal interface IColorMatchModelEditView
	{
		void HandleArgUpdates();
		void AddColorModelItem(string itemText, bool itemChecked, Color itemColor, object itemTag);
		void RemoveAllColorModelItems();
	}

    internal interface ICompositeEditView
    {
        bool EnableAddCtrl { set; }
        bool EnableRemoveCtrl { set; }
        bool EnableMoveUpCtrl { set; }
        bool EnableMoveDownCtrl { set; }
        bool ShowRegionEditFields { set; }
        bool ShowPolygonEditFields { set; }
        bool ShowCircleEditFields { set; }
        bool ShowAnnulusEditFields { set; }
        void RefreshPolygonValues (int CompositeIndex, Cognex.InSight.Graphic.SolmetorCompositeOperation operation);
        void SetRegionEditFieldValues (Cognex.InSight.Graphic.SolmetorGraphicRegion region, Cognex.InSight.Graphic.SolmetorCompositeOperation operation);
        void SetCircleEditFieldValues (Cognex.InSight.Graphic.SolmetorGraphicCircle region, Cognex.InSight.Graphic.SolmetorCompositeOperation operation);
        void SetAnnulusEditFieldValues (Cognex.InSight.Graphic.SolmetorGraphicAnnulus region, Cognex.InSight.Graphic.SolmetorCompositeOperation operation);
        /// <summary>
        /// BeginSubRegionListUpdate and EndSubRegionListUpdate bracket a batch of list changes and
        /// are called in pairs.
        /// </summary>
        void BeginSubRegionListUpdate ();
        void EndSubRegionListUpdate ();
        void ClearSubRegionList ();
        /// <summary>
        /// SelectedItems holds list indices, and FocusedItemIndex names one item separately from
        /// the selection.
        /// </summary>
        void SetListSelection (int[] SelectedItems, int FocusedItemIndex);
        void AddSubRegionListItems (System.Windows.Forms.ListViewItem[] items);
        void InsertSubRegionListItem (int ItemIndex, System.Windows.Forms.ListViewItem item);
        /// <summary>
        /// Updates an existing row in place by index, unlike InsertSubRegionListItem, which adds a
        /// row.
        /// </summary>
        void UpdateSubRegionListItem (int ItemIndex, Cognex.InSight.Graphic.SolmetorCompositeSubregion subregion);
        void AutoSizeSubRegionListColumns ();
        void HandleArgUpdates();
    }
    internal interface ICustomViewSettingsView
    {
        bool DisplayImage { get; set; }
        bool DisplayOverlay { get; set; }
        bool DisplayGraphics { get; set; }
        bool DisplayElementsEnabled { get; set; }
        bool RefreshConditionally { get; set; }
        string CurrentRange { set; }
        string CurrentOrigin { set; }
        string CurrentWidth { set; }
        string CurrentHeight { set; }
        string ReferenceValue { set; }
        bool ReferenceEnabled { set; }
        bool EntireControlEnabled { set; }
        bool OKEnabled { set; }
        void SwitchCurrentInSightView(bool useCustomView);
    }
    
    public interface ISolmetorCellFormatProvider
    {
        SolmetorCellFormat GetCellFormat(SolmetorCellLocation location);
    }
    /// <summary>
    /// These members match those of a Windows Forms ComboBox (BackColor, Enabled, Text,
    /// SelectedIndex and the TextChanged, SelectedIndexChanged, KeyDown and KeyPress events). A
    /// ComboBox subclass therefore satisfies all but ShowNameList through inherited members.
    /// </summary>
    internal interface ISolmetorCellNameNavigatorView
    {
        Color BackColor { get; set; }
        Boolean Enabled { get; set;}
        String Text { get; set;} 
        event EventHandler TextChanged;

        Int32 SelectedIndex { get; set; }
        event EventHandler SelectedIndexChanged;

        void ShowNameList(string[] nameList);

        event KeyEventHandler KeyDown;
        event KeyPressEventHandler KeyPress;
    }

    /// <summary>
    /// This interface is returned when a user needs to access the Changed event of SolmetorSensorControl.StateFlags
    /// </summary>
    public interface ISolmetorChangedEvent
    {
        /// <summary>
        /// Event that fires when anything occurs that causes the StateFlags to return a different value.
        /// Customers can handle this event and suspend and resume the event using SuspendChangedEvent and
        /// if necessary call ResumeAndRaiseChangedEvent to suspend the event and call the event only one instead
        /// of many times
        /// </summary>
        /// <remarks>When implementing this interface, it is recommended that the class simply inherit from
        /// SolmetorChangedEvent which contains the ability to track events as well as handle the supression of the raised event</remarks>
        event SolmetorChangedEventHandler Changed;

        /// <summary>
        /// This method suspends the event from being raised
        /// </summary>
        /// <remarks>Because changes to values could cause the event to be raised from 1...n times, the ability to suspend the event
        /// allows for the control to update the UI and the dependent properties all at once by calling <see cref="ResumeAndRaiseChangedEvent"/>
        /// after the operation(s) that could cause this event to be raised.
        /// This object internally keeps track of all events that would have been raised but doesnot raise the event
        /// until told to resume.</remarks>
        /// <example>Methods for implementations of <see cref="ISolmetorChangedEvent"/> must avoid claling <see cref="SuspendChangedEvent"/>
        /// when being called in response to an external method call to the parent, as illustrated below. This causes unexpect and unwanted behavior
        /// since no subsequenct calls to <see cref="ResumeAndRaiseChangedEvent"/> will be made by the customer.
        ///     SensorControl.StateFlags.Changed += StateFlagChangedHandler;
        ///     public void StateFlagChanged(object sender, SolmetorChangedEventArgs e)
        ///     {
        ///         <b>BAD: </b>SensorControl.StateFlags.SuspendChangedEvent();
        ///         if(StateFlag.Editing)
        ///         {
        ///             SensorControl.StateFlags.EndEditToolIfRunning();
        ///         }
        ///         // More code here, but the default SensorControl would never have hte Changed Event
        ///         // raised because SuspendChangedEvent was called that would not ever be rescinded
        ///         // by a subsequent call to ResumeAndRaiseChangedEvent
        ///     }
        ///     
        /// 		<b>GOOD:</b>SolmetorChangedEvent eventObj = (SolmetorChangedEvent) SensorControl.StateFlags;
        ///		eventObj.ResumeAndRaiseChangedEvent() // Called at some point after SensorControl.StateFlags.Changed
        ///		                                     // was raised ~ outside of the above StateFlagChanged function
        /// </example>
        void SuspendChangedEvent();

        /// <summary>
        /// This method resumes the <see cref="Changed"/> event from being raised, calling it a single time if it would have
        /// been called multiple times, then resuming the ability for the event to be raised on subsequent events.
        /// </summary>
        void ResumeAndRaiseChangedEvent();

        /// <summary>
        /// Indicates whether the event has been suspended, if so it returns a count of how many events have been suspended.
        /// If the value is greater than 0, the event is suspended.
        /// This value is only available for libraries and tests to verify the code behavior for the event, and should not be 
        /// used within the implementation when <see cref="SuspendChangedEvent"/> and <see cref="ResumeAndRaiseChangedEvent"/>
        /// methods are available.
        /// </summary>
        [Browsable(false)]
        int ChangedEventSuspended{get;}

        /// <summary>
        /// The StateFlags available for this sensor Control
        /// </summary>
        StateFlagsCollection StateFlags{get;}
    }

    /// <summary>
    /// Events come in -ing and -ed pairs for clear, insert, remove, replace and move. Clearing and
    /// Cleared use plain EventHandler; each other pair shares one delegate type.
    /// </summary>
    public interface ISolmetorCollectionEvents
    {
        event EventHandler Clearing;
        event EventHandler Cleared;
        event Cognex.InSight.Controls.Display.Internal.SolmetorCollectionInsertEventHandler InsertingItem;
        event Cognex.InSight.Controls.Display.Internal.SolmetorCollectionInsertEventHandler InsertedItem;
        event Cognex.InSight.Controls.Display.Internal.SolmetorCollectionRemoveEventHandler RemovingItem;
        event Cognex.InSight.Controls.Display.Internal.SolmetorCollectionRemoveEventHandler RemovedItem;
        event Cognex.InSight.Controls.Display.Internal.SolmetorCollectionReplaceEventHandler ReplacingItem;
        event Cognex.InSight.Controls.Display.Internal.SolmetorCollectionReplaceEventHandler ReplacedItem;
        event Cognex.InSight.Controls.Display.Internal.SolmetorCollectionMoveEventHandler MovingItem;
        event Cognex.InSight.Controls.Display.Internal.SolmetorCollectionMoveEventHandler MovedItem;
    }
    
    /// <summary>
    /// Modes come from SolmetorEditBrushMode, a Flags enum, so SetMode can receive a combination of bits
    /// rather than a single mode.
    /// </summary>
    internal interface ISolmetorEditableBrushGraphic
    {
        /// <summary>
        /// Gets the user readable name for this mode.
        /// Used in the RegionEditor.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Returns a list of valid mode options.
        /// Used in the ROI editor.
        /// </summary>
        IEnumerable<SolmetorEditBrushMode> GetModes();

        /// <summary>
        /// Set the mode of this graphic.
        /// </summary>
        void SetMode(SolmetorEditBrushMode mode);
    }

    public interface ISolmetorEditableGraphicMenuItemProvider
    {
        ISolmetorEditableGraphicMenuItemCollection GetCommands(SolmetorInSightDisplayInteractiveGraphics interactiveGraphics);
    }

    /// <summary>
    /// The Guid fixes this interface's COM identity, so changing it breaks any COM client built
    /// against it. TYPEFLAG_FHIDDEN and TYPEFLAG_FRESTRICTED hide the type from type-library
    /// browsers and from macro languages.
    /// </summary>
    [Guid ("4B5440C3-37F9-488e-9A2A-BC682CB9F131")]
    [EditorBrowsable (EditorBrowsableState.Never)]
    [InterfaceType (ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible (true)]
	[ComTypeFlags(System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FHIDDEN | System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FRESTRICTED)]
    public interface ISolmetorFilmstripInternal
    {
        /// <summary>
        /// With InterfaceIsIUnknown the COM vtable follows declaration order, so inserting,
        /// removing or reordering members here breaks existing COM callers.
        /// </summary>
        IntPtr AttachToWindow (IntPtr parentHandle);
        /// <summary>
        /// Dispose is declared directly, not through IDisposable, so a using statement cannot take
        /// this interface.
        /// </summary>
        void Dispose ();
        bool PreProcessMessage (IntPtr msg);
        Color BackColor { get; set; }
        Boolean Enabled{ get; set; }
        Size Size { get; set; }
        Cognex.InSight.Controls.Filmstrip.ISolmetorFilmQueue FilmQueue { get; set; }
        SolmetorStatusLevelStyle StatusLevelStyle { get; set; }
        Boolean ShowThumbnailImage { get; set; }
        Cognex.InSight.Controls.Filmstrip.SolmetorFilmstripScale HeightScale { get; set; }
        Int32 MaxThumbnailsDisplayed { get; }
        Int32 ThumbnailsDisplayed { get; }
        Boolean ShowSummary { get; set; }
    }
}
#pragma warning restore 1591
