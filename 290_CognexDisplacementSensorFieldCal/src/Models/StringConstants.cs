using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;

namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    /// <summary>
    /// Static, so it cannot be instantiated or derived from, and members are reached as
    /// StringConstants.NAME. Internal members are visible only inside this assembly, while public
    /// ones can be referenced from other assemblies.
    /// </summary>
    public static class StringConstants
    {
        #region TITLE expressions

        /// <summary>
        /// Short captions for error dialogs, kept separate from the message bodies further down, so
        /// a caption and a message are chosen independently by the caller.
        /// </summary>
        internal const string TITLE_LOADPREFFILEERROR = "Preference File Error";
        internal const string TITLE_LOADPROPFILEERROR = "Properties File Error";
        internal const string TITLE_LOADSENSORSFILEERROR = "Sensors File Error";
        internal const string TITLE_SETUPERROR = "Setup Error";
        internal const string TITLE_NOTIFICATION = "Notification";
        internal const string TITLE_FILEDIRERROR = "File or Directory Error";
        internal const string TITLE_LOADSETUPERROR = "Load Setup Error";
        internal const string TITLE_LOADCALERROR = "Load Calibration File Error";
        internal const string TITLE_REQUEST = "Request";
        internal const string TITLE_SELECTCOMMCARDERROR = "Selecting Comm Card";
        internal const string TITLE_TRIGGERTYPEERROR = "Setting Trigger Type";
        internal const string TITLE_TRIGGERLINEERROR = "Setting Trigger Line";
        internal const string TITLE_VERTICALSCANNOTSUCCESSFUL = "Vertical Scan Not Successful";
        internal const string TITLE_HORIZONTALSCANNOTSUCCESSFUL = "Horizontal Scan Not Successful";
        internal const string TITLE_MOVEERROR = "Move Error";
        internal const string TITLE_VALIDATIONERROR = "Validation Error";
        internal const string TITLE_MELDINGERROR = "Melding Error";
        internal const string TITLE_RENDERERROR = "Rendering Error";
        internal const string TITLE_DETECTENCODERERROR = "Detecting Encoder Parameters Error";
        internal const string TITLE_DETECTACQERROR = "Detecting Acquisition Parameters Error";
        internal const string TITLE_SAVECALERROR = "Saving Calibration File Error";
        internal const string TITLE_LICENSINGERROR = "Licensing Error";
        internal const string TITLE_CALIBRATIONERROR = "Calibration Error";
        internal const string TITLE_SAVEDIAG = "Saving Diagnostics Error";
        internal const string TITLE_PROCESSINGERROR = "Processing Parameters Error";
        internal const string TITLE_LOADPLUGINERROR = "Load Plugin Error";
        internal const string TITLE_FLASHLASEERROR = "Flash Laser Error";
        internal const string TITLE_REMOVESENSORERROR = "Removing Sensor Error";
        internal const string TITLE_INITIALIZESENSORERROR = "Initialize Sensor Error";
        internal const string TITLE_SAVEVALIDATIONREPORTERROR = "Save Validation Report Error";

        /// <summary>
        /// The first four of these end with an ellipsis and describe work still running rather than
        /// a failure, unlike the error captions above; TITLE_PREPARINGSCAN, TITLE_WARNING and
        /// TITLE_SENSORINFO have no ellipsis.
        /// </summary>
        internal const string TITLE_RENDER = "Rendering Images...";
        internal const string TITLE_MELD = "Melding Images...";
        internal const string TITLE_VALIDATION = "Validation in progress...";
        internal const string TITLE_CALIBRATIONINPROGRESS = "Calibration in progress...";
        internal const string TITLE_PREPARINGSCAN = "Preparing for Scan";
        internal const string TITLE_WARNING = "Warning";
        internal const string TITLE_SENSORINFO = "Collecting Sensors Info";
        #endregion

        #region SETUP expressions

        /// <summary>
        /// Literals joined with + are folded into a single string by the compiler, so the
        /// expression is still a valid const. This message breaks its line with a lone "\n",
        /// whereas the multi-line messages after it use "\r\n".
        /// </summary>
        internal const string SETUP_UNABLETOLOADSENSORS = "Unable to load sensors file." + "\n" + "Contact Cognex Tech Support.";
        internal const string SETUP_UNABLETOLOADPREF = "Unable to load preference file. It will be recreated.";
        internal const string SETUP_UNABLETOLOADPROPS = "Unable to load properties file. It will be recreated.";
        /// <summary>
        /// SETUP_NODS, SETUP_HARDWAREINUSE and SETUP_ISSUESWITHSENSORS tell the user the
        /// application is exiting; the text alone ends nothing, so the code that shows it is what
        /// must close the application.
        /// </summary>
        internal const string SETUP_NODS = "DS sensors were not found, exiting the application.";
        internal const string SETUP_HARDWAREINUSE = "Hardware is in use, exiting the application. Close other applications, make sure the sensors are connected properly, then re-launch.";
        /// <summary>
        /// The two setup/calibration "not found" messages share the same second line, separated
        /// from the first by an explicit carriage return and line feed.
        /// </summary>
        internal const string SETUP_FIELDCALFILENOTFOUND = "Field calibration file was not found." + "\r\n" + "It may have been renamed or deleted.";
        internal const string SETUP_FILENOTFOUND = "Setup file was not found." + "\r\n" + "It may have been renamed or deleted.";
        internal const string SETUP_UNABLETOLOADSETUPFILE = "Unable to load setup file.";
        internal const string SETUP_UNABLETOLOADCALFILE = "Unable to load calibration file.";
        /// <summary>
        /// States the rule that a multi-sensor selection must all be one model;
        /// SETUP_SENSORALREADYINLIST covers the duplicate-selection case of the same list.
        /// </summary>
        internal const string SETUP_DIFFERENTSENSORTYPES = "All selected sensors need to be of the same model.";
        internal const string SETUP_SENSORALREADYINLIST = "Selected sensor is already on the List.";
        internal const string SETUP_ISSUESWITHSENSORS = "Issues with the sensor(s), exiting the application. Close other applications, make sure the sensors are connected properly, then re-launch.";
        internal const string SETUP_UNABLETOFLASHLASER = "Unable to flash the laser.";
        internal const string SETUP_UNABLETOINITIZLIZESENSORS = "Unable to initialize the sensors.";
        internal const string SETUP_NOCOMMCARD = "Cognex Communication card found was not found.";
        internal const string SETUP_TRIGGERTYPE = "Unable to set the trigger type.";
        internal const string SETUP_TRIGGERLINE = "Unable to set the trigger line.";
        /// <summary>
        /// SETUP_MISMATCHSETUPCALFILES and SETUP_INVALIDCALFILE each name the remedy after a colon:
        /// reload a matching pair, or calibrate again.
        /// </summary>
        internal const string SETUP_MISMATCHSETUPCALFILES = "Calibration used a different setup: Load matched setup and calibration.";
        internal const string SETUP_INVALIDCALFILE = "Invalid field calibration file (deprecated): Repeat calibration.";
        /// <summary>
        /// The count 0 is written into the text itself rather than formatted in, so this message is
        /// only correct for an empty setup.
        /// </summary>
        internal const string SETUP_0SENSORS = "There are 0 sensors in this setup.";
        internal const string SETUP_NULLFIFO = "One or more fifos in this setup are null.";
        /// <summary>
        /// SECURITY_ messages name missing license bits. Five of them, these first four and
        /// SECURITY_VXCAMBIT_248MULTI, say the application exits. The 48MULTI, 8MULTI and MULTI
        /// variants and the three 3D display and validation messages do not, so the text does not
        /// decide whether the caller exits.
        /// </summary>
        internal const string SECURITY_VXCAMDSGIGE = "VisionPro.CamDSGige bit is missing. Exiting the application.";
        internal const string SECURITY_VXBLOB = "VisionPro.Blob bit is missing. Exiting the application.";
        internal const string SECURITY_VX3DRANGETOOLS = "VisionPro.3DRangeTools bit is missing. Exiting the application.";
        internal const string SECURITY_VX3DLOCATE = "VisionPro.3DLocate bit is missing. Exiting the application.";
        /// <summary>
        /// The four VXCAMBIT messages narrow in steps: each drops the first option of the one
        /// before. For example, the 48MULTI text lists VxCam4, VxCam8 and VxCamMulti, and the MULTI
        /// text lists only VxCamMulti.
        /// </summary>
        internal const string SECURITY_VXCAMBIT_248MULTI = "One of the following bits: VxCam2, VxCam4, VxCam8, or VxCamMulti is required. Exiting the application.";
        internal const string SECURITY_VXCAMBIT_48MULTI = "One of the following bits: VxCam4, VxCam8, or VxCamMulti is required.";
        internal const string SECURITY_VXCAMBIT_8MULTI = "One of the following bits: VxCam8 or VxCamMulti is required.";
        internal const string SECURITY_VXCAMBIT_MULTI = "The VxCamMulti is required.";
        internal const string SECURITY_VX3DSTITCH_VX3DDISPLAY = "License bits for the 3D Display and validation are missing.";
        internal const string SECURITY_VX3DSTITCH = "License bit for validation is  missing.";
        internal const string SECURITY_VX3DDISPLAY = "License bit for the 3D Display is  missing.";
        /// <summary>
        /// A warning rather than an exit message: the text allows the application to continue with
        /// more sensors than bits.
        /// </summary>
        internal const string SETUP_DSMORETHANBITS = "There are more DS sensors than available bits, this could result in loading errors.";

        #endregion

        #region CALIBRATION expression

        /// <summary>
        /// Ends with ": " and has no {0} placeholder, so the diagnostic file path is meant to be
        /// concatenated directly after it rather than passed through string.Format.
        /// </summary>
        internal const string CALIBRATION_FAILED = "Computing calibration failed, restarting the calibration process. Diagnostic file can be found at: ";
        internal const string CAL_SAVEERROR = "Unable to save calibration file";
        #endregion

        #region VALIDATION expressions

        /// <summary>
        /// Internal validation messages. VAL_UNRESOLVEDSENSOR and VAL_NOSUBOBJECT differ only by
        /// "cameras" versus "camera".
        /// </summary>
        internal const string VAL_MUSTVALIDATE = "Must validate first.";
        internal const string VAL_SAVEERROR = "Unable to save the validation report.";
        internal const string VAL_UNRESOLVEDSENSORAFTERMELDING = "Melding error: one or more frustum(s) are missing. Reposition calibration target and repeat.";
        internal const string VAL_UNRESOLVEDSENSOR = "Calibration target did not pass under one or more cameras. Reposition calibration target and repeat.";
        internal const string VAL_UNCALIBRATEDSUBOBJECTID = "One or more sensors failed to find a frustum that was part of the original calibration. Reposition calibration target and repeat.";
        internal const string VAL_NOSUBOBJECT = "Calibration target did not pass under one or more camera. Reposition calibration target and repeat.";
        internal const string VAL_DUPLICATESUBOBJECTID = "Calibration target is badly configured: Make sure each frustum has a unique ID.";
        /// <summary>
        /// Tells the user that pressing OK leads to a second dialog with exception details, so the
        /// code showing it needs to show that dialog next.
        /// </summary>
        internal const string VAL_LOWLEVELEXCEPTION = "An Exception occurred during Validation." + "\r\n" + "Hit <OK> to view the Low-Level Exception dialog.";

        /// <summary>
        /// Unlike the internal VAL_ strings, these ERROR_ members are public, and each suffix after
        /// ERROR_ spells a calibration tool exception name. A public const is copied into every
        /// assembly that references it when that assembly compiles, so changed text reaches those
        /// assemblies only after they are rebuilt.
        /// </summary>
        public const string ERROR_CalibrationToolDuplicateSubobjectsException = "Duplicate frustum IDs have been detected in a single image";
        public const string ERROR_CalibrationToolNotEnoughResolvedSubobjectsException = "Not enough resolved frustums were detected in an image";
        /// <summary>
        /// Two lines split by "\r\n": the rule for vertical scans, then what the user should do.
        /// </summary>
        public const string ERROR_CalibrationToolNotEnoughSubojectsException = "For vertical scans, the entire calibration target must be seen by at least one sensor." + "\r\n" + "Check the position of the calibration target and try again.";
        public const string ERROR_CalibrationToolUnresolvedSensorException = "For horizontal scans, the calibration target must be visible to all sensors during the scan." + "\r\n" + "Check the position of the calibration target and try again.";
        public const string ERROR_CalibrationToolUnresolvedSubobjectException = "One or more frustums were unresolved or not found in the reference frustums' list";
        /// <summary>
        /// The longest ERROR_ text, with three sentences after its line break. The last one
        /// escalates from retrying the scan to restarting the calibration if the error repeats.
        /// </summary>
        public const string ERROR_CalibrationToolHorizontalUnreferencedSubobjectIdException = "For horizontal scans, the calibration target must be visible to all sensors during the scan and each frustum seen must also be in a vertical scan." + "\r\n" + "Check the position of the calibration target and try again. If this error happens multiple times, restart the calibration.";
        /// <summary>
        /// Same text as ERROR_CalibrationToolNotEnoughSubojectsException, so the two conditions
        /// look identical to the user.
        /// </summary>
        public const string ERROR_CalibrationToolVerticalUnreferencedSubobjectIdException = "For vertical scans, the entire calibration target must be seen by at least one sensor." + "\r\n" + "Check the position of the calibration target and try again.";

        #endregion

        #region DETECT expressions

        /// <summary>
        /// DETECT_ messages end with the action the user takes, "click retry", or a pointer to the
        /// troubleshooting guide.
        /// </summary>
        internal const string DETECT_NOENCODERSIGNAL = "No encoder signal detected: Check encoder wiring and signal, then click retry.";
        internal const string DETECT_SCANLENGTHTOOLONG = "Scan length is too long: Check encoder wiring and signal, then click retry.";
        internal const string DETECT_ENELBEVEXRUN = "Encoder overrun: Reduce motion speed to match or fall below motion scan. See troubleshooting guide for guidance.";

        #endregion

        #region PLUGIN expressions

        /// <summary>
        /// Messages raised while loading a motion plug-in. MOVETOSTARTERROR also sits in this
        /// region.
        /// </summary>
        internal const string PLUGIN_INCOMPATIBLE = "Incompatible plugin: Choose correct, up-to-date plugin.";
        internal const string PLUGIN_ASSEMBLYALREADYLOADED = "Plugin assembly is either invalid or already loaded.";
        /// <summary>
        /// Same text as PLUGIN_ASSEMBLYALREADYLOADED, so the user cannot tell which of the two
        /// cases occurred.
        /// </summary>
        internal const string PLUGIN_ALREADYLOADED = "Plugin assembly is either invalid or already loaded.";
        internal const string PLUGIN_NOTCONNECTED = "Motion controller not connected: Connect motion controller to match plugin parameters.";
        internal const string MOVETOSTARTERROR = "Move to start position failed.";

        #endregion

        #region WARNING expression

        /// <summary>
        /// Public warning texts. The three SetupAlreadyLoaded variants share their first line and
        /// differ only in the action named after "\r\n".
        /// </summary>
        public const string WARNING_Cognex_DisplacementSensorFieldCalibration_App_Already_Running = "Cognex Displacement Sensor Field Calibration application is already running";
        public const string WARNING_SetupAlreadyLoaded_NeedToQuitAndReloadDifferentSetup = "A setup has already been loaded." + "\r\n" + "Quit the application to load a different setup.";
        public const string WARNING_SetupAlreadyLoaded_NeedToQuitToCreateNewSetup = "A setup has already been loaded." + "\r\n" + "Quit the application to create a new setup.";
        public const string WARNING_SetupAlreadyLoaded_NeedToQuitToLoadExistingSetup = "A setup has already been loaded." + "\r\n" + "Quit the application to load an existing setup.";
        public const string WARNING_Header_EncoderRateVariabilityTooHigh = "Encoder rate variability is too high";
        /// <summary>
        /// The doubled "\r\n" leaves a blank line between the problem and the instruction. The
        /// conveyor and linear-stage versions differ only in asking for motion speed versus travel
        /// distance.
        /// </summary>
        public const string WARNING_Conveyor_EncoderRateVariabilityTooHigh = "The application cannot complete the target scan because the encoder pulses are too irregular." + "\r\n" + "\r\n" + "Click OK, specify your conveyor motion speed in the setup window, and then repeat this scan.";
        public const string WARNING_LinearStage_EncoderRateVariabilityTooHigh = "The application cannot complete the target scan because the encoder pulses are too irregular." + "\r\n" + "\r\n" + "Click OK, specify your stage travel distance in the setup window, and then repeat this scan.";
        public const string WARNING_ValidationScanMissingFrutrum = "Validation scan does not have a frustrum visible in every sensor.";
        /// <summary>
        /// Messages for a scan that could not be captured. Each names one cause taken from its
        /// text: acquisition-start timeout, encoder overrun, an abnormal acquisition error or a
        /// hardware timing error.
        /// </summary>
        public const string WARNING_CogAcqTimeoutExceptionOccurred = "A new scan could not be captured due to a timeout waiting for the acquisition to start.";
        public const string WARNING_CogAcqEnelbeVexrunOccurred = "A new scan could not be captured due to encoder overrun.";
        public const string WARNING_AutoConfigurationToolTimeoutExceptionOccurred = "A timeout occurred while completing one pass to measure stage.";
        public const string WARNING_CogAcqAbnormalExceptionOccurred = "A new scan could not be captured due to an abnormal error in acquisition.";
        public const string WARNING_CogAcqTimingExceptionOccured = "A new scan could not captured due to a hardware timing error.";
        #endregion

        /// <summary>
        /// Must stay declared above VERSION_STRING. Static readonly initializers run in textual
        /// order, so if the two were swapped, string.Format would receive null and produce "DS
        /// Field Calibrator Version ." instead of the number.
        /// </summary>
        public static readonly string VERSION_NUMBER = "9.22";
        /// <summary>
        /// Built at run time by string.Format, which a const cannot call. With VERSION_NUMBER as
        /// "9.22" the result is "DS Field Calibrator Version 9.22.", including the trailing period
        /// from the format string.
        /// </summary>
        public static readonly string VERSION_STRING = string.Format("DS Field Calibrator Version {0}.", VERSION_NUMBER);
        /// <summary>
        /// Static readonly rather than const, so referencing assemblies read the current value at
        /// run time instead of a copy made when they compiled.
        /// </summary>
        public static readonly string COPYRIGHT = "Copyright (C) 2001-2024 Cognex Corporation. All rights reserved.";

        #region Wizard strings

        /// <summary>
        /// MOVESTAGEPROMPT ends with "the following steps:", and MOVEINSTRUCTION1 to 3 are those
        /// steps. Each step carries its own "1.   " style number with three spaces, so they are
        /// shown in order under the prompt without extra numbering.
        /// </summary>
        internal const string MOVESTAGETITLE = "Motion and image acquisition...";
        internal const string MOVESTAGEPROMPT = "Synchronize motion and image acquisition using the following steps:";
        internal const string MOVEINSTRUCTION1 = "1.   Reset the motion to the start position";
        internal const string MOVEINSTRUCTION2 = "2.   Activate the timer";
        internal const string MOVEINSTRUCTION3 = "3.   Begin moving to the end position once the timer reaches zero";

        internal const string MOVESTAGETOSTART = "Move the system to the start position then click OK.";
        /// <summary>
        /// A numbered pair: step 1 is moving to start and waiting for the system to stop, and step
        /// 2 is clicking OK and then moving, so acquisition begins only after OK.
        /// </summary>
        internal const string MOVESTAGETOSTART1 = "1.   Move the system to the start position. Wait until system stops moving.";
        internal const string MOVESTAGETOEND1 = "2.   Click OK and begin moving system to end position to start acquisition.";
        internal const string MOVESTAGETOEND = "After you click OK, move the system to the end position.";
        internal const string CAL_MOVESTAGETOSTART = "When you are ready to move the system, click OK, then move the system to the end position.";
        /// <summary>
        /// Two lines joined with "\r\n". The second asks the user to click OK only after the system
        /// is at the start position.
        /// </summary>
        internal const string VAL_MOVESTAGETOSTART = "You must move the system to the start position before validation." + "\r\n" + "Click OK after you have moved the system.";
        internal const string CAL_BEGINSCAN = "Before to the target reaches the sensor position, click OK to begin the scan.";
        internal const string CAL_TITLEVERTICALSCAN = "Start vertical scan...";
        internal const string CAL_TITLEHORIZONTALSCAN = "Start horizontal scan...";
        /// <summary>
        /// Conveyor-style prompts for validation: release the target first, then click OK when it
        /// reaches the start position; VAL_BEGINSCAN2 does the same before the horizontal scan.
        /// </summary>
        internal const string VAL_BEGINSCAN = "Release the target on the conveyor." + "\r\n" + "When it reaches the start position click OK.";
        internal const string VAL_BEGINSCAN2 = "When the calibration target is before the Sensors," + "\r\n" + "Hit OK to begin the horizontal scan.";


        /// <summary>
        /// Phrased as a yes/no question and warns that loading the plug-in moves the system, so it
        /// suits a confirmation dialog shown before loading.
        /// </summary>
        internal const string PLUGINGNOTE = "When the Plug-in is loaded, the system will move to the start position." + "\r\n" + "\r\n" + "Are you sure that you want to load the Plug-in?";
        internal const string SETUP_TRIGGERLINEQUESTION = "Do you want to use the DS1000 output bank trigger line" + "\r\n" + "which requires the Cognex Communication card 24A?";
        /// <summary>
        /// Ends with a space so the trigger line value can be appended directly, for example a
        /// value of 2 gives "Trigger line set to 2".
        /// </summary>
        internal const string SETUP_TRIGGERLINENUMBER = "Trigger line set to ";

        #endregion

        #region Progress indicator strings

        /// <summary>
        /// Progress captions, most ending with an ellipsis to show ongoing work;
        /// CLICK_TO_LOAD_PLUGIN is the only public member of this region.
        /// </summary>
        internal const string ACQUIREIMAGE = "Acquiring Image...";
        internal const string MEASUREFRUSTUMFEATURES = "Measuring frustum features...";
        internal const string MOVETOSTARTPOSITION = "Moving to start position...";
        internal const string VAL_FINDINGFRUSTUMS = "Finding frustums features and comparing feature positions...";
        internal const string COMPLETEONEPASS = "Completing encoder scan to measure stage...";
        internal const string CALIBRATIONINPROGRESS = "The calibration may take a few minutes to calculate...";
        internal const string LOADSETUPFILE = "Loading setup file...";
        internal const string INITIALIZESENSORS = "Initializing selected sensors...";
        internal const string COMBININGIMAGE = "Combining images...";
        internal const string LOADCALFILE = "Loading calibration file...";
        internal const string SAVINGSETUPFILE = "Saving setup configuration file...";
        internal const string DETECTACQPARAMS = "Acquiring scan to determine acquisition parameters...";
        internal const string SEARCHINGFORSENSORS = "Searching for sensors on the network...";
        internal const string MOVINGTOENDPOSITION = "Moving to end position...";
        public const string CLICK_TO_LOAD_PLUGIN = "<--- Click to load a plug-in";

        #endregion

        #region GUI expressions
        /// <summary>
        /// Public GUI texts for the start and recalibration screens.
        /// </summary>
        public const string READY_TO_CALIBRATE = "Ready to calibrate.";
        public const string CREATE_NEW_FIELD_CALIBRATION = "Would you like to create a new field calibration?";
        /// <summary>
        /// Each "\\" is an escaped single backslash, so the sample path appears with single
        /// backslashes. The %...% environment variable reference is kept literally; nothing in this
        /// class expands it.
        /// </summary>
        public const string PLUGIN_TEXT = "During calibration, you will  need to repeatedly move your stage a fixed distance and return it to a consistent 'start' position. If you have created a software plug-in that can control your stage" + "\r\n" + "(see the sample project installed at %VPRO_ROOT%\\samples\\Programming\\DSFieldCalibration\\MotionControllerPlugin\\C#)," + "\r\n" + "the application will perform these stage motions automatically. If you do not have a plug-in, the application will prompt you to move your stage manually.";
        public const string CREATE_NEW_FIELD_CALIBRATION_OR_LOAD_EXISTING = "Would you like to create a new field calibration or load an existing one?";
        /// <summary>
        /// LAST_CALIBRATION_CREATED_ON, CALIBRATION_DATE, LAST_CALIBRATION_CREATED_ON_2 and
        /// VALIDATION_OF_CALIBRATION_CREATED_ON end with ": ", and LAST_CALIBRATION and CREATED_ON
        /// end with ": " too, so a value such as a calibration timestamp is concatenated after
        /// them.
        /// </summary>
        public const string LAST_CALIBRATION_CREATED_ON = "The last calibration was created on: ";

        public const string CALIBRATION_DATE = "Calibration Date: ";

        public const string LAST_CALIBRATION_CREATED_ON_2 = "Last calibration created on: ";

        public const string LAST_CALIBRATION = "Last calibration: ";
        public const string CREATED_ON = "created on: ";

        public const string VALIDATION_OF_CALIBRATION_CREATED_ON = "Validation of calibration created on: ";

        /// <summary>
        /// The confirmation text for replacing an existing calibration; YES_RECALIBRATE below reads
        /// as its matching button caption.
        /// </summary>
        public const string WANT_TO_REPLACE_CALIBRATION = "Are you sure you want to replace this calibration with a new one?";
        public const string MOVE_STAGE_TO_START_POSITION = "The system needs to be moved to the start position.";
        public const string CLICK_CONTINUE_BEGIN_NEW_CALIBRATION = "Click Continue to move the system and begin the a new calibration.";

        /// <summary>
        /// Short button captions; changing them can change button widths in the layout that
        /// displays them.
        /// </summary>
        public const string CONTINUE = "Continue";
        public const string YES_CALIBRATE = "Yes, Calibrate";
        public const string YES_RECALIBRATE = "Yes, Recalibrate";
        #endregion

        #region Sensor Orientation expressions
        /// <summary>
        /// The two leading spaces are part of the value and offset the arrow text from whatever
        /// precedes it; comparisons against these strings must include them.
        /// </summary>
        public const string LENS_TO_LASER = "  Lens --> Laser";
        public const string LASER_TO_LENS = "  Laser --> Lens";

        #endregion

        #region Encoder Communication expression

        /// <summary>
        /// Fragments meant for concatenation: THE_STAGE_HAS_TRAVELLED ends with a space, HORIZONTAL
        /// starts with one, and VERTICAL is padded on both sides around a slash, so a value placed
        /// before each stays separated.
        /// </summary>
        public const string THE_STAGE_HAS_TRAVELLED = "The stage has travelled ";
        public const string ENCODER_TICKS = "Encoder ticks:";
        public const string HORIZONTAL = " horizontal";
        public const string VERTICAL = " vertical / ";

        #endregion

        #region Image expressions

        /// <summary>
        /// WPF pack-style resource paths of the form "/AssemblyName;component/path". They resolve
        /// only if that assembly name matches the built assembly and the PNG is compiled into it as
        /// a resource. A wrong name fails when the image loads, not at compile time.
        /// </summary>
        public const string SENSORMODEL_MOTION_UNKNOWN_LASER_TO_LENS_IMAGE_URL = "/Cognex.DisplacementSensorFieldCalibrator;component/Resources/CognexSensor_LaserToLens_32x115_DS_Unknown.png";
        public const string SENSORMODEL_MOTION_UNKNOWN_LENS_TO_LASER_IMAGE_URL = "/Cognex.DisplacementSensorFieldCalibrator;component/Resources/CognexSensor_LensToLaser_32x115_DS_Unknown.png";


        public const string SENSORMODEL_MOTION_DS925_LASER_TO_LENS_IMAGE_URL = "/Cognex.DisplacementSensorFieldCalibrator;component/Resources/CognexSensor_LaserToLens_32x115_DS925.png";
        public const string SENSORMODEL_MOTION_DS925_LENS_TO_LASER_IMAGE_URL = "/Cognex.DisplacementSensorFieldCalibrator;component/Resources/CognexSensor_LensToLaser_32x115_DS925.png";


        public const string SENSORMODEL_MOTION_DS1050_LASER_TO_LENS_IMAGE_URL = "/Cognex.DisplacementSensorFieldCalibrator;component/Resources/CognexSensor_LaserToLens_32x115_DS1050.png";
        public const string SENSORMODEL_MOTION_DS1050_LENS_TO_LASER_IMAGE_URL = "/Cognex.DisplacementSensorFieldCalibrator;component/Resources/CognexSensor_LensToLaser_32x115_DS1050.png";

        public const string SENSORMODEL_MOTION_DS1101_LASER_TO_LENS_IMAGE_URL = "/Cognex.DisplacementSensorFieldCalibrator;component/Resources/CognexSensor_LaserToLens_32x115_DS1101.png";
        public const string SENSORMODEL_MOTION_DS1101_LENS_TO_LASER_IMAGE_URL = "/Cognex.DisplacementSensorFieldCalibrator;component/Resources/CognexSensor_LensToLaser_32x115_DS1101.png";

        public const string SENSORMODEL_MOTION_DS1101R_LASER_TO_LENS_IMAGE_URL = "/Cognex.DisplacementSensorFieldCalibrator;component/Resources/CognexSensor_LaserToLens_32x115_DS1101R.png";
        public const string SENSORMODEL_MOTION_DS1101R_LENS_TO_LASER_IMAGE_URL = "/Cognex.DisplacementSensorFieldCalibrator;component/Resources/CognexSensor_LensToLaser_32x115_DS1101R.png";


        public const string SENSORMODEL_MOTION_DS1300_LASER_TO_LENS_IMAGE_URL = "/Cognex.DisplacementSensorFieldCalibrator;component/Resources/CognexSensor_LaserToLens_32x115_DS1300.png";
        public const string SENSORMODEL_MOTION_DS1300_LENS_TO_LASER_IMAGE_URL = "/Cognex.DisplacementSensorFieldCalibrator;component/Resources/CognexSensor_LensToLaser_32x115_DS1300.png";

        /// <summary>
        /// The L4000 files have no size or model suffix, and the L38 pair points to the very same
        /// two files, so both families show identical images.
        /// </summary>
        public const string SENSORMODEL_MOTION_L4000_LASER_TO_LENS_IMAGE_URL = "/Cognex.DisplacementSensorFieldCalibrator;component/Resources/L4000LaserToLens.png";
        public const string SENSORMODEL_MOTION_L4000_LENS_TO_LASER_IMAGE_URL = "/Cognex.DisplacementSensorFieldCalibrator;component/Resources/L4000LensToLaser.png";
        public const string SENSORMODEL_MOTION_L38_LASER_TO_LENS_IMAGE_URL = "/Cognex.DisplacementSensorFieldCalibrator;component/Resources/L4000LaserToLens.png";
        public const string SENSORMODEL_MOTION_L38_LENS_TO_LASER_IMAGE_URL = "/Cognex.DisplacementSensorFieldCalibrator;component/Resources/L4000LensToLaser.png";
        #endregion

        #region Sensor Model expressions

        /// <summary>
        /// Plain model name strings; matching against them with default string equality is exact
        /// and case-sensitive, so "ds925" would not equal SENSOR_MODEL_DS925.
        /// </summary>
        public const string SENSOR_MODEL_DS925 = "DS925";
        public const string SENSOR_MODEL_DS950 = "DS950";
        public const string SENSOR_MODEL_DS1050 = "DS1050";
        public const string SENSOR_MODEL_DS1101 = "DS1101";
        public const string SENSOR_MODEL_DS1101R = "DS1101R";
        public const string SENSOR_MODEL_DS1300 = "DS1300";
        public const string SENSOR_MODEL_L4050 = "L4050";
        public const string SENSOR_MODEL_L4100 = "L4100";
        public const string SENSOR_MODEL_L4300 = "L4300";
        public const string SENSOR_MODEL_L38_33 = "L38-33";
        public const string SENSOR_MODEL_L38_50 = "L38-50";
        public const string SENSOR_MODEL_L38_100 = "L38-100";
        public const string SENSOR_MODEL_L38_300 = "L38-300";
        public const string SENSOR_MODEL_L38_500 = "L38-500";

        #endregion

        #region File name expressions
        /// <summary>
        /// Each fragment starts with a backslash and is meant to be appended to a base folder by
        /// concatenation. Path.Combine would treat a second part that starts with a separator as
        /// rooted and drop the base, so it does not suit these values.
        /// </summary>
        public const string APP_SENSORS_FILE_PARTIAL_FILEPATH = "\\bin\\Sensors.xml";
        public const string APP_PREFERENCES_FILE_PARTIAL_FILEPATH = "\\Cognex\\DS Field Calibrator\\Prefs.xml";
        public const string APP_PROPERTIES_FILE_PARTIAL_FILEPATH = "\\Cognex\\DS Field Calibrator\\Props.xml";
        public const string DIAGNOSTIC_ARCHIVE_FILE_PARTIAL_FILEPATH = "\\Cognex\\DS Field Calibrator\\DSFieldCalibratorDiagnosticArchive.zip";
        /// <summary>
        /// The three folder fragments are identical and equal COGNEX_FOR_FILEPATH +
        /// DS_FIELD_CALIBRATOR_FOR_FILEPATH; editing one set without the other would make the two
        /// ways of building the folder disagree.
        /// </summary>
        public const string SETUP_FILE_PARTIAL_FILEPATH = "\\Cognex\\DS Field Calibrator";
        public const string CALIBRATION_FILE_PARTIAL_FILEPATH = "\\Cognex\\DS Field Calibrator";
        public const string VALIDATION_FILE_PARTIAL_FILEPATH = "\\Cognex\\DS Field Calibrator";

        public const string COGNEX_FOR_FILEPATH = "\\Cognex";
        public const string DS_FIELD_CALIBRATOR_FOR_FILEPATH = "\\DS Field Calibrator";
        /// <summary>
        /// Each file type includes its leading dot, so prefix plus file type joins with no
        /// separator, for example "DSFieldCalibration" + ".car" gives "DSFieldCalibration.car".
        /// </summary>
        public const string DSFIELDCALIBRATOR_SETUPNAME_PREFIX = "DSFieldCalibratorSetup";
        public const string DSFIELDCALIBRATOR_SETUPNAME_FILETYPE = ".zip";
        public const string DSFIELDCALIBRATOR_CALIBRATIONNAME_PREFIX = "DSFieldCalibration";
        public const string DSFIELDCALIBRATOR_CALIBRATIONNAME_FILETYPE = ".car";
        public const string DSFIELDCALIBRATOR_VALIDATIONNAME_PREFIX = "DSFieldCalibratorValidation";
        public const string DSFIELDCALIBRATOR_VALIDATIONNAME_FILETYPE = ".xml";
        #endregion

        #region setup properties expressions
        /// <summary>
        /// The three accuracy level names as plain strings; any value checked against them must
        /// match spelling and case exactly.
        /// </summary>
        public const string ACCURACY_LEVEL_MINIMUM = "Minimum";
        public const string ACCURACY_LEVEL_TYPICAL = "Typical";
        public const string ACCURACY_LEVEL_MAXIMUM = "Maximum";
        #endregion

        #region AUTO calibration expression

        /// <summary>
        /// Step labels for the scan sequence, in matching vertical and horizontal groups; the two
        /// "extra scans" labels are marked optional in their own text.
        /// </summary>
        public const string COLLECT_ANOTHER_VERTICAL_SCAN = "Collect another vertical scan";
        public const string START_COLLECTING_HORIZONTAL_SCANS = "Start collecting horizontal scans";
        public const string ADD_EXTRA_VERTICAL_SCANS = "Add extra vertical scans (optional)";
        public const string COLLECT_ANOTHER_HORIZONTAL_SCAN = "Collect another horizontal scan";
        public const string FINALIZE_CALIBRATION = "Finalize the calibration";
        public const string ADD_EXTRA_HORIZONTAL_SCANS = "Add extra horizontal scans (optional)";

        public const string CONVEYOR_HARDWARE_TRIGGER = "When you are ready, click Continue then release the target on the belt.";

        #endregion

        #region Caldiag expressions
        /// <summary>
        /// "\\" is one escaped character, so this constant is a single backslash of length 1.
        /// </summary>
        public const string BACKSLASH = "\\";
        #endregion

        #region GOTO expressions

        /// <summary>
        /// Eight calibration prompts that vary on three choices. MANUAL opens with "Move the system
        /// to the start position" while AUTO opens with "With the system at the start position".
        /// ONE_SENSOR says "the sensor", while MULTI_SENSOR says "a single sensor" for vertical
        /// scans and "each sensor" for horizontal ones.
        /// </summary>
        internal const string TARGET_SCAN_IN_PROGRESS = "Target scan in progress...";
        internal const string CALIBRATION_VERTICAL_LINEAR_MANUAL_ONE_SENSOR = "Move the system to the start position, then place the calibration target as shown (vertical scan). Make sure that the target is positioned so that the entire target will pass under the sensor.";
        internal const string CALIBRATION_VERTICAL_LINEAR_MANUAL_MULTI_SENSOR = "Move the system to the start position, place the calibration target as shown (vertical scan). Make sure that the target is positioned so that the entire target will pass under a single sensor.";
        internal const string CALIBRATION_VERTICAL_LINEAR_AUTO_ONE_SENSOR = "With the system at the start position, place the calibration target as shown (vertical scan). Make sure that the target is positioned so that the entire target will pass under the sensor.";
        internal const string CALIBRATION_VERTICAL_LINEAR_AUTO_MULTI_SENSOR = "With the system at the start position, place the calibration target as shown (vertical scan). Make sure that the target is positioned so that the entire target will pass under a single sensor.";
        internal const string CALIBRATION_HORIZONTAL_LINEAR_MANUAL_ONE_SENSOR = "Move the system to the start position, then place the calibration target as shown (horizontal scan). Make sure that the target is positioned so that at least one frustum on the target will pass under the sensor.";
        internal const string CALIBRATION_HORIZONTAL_LINEAR_MANUAL_MULTI_SENSOR = "Move the system to the start position, place the calibration target as shown (horizontal scan). Make sure that the target is positioned so that at least one frustum on the target will pass under each sensor.";
        internal const string CALIBRATION_HORIZONTAL_LINEAR_AUTO_ONE_SENSOR = "With the system at the start position, place the calibration target as shown (horizontal scan). Make sure that the target is positioned so that at least one frustum on the target will pass under the sensor.";
        internal const string CALIBRATION_HORIZONTAL_LINEAR_AUTO_MULTI_SENSOR = "With the system at the start position, place the calibration target as shown (horizontal scan). Make sure that the target is positioned so that at least one frustum on the target will pass under each sensor.";

        /// <summary>
        /// The same manual/auto and one/multi pattern as above, without a scan direction in the
        /// text.
        /// </summary>
        internal const string SETUP_LINEARSTAGE_AUTO_MULTI_SENSOR = "With the system at the start position, place the calibration target as shown. Make sure that the target is positioned so that at least one frustum on the target will pass under each sensor.";
        internal const string SETUP_LINEARSTAGE_AUTO_ONE_SENSOR = "With the system at the start position, place the calibration target as shown. Make sure that the target is positioned so that at least one frustum on the target will pass under the sensor.";
        internal const string SETUP_LINEARSTAGE_MANUAL_MULTI_SENSOR = "Move the system to the start position, place the calibration target as shown. Make sure that the target is positioned so that at least one frustum on the target will pass under each sensor.";
        internal const string SETUP_LINEARSTAGE_MANUAL_ONE_SENSOR = "Move the system to the start position, then place the calibration target as shown. Make sure that the target is positioned so that at least one frustum on the target will pass under the sensor.";
        internal const string SETUP_ACQ_CONVEYOR_SEMIAUTO = "Make sure your conveyor system is running at the desired speed then click OK.";
        /// <summary>
        /// SETUP_ACQ_CONVEYOR, SETUP_ACQ_LINEAR and SETUP_ACQ_SCAN hold identical text, so the
        /// screen shows the same prompt whichever one is chosen.
        /// </summary>
        internal const string SETUP_ACQ_CONVEYOR = "Click Continue to proceed.";
        internal const string SETUP_ACQ_LINEAR = "Click Continue to proceed.";
        internal const string SETUP_ACQ_NEXT = "Click Perform Highlighted Scan to start the scan in bold.";
        internal const string SETUP_ACQ_RETRY = "Click to restart scanning.";
        internal const string SETUP_ACQ_SCAN = "Click Continue to proceed.";
        /// <summary>
        /// The two Go Back prompts differ only in what going back lets the user change: the
        /// distance or the properties.
        /// </summary>
        internal const string SETUP_ACQ_GOBACK = "Click Go Back to specify the distance, or click Retry to restart the current scan.";
        internal const string SETUP_ACQ_GOBACK_RETRY = "Click Go Back to adjust properties, or click Retry to restart the current scan.";
        internal const string SETUP_END = "Unable to continue.";

        /// <summary>
        /// Same as the first sentence of WARNING_Conveyor_EncoderRateVariabilityTooHigh and
        /// WARNING_LinearStage_EncoderRateVariabilityTooHigh, without their follow-up instruction.
        /// </summary>
        internal const string SETUP_EncoderRateVariabilityTooHigh = "The application cannot complete the target scan because the encoder pulses are too irregular.";

        #endregion

    }
}
