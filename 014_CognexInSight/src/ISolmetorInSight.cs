using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    /// <summary>
    /// Specifies errors and warnings that may be reported by an In-Sight vision sensor.
    /// </summary>
    /// <remarks>
    /// This enumeration is used by the <see cref="SolmetorInSightMessageEventArgs.MessageId"/> property.
    /// </remarks>
    [Guid("E3129D54-5DF1-41A2-BF18-8E27BA6F4D31")]
    [Serializable]
    [ComVisible(true)]
    public enum SolmetorInSightMessageId
    {
        /// <summary>
        /// No error.
        /// </summary>
        None = 0,
        /// <summary>
        /// Too many dialogs open - close a few.
        /// </summary>
        TooManyDialogsError = 1963,

        /// <summary>
        /// Job is locked.
        /// </summary>
	    LockedJobError = 1966,

        /// <summary>
        /// Job failed to load. See inner exception for details.
        /// </summary>
        FileLoadError = 1967,
        /// <summary>
        /// Incorrect expression syntax.
        /// </summary>
        ExpressionSyntaxError = 1969,
        /// <summary>
        /// Expression is too large (probably exceeds 128K limit).
        /// </summary>
        ExpressionSizeError = 1970,
        /// <summary>
        /// Expression is too complex.
        /// </summary>
        ExpressionComplexityError = 1971,
        /// <summary>
        /// Memory allocation failure. Contact Cognex.
        /// </summary>
        MemoryAllocationError = 1972,
        /// <summary>
        /// Operation may not be performed inside a dialog.
        /// </summary>
        NotAllowedInDialogError = 1974,
        /// <summary>
        /// Too many spreadsheet cells. Contact Cognex.
        /// </summary>
        MaxCellsError = 1975,
        /// <summary>
        /// Deep cell reference depth, probably a bug in InSight Explorer.Contact Cognex.
        /// </summary>
        MaxReferenceDepthError = 1976,
        /// <summary>
        /// Circular reference error.
        /// </summary>
        CircularReferenceError = 1977,
        /// <summary>
        /// File delete error.
        /// </summary>
        FileDeleteError = 1978,
        /// <summary>
        /// File save error.
        /// </summary>
        FileSaveError = 1979,
        /// <summary>
        /// Could not save the job because some cells could not be allocated.
        /// </summary>
        SaveMemoryError = 1980,
        /// <summary>
        /// Unable to load a job with this old version.
        /// </summary>
        VersionLoadError = 1981,
        /// <summary>
        /// Cannot load this job because it uses a different In-Sight language.
        /// </summary>
        JobLanguageMismatch = 1982,
        /// <summary>
        /// Loading the job caused an error.
        /// </summary>
        JobContentsError = 1983,
        /// <summary>
        /// Job file load error.
        /// </summary>
        JobLoadError = 1984,
        /// <summary>
        /// Cannot modify a locked job.
        /// </summary>
        LockedJobLoadError = 1985,
        /// <summary>
        /// Incorrect password.
        /// </summary>
        ReadPermissionsError = 1986,
        /// <summary>
        /// Confirmation to over-write locked file.
        /// </summary>
        LockedJobSaveWarning = 1987,
        /// <summary>
        /// Confirmation to over-write locked file.
        /// </summary>
        LockedJobSaveWarning2 = 1988,
        /// <summary>
        /// Cannot modify this job because it is locked.
        /// </summary>
        PermissionDeniedError = 1989,
        /// <summary>
        /// Miscellaneous internal error.Contact Cognex.
        /// </summary>
        MiscError = 1993,
        /// <summary>
        /// Not enough memory to perform the operation.
        /// </summary>
        LowMemoryError = 1994,
        /// <summary>
        /// Cell names cannot contain blank rows.
        /// </summary>
        BlankRowsError = 1995,
    }
}

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// The COM source interface: the DispIds 1 to 8 are the contract with COM subscribers, so
    /// existing ones must not be renumbered.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("463FA70B-A051-47b1-8A03-E889EC28CE8F")]
    public interface ISolmetorInSightEvents
    {
        /// <summary>
        /// Occurs when the state of the In-Sight vision sensor is changed.
        /// </summary>
        ///
        [DispId(1)]
        void StateChanged(object sender, SolmetorStateChangedEventArgs e);
        /// <summary>
        /// Occurs when the contents of the spreadsheet results area are changed.
        /// </summary>
        [DispId(2)]
        void ResultsChanged(object sender, System.EventArgs e);
        /// <summary>
        /// Occurs when the state of the live acquisition is changed.
        /// </summary>
        [DispId(3)]
        void LiveAcquisitionChanged(object sender, System.EventArgs e);
        /// <summary>
        /// Occurs when the In-Sight vision sensor generates a message.
        /// </summary>
        [DispId(4)]
        void InSightMessage(object sender, SolmetorInSightMessageEventArgs e);
        /// <summary>
        /// Occurs when a sensor is connected or disconnected.
        /// </summary>
        [DispId(5)]
        void SensorChanged(object sender, System.EventArgs e);

        /// <summary>
        /// Occurs when a connect operation completes.
        /// </summary>
        [DispId(6)]
        void ConnectCompleted(object sender, SolmetorConnectCompletedEventArgs e);        
        /// <summary>
        /// Occurs when a load operation completes.
        /// </summary>
        [DispId(7)]
        void LoadCompleted(object sender, SolmetorLoadCompletedEventArgs e);
        /// <summary>
        /// Occurs when a save operation completes.
        /// </summary>
        [DispId(8)]
        void SaveCompleted(object sender, SolmetorSaveCompletedEventArgs e);
    }

    /// <summary>
    /// Describes an editor of OCR tool settings with lockable parameters
    /// </summary>
    [Guid("F404247C-4F50-4D8C-9750-05D545995D21")]
    public interface ISolmetorOcrMaxExpressionEditor
    {
        /// <summary>
        /// The cell holding the external font.
        /// </summary>
        SolmetorCellLocation ExternalFontLocation
        {
            // Read-only.
            get;
        }
        /// <summary>
        /// The cell holding the OCR settings.
        /// </summary>
        SolmetorCellLocation OcrMaxSettingsLocation
        {
            // Read-only.
            get;
        }
        /// <summary>
        /// when parameters are locked
        /// </summary>
        bool IsParameterReadOnly(SolmetorOcrMaxAutoTune.LockableParameter lockableParameter);
        /// <summary>
        /// enum of the possible locked parameters for this tool
        /// </summary>
        SolmetorOcrMaxAutoTune.LockableParameter[] ReadOnlyParameters
        {
            // Read-only.
            get;
        }
        /// <summary>
        /// Gets the localized names and help strings for a given parameter
        /// </summary>
        bool GetLocalizedNameAndHelpText(SolmetorOcrMaxAutoTune.LockableParameter lockableParam, out string name, out string help);

        ///<summary>
        /// Upate settings based on if the parameters should be locked or not
        ///</summary>
        void UpdateSettings(string ocrMaxSettings, SolmetorOcrMaxAutoTune.SpaceSettings spacingArguments);
    }

    /// <summary>
    /// Hidden from COM; the arguments carry a float value.
    /// </summary>
    [ComVisible(false)]
    public delegate void ArgFloatEventHandler(object sender, ArgFloatEventArgs e);
    /// <summary>
    /// Hidden from COM; the arguments carry an int value.
    /// </summary>
    [ComVisible(false)]
    public delegate void ArgIntegerEventHandler(object sender, ArgIntegerEventArgs e);
    /// <summary>
    /// Hidden from COM; the arguments carry a string value.
    /// </summary>
    [ComVisible(false)]
    public delegate void ArgStringEventHandler(object sender, ArgStringEventArgs e);
}
