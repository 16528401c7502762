using System;
using Cognex.Telvaren.Framework;

namespace Cognex.VisionView.Common
{
    /// <summary>
    /// Enumerates and provides flags for the available controls.
    /// </summary>
    [Flags]
    public enum TelvarenOperatorControls : int
    {
        /// <summary>
        /// The control for setting the connection to the sensor to online or offline.
        /// </summary>
        SoftOnline = 0x1,
        /// <summary>
        /// The soft trigger control.
        /// </summary>
        Trigger = 0x2,
        /// <summary>
        /// The focus control.
        /// </summary>
        Focus = 0x4,
        /// <summary>
        /// The control to enable selecting a new job for the sensor to run.
        /// </summary>
        ChangeJob = 0x8,
        /// <summary>
        /// The controls related to displaying queued results.
        /// </summary>
        ResultQueue = 0x10,
        /// <summary>
        /// The control to switch between configured sensor views.
        /// </summary>
        SwitchView = 0x20,
        /// <summary>
        /// The control to specify automatic reject behavior. 
        /// </summary>
        FilmstripRejectAction = 0x40,
        /// <summary>
        /// The control to save images to a file.
        /// </summary>
        FilmstripSaveImages = 0x80,
        /// <summary>
        /// The control to select the language used for the GUI.
        /// </summary>
        Language = 0x100,
        /// <summary>
        /// The control to save changes for the current job.
        /// </summary>
        SaveJob = 0x200,
        /// <summary>
        /// The control to modify image parameters including saturation, rotation, mirroring, and zoom.
        /// </summary>
        AdjustImage = 0x400,
        /// <summary>
        /// The controls to pan and zoom the resulting image.
        /// </summary>
        ZoomPan = 0x800,
        /// <summary>
        /// The control to rotate the resulting image.
        /// </summary>
        Rotate = 0x1000,
        /// <summary>
        /// The control to control the image saturation.
        /// </summary>
        Saturation = 0x2000,
        /// <summary>
        /// The controls related to displaying statistics for the focus calculation.
        /// </summary>
        FocusFeedback = 0x4000,
        /// <summary>
        /// The control to enable suppressing automatic save messages. 
        /// </summary>
        DisableAutoSaveWarnings = 0x10000,
        /// <summary>
        /// The control to enable the user to save the current job to a new location.
        /// </summary>
        SaveJobAs = 0x20000,
        /// <summary>
        /// Enables usage of the JobControl tab in the task pane
        /// </summary>
        JobControl = 0x40000,
        /// <summary>
        /// Enables usage of the "Edit" option on the task pane
        /// </summary>
        SensorConfiguration = 0x80000,
        /// <summary>
        /// Enables usage of the "Run time options" in the "Settings" tab
        /// </summary>
        RunTimeOptions = 0x100000,
        /// <summary>
        /// Enables usage of the "Set up" task when the sensor is offline
        /// </summary>
        SetupMode = 0x200000,
        /// <summary>
        /// Allow the user to delete a job from a sensor
        /// </summary>
        DeleteJob = 0x400000,
        /// <summary>
        /// Makes the tiled display behave exactly like the single display 
        /// </summary>
        DontUseLastSelectedViewInTiledMode = 0x800000,
        /// <summary>
        /// Hides the Force button
        /// </summary>
        DontUseForceConnection = 0x1000000,
        /// <summary>
        /// Hides the Sensor/Job Location menu option - should be used for most handhelds
        /// since a network connection can not be established for manipulating job files
        /// </summary>
        ChangeJobLocation = 0x2000000,
        /// <summary>
        /// Hides the Filmstrip option in the "Display" tab in the task pane when the user is in the Tiled display
        /// mode
        /// </summary>
        DontUseFilmstripInTiledMode = 0x4000000,
        /// <summary>
        /// Denotes all of the controls.
        /// </summary>
        All = ~0,
        // The names the VisionView screens (021) use: most name a control above under another
        // name and share its bit; the three after it have bits of their own.
        None = 0,
        OnlineControls = SoftOnline,
        OnlineOffline = SoftOnline,
        TriggerButton = Trigger,
        ViewSwitchButton = SwitchView,
        NextViewControl = SwitchView,
        LanguageButton = Language,
        ChangeLanguage = Language,
        ConfigButton = SetupMode,
        Setup = SetupMode,
        SetupMenu = SetupMode,
        NoUseLastSelectedViewInTiledMode = DontUseLastSelectedViewInTiledMode,
        RestoreDefaultSingleView = DontUseLastSelectedViewInTiledMode,
        NoUseFilmstripInTiledMode = DontUseFilmstripInTiledMode,
        FilmstripInTileMode = DontUseFilmstripInTiledMode,
        NoForceConnection = DontUseForceConnection,
        ForceConnect = DontUseForceConnection,
        TelvarenAllowChangeJob = ChangeJob,
        ChangeJobLoad = ChangeJob,
        TelvarenAllowSave = SaveJob,
        ChangeJobSave = SaveJob,
        TelvarenAllowSaveAs = SaveJobAs,
        ChangeJobSaveAs = SaveJobAs,
        TelvarenAllowDelete = DeleteJob,
        ChangeJobDelete = DeleteJob,
        TelvarenAllowLocation = ChangeJobLocation,
        ImageFocus = Focus,
        ImageSubViewChange = ZoomPan,
        ImageRotate = Rotate,
        FlipRotate = Rotate,
        AdjustImageControls = AdjustImage,
        EditImage = AdjustImage,
        FastJobSetup = JobControl,
        ComponentConfiguration = SensorConfiguration,
        CompositeQueue = ResultQueue,
        Filmstrip = ResultQueue,
        FilmstripNavigationControls = ResultQueue,
        CompositeQueueModifyRejectAction = FilmstripRejectAction,
        FilmstripRejectActions = FilmstripRejectAction,
        CompositeQueueSaveRecords = FilmstripSaveImages,
        SaveImagesControl = FilmstripSaveImages,
        ResultsQueueDisableAutoSaveWarnings = DisableAutoSaveWarnings,
        /// <summary>
        /// Adjust image is offered while several systems are shown.
        /// </summary>
        AdjustMultipleSystems = 0x8000,
        /// <summary>
        /// The reject actions chosen per system are remembered.
        /// </summary>
        RejectActionSystems = 0x8000000,
        /// <summary>
        /// Rejected images are saved automatically.
        /// </summary>
        FilmstripAutoSaveFailedReads = 0x10000000
    }
}
