namespace Cognex.Designer.Alarms.IDE.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    public class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        ///   Initializes a new instance of the <see cref="Resources"/> class.
        /// </summary>
        internal Resources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Cognex.Designer.Alarms.IDE.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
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
        ///   Looks up a localized string similar to the message of the exception thrown when an alarm view model has no model to create.
        /// </summary>
        public static string CreateAlarmModelNullException
        {
            get
            {
                return Resources.ResourceManager.GetString("CreateAlarmModelNullException", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &amp;Load Alarms from CSV ....
        /// </summary>
        public static string _LoadAlarmsFromCSV
        {
            get
            {
                return Resources.ResourceManager.GetString("_LoadAlarmsFromCSV", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &amp;Export Alarms to a CSV ....
        /// </summary>
        public static string _SaveAllAlarmsToCSV
        {
            get
            {
                return Resources.ResourceManager.GetString("_SaveAllAlarmsToCSV", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add New Alarm.
        /// </summary>
        public static string AddNewAlarm
        {
            get
            {
                return Resources.ResourceManager.GetString("AddNewAlarm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm condition is not valid..
        /// </summary>
        public static string AlarmConditionIsNotValid
        {
            get
            {
                return Resources.ResourceManager.GetString("AlarmConditionIsNotValid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm Count 0.
        /// </summary>
        public static string AlarmCount0
        {
            get
            {
                return Resources.ResourceManager.GetString("AlarmCount0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm Editor.
        /// </summary>
        public static string AlarmEditor
        {
            get
            {
                return Resources.ResourceManager.GetString("AlarmEditor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm has no condition..
        /// </summary>
        public static string AlarmHasNoCondition
        {
            get
            {
                return Resources.ResourceManager.GetString("AlarmHasNoCondition", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarms.
        /// </summary>
        public static string Alarms
        {
            get
            {
                return Resources.ResourceManager.GetString("Alarms", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Are you sure you wish to delete the highlighted Alarm?.
        /// </summary>
        public static string AreYouSureYouWishToDeleteTheHighlightedAlarm
        {
            get
            {
                return Resources.ResourceManager.GetString("AreYouSureYouWishToDeleteTheHighlightedAlarm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Are you sure you wish to delete the highlighted Alarms?.
        /// </summary>
        public static string AreYouSureYouWishToDeleteTheHighlightedAlarms
        {
            get
            {
                return Resources.ResourceManager.GetString("AreYouSureYouWishToDeleteTheHighlightedAlarms", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Auto-ack.
        /// </summary>
        public static string AutoAck
        {
            get
            {
                return Resources.ResourceManager.GetString("AutoAck", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configure Application Alarms &amp; Warnings.
        /// </summary>
        public static string ConfigureApplicationAlarmsWarnings
        {
            get
            {
                return Resources.ResourceManager.GetString("ConfigureApplicationAlarmsWarnings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Confirm Delete.
        /// </summary>
        public static string ConfirmDelete
        {
            get
            {
                return Resources.ResourceManager.GetString("ConfirmDelete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string Description
        {
            get
            {
                return Resources.ResourceManager.GetString("Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Duplicate the Selected Alarms.
        /// </summary>
        public static string DuplicateTheSelectedAlarms
        {
            get
            {
                return Resources.ResourceManager.GetString("DuplicateTheSelectedAlarms", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string Edit
        {
            get
            {
                return Resources.ResourceManager.GetString("Edit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Edit the Current Alarm.
        /// </summary>
        public static string EditTheCurrentAlarm
        {
            get
            {
                return Resources.ResourceManager.GetString("EditTheCurrentAlarm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error occurred while exporting alarms: {0}.
        /// </summary>
        public static string ErrorOccurredWhileExportingAlarms0
        {
            get
            {
                return Resources.ResourceManager.GetString("ErrorOccurredWhileExportingAlarms0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error occurred while importing alarms: {0}.
        /// </summary>
        public static string ErrorOccurredWhileImportingAlarms0
        {
            get
            {
                return Resources.ResourceManager.GetString("ErrorOccurredWhileImportingAlarms0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export Failed.
        /// </summary>
        public static string ExportFailed
        {
            get
            {
                return Resources.ResourceManager.GetString("ExportFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export Successful.
        /// </summary>
        public static string ExportSuccessful
        {
            get
            {
                return Resources.ResourceManager.GetString("ExportSuccessful", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export took {0}ms.
        /// </summary>
        public static string ExportTook0ms
        {
            get
            {
                return Resources.ResourceManager.GetString("ExportTook0ms", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Expression.
        /// </summary>
        public static string Expression
        {
            get
            {
                return Resources.ResourceManager.GetString("Expression", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Filter.
        /// </summary>
        public static string Filter
        {
            get
            {
                return Resources.ResourceManager.GetString("Filter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Group.
        /// </summary>
        public static string Group
        {
            get
            {
                return Resources.ResourceManager.GetString("Group", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import Failed.
        /// </summary>
        public static string ImportFailed
        {
            get
            {
                return Resources.ResourceManager.GetString("ImportFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import Successful.
        /// </summary>
        public static string ImportSuccessful
        {
            get
            {
                return Resources.ResourceManager.GetString("ImportSuccessful", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import took {0}ms.
        /// </summary>
        public static string ImportTook0ms
        {
            get
            {
                return Resources.ResourceManager.GetString("ImportTook0ms", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Name
        {
            get
            {
                return Resources.ResourceManager.GetString("Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Name conflict with an existing object in the system: {0}.
        /// </summary>
        public static string NameConflictWithAnExistingObjectInTheSystem
        {
            get
            {
                return Resources.ResourceManager.GetString("NameConflictWithAnExistingObjectInTheSystem", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Name is already in use..
        /// </summary>
        public static string NameIsAlreadyInUse
        {
            get
            {
                return Resources.ResourceManager.GetString("NameIsAlreadyInUse", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OFF.
        /// </summary>
        public static string OffMessage
        {
            get
            {
                return Resources.ResourceManager.GetString("OffMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ON.
        /// </summary>
        public static string OnMessage
        {
            get
            {
                return Resources.ResourceManager.GetString("OnMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open the Expression editor to edit.
        /// </summary>
        public static string OpenTheExpressionEditorToEdit
        {
            get
            {
                return Resources.ResourceManager.GetString("OpenTheExpressionEditorToEdit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Priority.
        /// </summary>
        public static string Priority
        {
            get
            {
                return Resources.ResourceManager.GetString("Priority", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remove the selected Alarms.
        /// </summary>
        public static string RemoveTheSelectedAlarms
        {
            get
            {
                return Resources.ResourceManager.GetString("RemoveTheSelectedAlarms", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You must enter a name..
        /// </summary>
        public static string YouMustEnterAName
        {
            get
            {
                return Resources.ResourceManager.GetString("YouMustEnterAName", resourceCulture);
            }
        }
    }
}
