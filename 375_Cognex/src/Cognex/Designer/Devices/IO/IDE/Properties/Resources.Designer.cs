namespace Cognex.Designer.Devices.IO.IDE.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // La clase de recurso fuertemente tipado se genera automáticamente mediante una herramienta de la clase como ResGen
    // o Visual Studio.
    // Para agregar o quitar un miembro, edite el archivo .ResX y, a continuación, vuelva a ejecutar ResGen
    // con la opción /str, o recompile su proyecto de VS.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.Designer.Devices.IO.IDE.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Precision IO Configuration.
        /// </summary>
        public static string _PrecisionIOConfiguration
        {
            get
            {
                return ResourceManager.GetString("_PrecisionIOConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accept.
        /// </summary>
        public static string Accept
        {
            get
            {
                return ResourceManager.GetString("Accept", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arguments.
        /// </summary>
        public static string Arguments
        {
            get
            {
                return ResourceManager.GetString("Arguments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bank.
        /// </summary>
        public static string Bank
        {
            get
            {
                return ResourceManager.GetString("Bank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event Name.
        /// </summary>
        public static string CC24ConfiguredEvent
        {
            get
            {
                return ResourceManager.GetString("CC24ConfiguredEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configured Semi. STD. E84 Events.
        /// </summary>
        public static string ConfiguredEvents
        {
            get
            {
                return ResourceManager.GetString("ConfiguredEvents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the Communication Card device object on which to build the event.
        /// </summary>
        public static string ConnectToACommunicationCard
        {
            get
            {
                return ResourceManager.GetString("ConnectToACommunicationCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delay type.
        /// </summary>
        public static string DelayType
        {
            get
            {
                return ResourceManager.GetString("DelayType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delay (ms).
        /// </summary>
        public static string DelayValue
        {
            get
            {
                return ResourceManager.GetString("DelayValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edge type.
        /// </summary>
        public static string EdgeType
        {
            get
            {
                return ResourceManager.GetString("EdgeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit....
        /// </summary>
        public static string Edit
        {
            get
            {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line triggered by transition of associated pin....
        /// </summary>
        public static string EventCauses
        {
            get
            {
                return ResourceManager.GetString("EventCauses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event description.
        /// </summary>
        public static string EventDescription
        {
            get
            {
                return ResourceManager.GetString("EventDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event name.
        /// </summary>
        public static string EventName
        {
            get
            {
                return ResourceManager.GetString("EventName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Actions triggered when the event occurs.
        /// </summary>
        public static string EventResponses
        {
            get
            {
                return ResourceManager.GetString("EventResponses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protocol.
        /// </summary>
        public static string FactoryFloorProtocol
        {
            get
            {
                return ResourceManager.GetString("FactoryFloorProtocol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to I/O Handler Script.
        /// </summary>
        public static string IOHandlerScript
        {
            get
            {
                return ResourceManager.GetString("IOHandlerScript", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line number.
        /// </summary>
        public static string LineNumber
        {
            get
            {
                return ResourceManager.GetString("LineNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Name
        {
            get
            {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected event has the same name as another overcurrent event. Please select another name..
        /// </summary>
        public static string NameAlreadyExists
        {
            get
            {
                return ResourceManager.GetString("NameAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name of the event.
        /// </summary>
        public static string NameOfTheEvent
        {
            get
            {
                return ResourceManager.GetString("NameOfTheEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NewScript.cs.
        /// </summary>
        public static string NewScriptName
        {
            get
            {
                return ResourceManager.GetString("NewScriptName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notification method.
        /// </summary>
        public static string NotificationMethod
        {
            get
            {
                return ResourceManager.GetString("NotificationMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notification settings....
        /// </summary>
        public static string NotificationSettings
        {
            get
            {
                return ResourceManager.GetString("NotificationSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of cameras.
        /// </summary>
        public static string NumberOfCameras
        {
            get
            {
                return ResourceManager.GetString("NumberOfCameras", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pin.
        /// </summary>
        public static string Pin
        {
            get
            {
                return ResourceManager.GetString("Pin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a name for the new script:.
        /// </summary>
        public static string PleaseEnterANameForTheNewScript
        {
            get
            {
                return ResourceManager.GetString("PleaseEnterANameForTheNewScript", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select a communication card device before setting the Precision IO Configuration..
        /// </summary>
        public static string PleaseSelectACommunicationCardDeviceBeforeSetting
        {
            get
            {
                return ResourceManager.GetString("PleaseSelectACommunicationCardDeviceBeforeSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pulse width.
        /// </summary>
        public static string PulseWidth
        {
            get
            {
                return ResourceManager.GetString("PulseWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select visible pins.
        /// </summary>
        public static string SelectVisiblePins
        {
            get
            {
                return ResourceManager.GetString("SelectVisiblePins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set through Pin.
        /// </summary>
        public static string SetThroughPin
        {
            get
            {
                return ResourceManager.GetString("SetThroughPin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show as Pin.
        /// </summary>
        public static string ShowAsPin
        {
            get
            {
                return ResourceManager.GetString("ShowAsPin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SEMI sig index.
        /// </summary>
        public static string SignalIndex
        {
            get
            {
                return ResourceManager.GetString("SignalIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign name.
        /// </summary>
        public static string SignalName
        {
            get
            {
                return ResourceManager.GetString("SignalName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The delay value must not exceed the maximum value of 0.
        /// </summary>
        public static string TheDelayValueMustNotExceedTheMaximumValueOf0
        {
            get
            {
                return ResourceManager.GetString("TheDelayValueMustNotExceedTheMaximumValueOf0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The given event name already exists!.
        /// </summary>
        public static string TheGivenEventNameAlreadyExists
        {
            get
            {
                return ResourceManager.GetString("TheGivenEventNameAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name cannot be empty..
        /// </summary>
        public static string TheNameCannotBeEmpty
        {
            get
            {
                return ResourceManager.GetString("TheNameCannotBeEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transition.
        /// </summary>
        public static string Transition
        {
            get
            {
                return ResourceManager.GetString("Transition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string Type
        {
            get
            {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string Value
        {
            get
            {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visible.
        /// </summary>
        public static string Visible
        {
            get
            {
                return ResourceManager.GetString("Visible", resourceCulture);
            }
        }
    }
}
