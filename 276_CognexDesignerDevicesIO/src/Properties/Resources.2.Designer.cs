namespace Cognex.Designer.Devices.IO.Properties
{
    /// <summary>
    /// The resource class used as an internal instance to provide the translating strings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Initializes a new instance of the <see cref="Resources"/> class.
        /// </summary>
        internal Resources()
        {
        }

        /// <summary>
        /// Gets the cached localized ResourceManager instance.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.Designer.Devices.IO.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        /// <summary>
        /// Looks up a localized string similar to A0 instance is detected with inconsistent pin.
        /// </summary>
        public static string A0InstanceIsDetectedWithInconsistentPin => ResourceManager.GetString("A0InstanceIsDetectedWithInconsistentPin", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to A0 instance uses deprecated pins that have been replaced..
        /// </summary>
        public static string A0InstanceIsDetectedWithPinsThatHaveBeenReplaced => ResourceManager.GetString("A0InstanceIsDetectedWithPinsThatHaveBeenReplaced", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Arguments.
        /// </summary>
        public static string Arguments => ResourceManager.GetString("Arguments", resourceCulture);

        /// <summary>
        /// Looks up a localized string that describes calling the selected notification method.
        /// </summary>
        public static string CallsTheSelectedNotificationMethodWithTheSpecified => ResourceManager.GetString("CallsTheSelectedNotificationMethodWithTheSpecified", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Cancel Event.
        /// </summary>
        public static string CancelEvent => ResourceManager.GetString("CancelEvent", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Cancellation Succeeded.
        /// </summary>
        public static string CancellationSucceeded => ResourceManager.GetString("CancellationSucceeded", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Cancels the scheduled event marked by the given event token..
        /// </summary>
        public static string CancelsTheScheduledEventMarkedByTheGiven => ResourceManager.GetString("CancelsTheScheduledEventMarkedByTheGiven", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Channel Index.
        /// </summary>
        public static string ChannelIndex => ResourceManager.GetString("ChannelIndex", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Comm card.
        /// </summary>
        public static string CommCard => ResourceManager.GetString("CommCard", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Common.
        /// </summary>
        public static string Common => ResourceManager.GetString("Common", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Communication (Discrete I/O).
        /// </summary>
        public static string CommunicationDiscreteIO => ResourceManager.GetString("CommunicationDiscreteIO", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Communication (Event Handling).
        /// </summary>
        public static string CommunicationEventHandling => ResourceManager.GetString("CommunicationEventHandling", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Communication (Factory and Protocol).
        /// </summary>
        public static string CommunicationFactoryProtocol => ResourceManager.GetString("CommunicationFactoryProtocol", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Failed to execute the requested operation.  ErrorCode: %1.
        /// </summary>
        public static string FailedToExecuteTheRequestedOperation0 => ResourceManager.GetString("FailedToExecuteTheRequestedOperation0", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Inspection Complete.
        /// </summary>
        public static string InspectionComplete => ResourceManager.GetString("InspectionComplete", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Manually schedules a Precision IO event to occur..
        /// </summary>
        public static string ManuallySchedulesAPrecisionIOEventToOccur => ResourceManager.GetString("ManuallySchedulesAPrecisionIOEventToOccur", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to No device selected.
        /// </summary>
        public static string NoDeviceSelected => ResourceManager.GetString("NoDeviceSelected", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to No such argument.
        /// </summary>
        public static string NoSuchArgument => ResourceManager.GetString("NoSuchArgument", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Method Type.
        /// </summary>
        public static string NotificationMethodType => ResourceManager.GetString("NotificationMethodType", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Notify PLC.
        /// </summary>
        public static string NotifyPLC => ResourceManager.GetString("NotifyPLC", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Please assign a value for %1 pin..
        /// </summary>
        public static string PleaseAssignAValueFor0Pin => ResourceManager.GetString("PleaseAssignAValueFor0Pin", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Please provide an event token to identify the Precision IO event to cancel..
        /// </summary>
        public static string PleaseProvideAnEventTokenToIdentifyThePrecisionIO => ResourceManager.GetString("PleaseProvideAnEventTokenToIdentifyThePrecisionIO", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Please provide both or neither acquisition ID and camera..
        /// </summary>
        public static string PleaseProvideBothOrNeitherAcquisitionIDAndCamera => ResourceManager.GetString("PleaseProvideBothOrNeitherAcquisitionIDAndCamera", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Please specify a value for %1 argument..
        /// </summary>
        public static string PleaseSpecifyAValueFor0Argument => ResourceManager.GetString("PleaseSpecifyAValueFor0Argument", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Precision IO Event.
        /// </summary>
        public static string PrecisionIOEvent => ResourceManager.GetString("PrecisionIOEvent", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Read I/O.
        /// </summary>
        public static string ReadIO => ResourceManager.GetString("ReadIO", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Read PLC.
        /// </summary>
        public static string ReadPLC => ResourceManager.GetString("ReadPLC", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Reads the lines of the input bank 0 from the communication device. Each bit in the DINT corresponds to a line output. LSB in the DINT is Line Output 0.
        /// </summary>
        public static string ReadsTheLinesOfTheInputBank0FromTheCommunication => ResourceManager.GetString("ReadsTheLinesOfTheInputBank0FromTheCommunication", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Reads the User Data sent from the remote device to the Vision Tools.
        /// </summary>
        public static string ReadsTheUserDataSentFromTheRemoteDeviceToTheVision => ResourceManager.GetString("ReadsTheUserDataSentFromTheRemoteDeviceToTheVision", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Schedule Event.
        /// </summary>
        public static string ScheduleEvent => ResourceManager.GetString("ScheduleEvent", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Trigger Type.
        /// </summary>
        public static string ScheduleType => ResourceManager.GetString("ScheduleType", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Trigger Value.
        /// </summary>
        public static string ScheduleValue => ResourceManager.GetString("ScheduleValue", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Selected device.
        /// </summary>
        public static string SelectedDevice => ResourceManager.GetString("SelectedDevice", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to The card/device is disconnected.
        /// </summary>
        public static string TheCardIsDisconnected => ResourceManager.GetString("TheCardIsDisconnected", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to User Data.
        /// </summary>
        public static string UserData => ResourceManager.GetString("UserData", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Visible Pins.
        /// </summary>
        public static string VisiblePins => ResourceManager.GetString("VisiblePins", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Write I/O.
        /// </summary>
        public static string WriteIO => ResourceManager.GetString("WriteIO", resourceCulture);

        /// <summary>
        /// Looks up a localized string similar to Write the given values of the output banks to the communication device to the Output lines..
        /// </summary>
        public static string WritesTheGivenValuesOfTheOutputBanksToThe => ResourceManager.GetString("WritesTheGivenValuesOfTheOutputBanksToThe", resourceCulture);
    }
}
