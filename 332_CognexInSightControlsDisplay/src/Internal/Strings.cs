namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The display's lookup of its localized texts (the InSightDisplay resource set, read through
    /// StringResources). Each method passes its resource key; nested groups read keys prefixed with
    /// the group's name and a dot. Arguments fill the text's placeholders in order.
    /// </summary>
    internal sealed class Strings
    {
        private Strings()
        {
        }

        /// <summary>Returns its argument unchanged: text that is meant to stay as written.</summary>
        public static string NL(string s)
        {
            return s;
        }

        public static string AddressIsTooLarge()
        {
            return StringResources.GetString("AddressIsTooLarge");
        }

        public static string CIO_Micro()
        {
            return StringResources.GetString("CIO_Micro");
        }

        public static string CIO_Micro_CC()
        {
            return StringResources.GetString("CIO_Micro_CC");
        }

        public static string CalibGridAnalyzeError()
        {
            return StringResources.GetString("CalibGridAnalyzeError");
        }

        public static string CalibGridCalibrationFailed()
        {
            return StringResources.GetString("CalibGridCalibrationFailed");
        }

        public static string CalibGridCentimeters()
        {
            return StringResources.GetString("CalibGridCentimeters");
        }

        public static string CalibGridCheckerboardNo()
        {
            return StringResources.GetString("CalibGridCheckerboardNo");
        }

        public static string CalibGridCheckerboardWith()
        {
            return StringResources.GetString("CalibGridCheckerboardWith");
        }

        public static string CalibGridDotsNo()
        {
            return StringResources.GetString("CalibGridDotsNo");
        }

        public static string CalibGridDotsWith()
        {
            return StringResources.GetString("CalibGridDotsWith");
        }

        public static string CalibGridExcellent()
        {
            return StringResources.GetString("CalibGridExcellent");
        }

        public static string CalibGridExtractError()
        {
            return StringResources.GetString("CalibGridExtractError");
        }

        public static string CalibGridFeaturesRequired(object arg0)
        {
            return StringResources.GetString("CalibGridFeaturesRequired", arg0);
        }

        public static string CalibGridFromFile()
        {
            return StringResources.GetString("CalibGridFromFile");
        }

        public static string CalibGridGood()
        {
            return StringResources.GetString("CalibGridGood");
        }

        public static string CalibGridGrid()
        {
            return StringResources.GetString("CalibGridGrid");
        }

        public static string CalibGridInches()
        {
            return StringResources.GetString("CalibGridInches");
        }

        public static string CalibGridLoadImageFailed()
        {
            return StringResources.GetString("CalibGridLoadImageFailed");
        }

        public static string CalibGridManualTrigger()
        {
            return StringResources.GetString("CalibGridManualTrigger");
        }

        public static string CalibGridMarginal()
        {
            return StringResources.GetString("CalibGridMarginal");
        }

        public static string CalibGridMicrons()
        {
            return StringResources.GetString("CalibGridMicrons");
        }

        public static string CalibGridMillimeters()
        {
            return StringResources.GetString("CalibGridMillimeters");
        }

        public static string CalibGridPoor()
        {
            return StringResources.GetString("CalibGridPoor");
        }

        public static string CalibGridPose()
        {
            return StringResources.GetString("CalibGridPose");
        }

        public static string CalibGridReadExistingError()
        {
            return StringResources.GetString("CalibGridReadExistingError");
        }

        public static string CalibGridResults()
        {
            return StringResources.GetString("CalibGridResults");
        }

        public static string CalibGridSaveError()
        {
            return StringResources.GetString("CalibGridSaveError");
        }

        public static string CalibGridSendError()
        {
            return StringResources.GetString("CalibGridSendError");
        }

        public static string CalibGridSetup()
        {
            return StringResources.GetString("CalibGridSetup");
        }

        public static string CalibGridUnknown()
        {
            return StringResources.GetString("CalibGridUnknown");
        }

        public static string CalibGridVeryPoor()
        {
            return StringResources.GetString("CalibGridVeryPoor");
        }

        public static string CalibGridWorld()
        {
            return StringResources.GetString("CalibGridWorld");
        }

        public static string CalibrateGridDialogTitle(object arg0, object arg1)
        {
            return StringResources.GetString("CalibrateGridDialogTitle", arg0, arg1);
        }

        public static string CalibrateGridHelpTopic()
        {
            return StringResources.GetString("CalibrateGridHelpTopic");
        }

        public static string CalibrationGridSpacing(object arg0, object arg1)
        {
            return StringResources.GetString("CalibrationGridSpacing", arg0, arg1);
        }

        public static string CanOnlyContain()
        {
            return StringResources.GetString("CanOnlyContain");
        }

        public static string CannotBeIPAddressFormat()
        {
            return StringResources.GetString("CannotBeIPAddressFormat");
        }

        public static string DecimalUnits()
        {
            return StringResources.GetString("DecimalUnits");
        }

        public static string DeviceAnnunciator()
        {
            return StringResources.GetString("DeviceAnnunciator");
        }

        public static string DeviceCounterValue()
        {
            return StringResources.GetString("DeviceCounterValue");
        }

        public static string DeviceDataRegister()
        {
            return StringResources.GetString("DeviceDataRegister");
        }

        public static string DeviceFileBlockRegister()
        {
            return StringResources.GetString("DeviceFileBlockRegister");
        }

        public static string DeviceFileRegister()
        {
            return StringResources.GetString("DeviceFileRegister");
        }

        public static string DeviceInputRelay()
        {
            return StringResources.GetString("DeviceInputRelay");
        }

        public static string DeviceInternalRelay()
        {
            return StringResources.GetString("DeviceInternalRelay");
        }

        public static string DeviceLatchRelay()
        {
            return StringResources.GetString("DeviceLatchRelay");
        }

        public static string DeviceLinkRegister()
        {
            return StringResources.GetString("DeviceLinkRegister");
        }

        public static string DeviceLinkRelay()
        {
            return StringResources.GetString("DeviceLinkRelay");
        }

        public static string DeviceOutputRelay()
        {
            return StringResources.GetString("DeviceOutputRelay");
        }

        public static string DeviceTimerValue()
        {
            return StringResources.GetString("DeviceTimerValue");
        }

        public static string Disabled()
        {
            return StringResources.GetString("Disabled");
        }

        public static string DisplayEditOpenImageFilter()
        {
            return StringResources.GetString("DisplayEditOpenImageFilter");
        }

        public static string ErrorWhilePrinting()
        {
            return StringResources.GetString("ErrorWhilePrinting");
        }

        public static string FailResults()
        {
            return StringResources.GetString("FailResults");
        }

        public static string FolderDoesNotExist()
        {
            return StringResources.GetString("FolderDoesNotExist");
        }

        public static string FolderHasInvalidFormat()
        {
            return StringResources.GetString("FolderHasInvalidFormat");
        }

        public static string FolderNameIsTooLong()
        {
            return StringResources.GetString("FolderNameIsTooLong");
        }

        public static string FolderPathCannotBeEmptyString()
        {
            return StringResources.GetString("FolderPathCannotBeEmptyString");
        }

        public static string GeneralStringError()
        {
            return StringResources.GetString("GeneralStringError");
        }

        public static string GridSpacingLabel()
        {
            return StringResources.GetString("GridSpacingLabel");
        }

        public static string GuiConnection(object arg0)
        {
            return StringResources.GetString("GuiConnection", arg0);
        }

        public static string GuiConnections(object arg0)
        {
            return StringResources.GetString("GuiConnections", arg0);
        }

        public static string HexadecimalUnits()
        {
            return StringResources.GetString("HexadecimalUnits");
        }

        public static string HostIPAddressRangeError()
        {
            return StringResources.GetString("HostIPAddressRangeError");
        }

        public static string IOModuleAttachedFormat(object arg0)
        {
            return StringResources.GetString("IOModuleAttachedFormat", arg0);
        }

        public static string InvalidAddress()
        {
            return StringResources.GetString("InvalidAddress");
        }

        public static string InvalidCharactersInFileName()
        {
            return StringResources.GetString("InvalidCharactersInFileName");
        }

        public static string InvalidStationName()
        {
            return StringResources.GetString("InvalidStationName");
        }

        public static string LabelCannotEndWith()
        {
            return StringResources.GetString("LabelCannotEndWith");
        }

        public static string LabelLength()
        {
            return StringResources.GetString("LabelLength");
        }

        public static string LableCannotStartWith()
        {
            return StringResources.GetString("LableCannotStartWith");
        }

        public static string None()
        {
            return StringResources.GetString("None");
        }

        public static string OcvFontMainDialogTitle(object arg0, object arg1)
        {
            return StringResources.GetString("OcvFontMainDialogTitle", arg0, arg1);
        }

        public static string OcvFontMainRootNode()
        {
            return StringResources.GetString("OcvFontMainRootNode");
        }

        public static string OcvImageSetupDialogTitle(object arg0, object arg1)
        {
            return StringResources.GetString("OcvImageSetupDialogTitle", arg0, arg1);
        }

        public static string OcvOcrAddCharactersDialogHelpTopic()
        {
            return StringResources.GetString("OcvOcrAddCharactersDialogHelpTopic");
        }

        public static string OcvOcrFontTrainingDialogHelpTopic()
        {
            return StringResources.GetString("OcvOcrFontTrainingDialogHelpTopic");
        }

        public static string OcvOcrImageSetupDialogHelpTopic()
        {
            return StringResources.GetString("OcvOcrImageSetupDialogHelpTopic");
        }

        public static string PassAndFailResults()
        {
            return StringResources.GetString("PassAndFailResults");
        }

        public static string PassResults()
        {
            return StringResources.GetString("PassResults");
        }

        public static string SinkingNpn()
        {
            return StringResources.GetString("SinkingNpn");
        }

        public static string SourcingPnp()
        {
            return StringResources.GetString("SourcingPnp");
        }

        public static string Standard()
        {
            return StringResources.GetString("Standard");
        }

        public static string StationNameLength()
        {
            return StringResources.GetString("StationNameLength");
        }

        public static string UnableToCompleteRequestedAction()
        {
            return StringResources.GetString("UnableToCompleteRequestedAction");
        }

        public static string UpdateRateTooHigh(object arg0)
        {
            return StringResources.GetString("UpdateRateTooHigh", arg0);
        }

        public static string ValidNodeIdRangeError()
        {
            return StringResources.GetString("ValidNodeIdRangeError");
        }

        internal sealed class CalibrateGrid
        {
            public static string NoPrintersInstalled()
            {
                return StringResources.GetString("CalibrateGrid.NoPrintersInstalled");
            }
        }

        internal sealed class MCProtocolScanner
        {
            public static string Command()
            {
                return StringResources.GetString("MCProtocolScanner.Command");
            }

            public static string CommandDescription()
            {
                return StringResources.GetString("MCProtocolScanner.CommandDescription");
            }

            public static string CommandResult()
            {
                return StringResources.GetString("MCProtocolScanner.CommandResult");
            }

            public static string CommandResultDescription()
            {
                return StringResources.GetString("MCProtocolScanner.CommandResultDescription");
            }

            public static string Control()
            {
                return StringResources.GetString("MCProtocolScanner.Control");
            }

            public static string ControlDescription()
            {
                return StringResources.GetString("MCProtocolScanner.ControlDescription");
            }

            public static string PLCInput()
            {
                return StringResources.GetString("MCProtocolScanner.PLCInput");
            }

            public static string PLCInputDescription()
            {
                return StringResources.GetString("MCProtocolScanner.PLCInputDescription");
            }

            public static string PLCOutput()
            {
                return StringResources.GetString("MCProtocolScanner.PLCOutput");
            }

            public static string PLCOutputDescription()
            {
                return StringResources.GetString("MCProtocolScanner.PLCOutputDescription");
            }

            public static string Status()
            {
                return StringResources.GetString("MCProtocolScanner.Status");
            }

            public static string StatusDescription()
            {
                return StringResources.GetString("MCProtocolScanner.StatusDescription");
            }
        }

        internal sealed class Prompt
        {
            public static string OverwriteCellTitle()
            {
                return StringResources.GetString("Prompt.OverwriteCellTitle");
            }

            public static string OverwriteCells()
            {
                return StringResources.GetString("Prompt.OverwriteCells");
            }
        }

        internal sealed class QueueType
        {
            public static string FirstOnly()
            {
                return StringResources.GetString("QueueType.FirstOnly");
            }

            public static string MostRecent()
            {
                return StringResources.GetString("QueueType.MostRecent");
            }
        }

        public static string CIO1350()
        {
            return StringResources.GetString("CIO1350");
        }

        public static string CIO1400()
        {
            return StringResources.GetString("CIO1400");
        }

        public static string CIO1450()
        {
            return StringResources.GetString("CIO1450");
        }

        public static string CIO1460()
        {
            return StringResources.GetString("CIO1460");
        }

        public static string LabelCannotBeTheFormat1()
        {
            return StringResources.GetString("LabelCannotBeTheFormat1");
        }

        public static string LabelCannotBeTheFormat2()
        {
            return StringResources.GetString("LabelCannotBeTheFormat2");
        }

        public static string OcvAddCharsDialogTitle(object arg0, object arg1)
        {
            return StringResources.GetString("OcvAddCharsDialogTitle", arg0, arg1);
        }

        public static string Wago750_341()
        {
            return StringResources.GetString("Wago750_341");
        }
    }
}
