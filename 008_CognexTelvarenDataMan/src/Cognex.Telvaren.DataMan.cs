/*
 * Provides culture-aware lookup of user-facing text, plus two small types for reader history and
 * trigger modes. Each text property passes its own key to one ResourceManager, together with an
 * optional culture. That manager is created on first access and then cached in a static field.
 * Every property shares that manager and the culture setting, so setting Culture changes all later
 * lookups. DataManHistoryItem holds a sequence number, a text and a color, and ReaderTriggerMode
 * lists six trigger settings.
 */
namespace Cognex.Telvaren.DataMan
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using Cognex.Telvaren.Drawing;

    /// <summary>
    /// DebuggerNonUserCode makes the debugger step over these members by default when only user
    /// code is debugged, so breakpoints inside them are skipped in that mode.
    /// </summary>
    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Strings
    {
        /// <summary>
        /// Static cache shared by every text property. It stays null until ResourceManager is first
        /// read, and is then reused for the life of the process.
        /// </summary>
        private static ResourceManager resourceMan;
        /// <summary>
        /// Null means GetString uses the current thread's UI culture. A non-null value forces that
        /// culture for every property regardless of thread.
        /// </summary>
        private static CultureInfo resourceCulture;

        /// <summary>
        /// Every other member is static, so an instance gives no access to the text; the
        /// constructor only allows one to be made within the assembly.
        /// </summary>
        internal Strings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                // The manager is built only on the first read; later reads return the cached
                // instance.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the embedded resource name in this assembly
                    // exactly. Otherwise the first GetString call throws
                    // MissingManifestResourceException instead of returning text.
                    ResourceManager manager = new ResourceManager("Cognex.Telvaren.DataMan.Properties.Strings", typeof(Strings).Assembly);
                    // The field is assigned only after construction has finished, so it never
                    // holds a partly built manager.
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Static, so a value set here applies process-wide to lookups from all threads, not only
        /// to the caller.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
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
        /// Each property below has the same shape: a key identical to the property name plus the
        /// shared culture. Renaming a property therefore needs no resource change, but renaming a
        /// key in the resources does.
        /// </summary>
        internal static string AreYouSure
        {
            get
            {
                // Fallback runs from the specific culture to its neutral culture to the invariant
                // resources. If none holds the key, GetString returns null, so callers may receive
                // null.
                return ResourceManager.GetString("AreYouSure", resourceCulture);
            }
        }

        internal static string BufferOverflow
        {
            get
            {
                return ResourceManager.GetString("BufferOverflow", resourceCulture);
            }
        }

        internal static string ClearStatistics
        {
            get
            {
                return ResourceManager.GetString("ClearStatistics", resourceCulture);
            }
        }

        internal static string ConfigSaveOK
        {
            get
            {
                return ResourceManager.GetString("ConfigSaveOK", resourceCulture);
            }
        }

        internal static string Configuration
        {
            get
            {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }

        internal static string DataManSetup
        {
            get
            {
                return ResourceManager.GetString("DataManSetup", resourceCulture);
            }
        }

        internal static string Disconnected
        {
            get
            {
                return ResourceManager.GetString("Disconnected", resourceCulture);
            }
        }

        internal static string DMCC_NOK
        {
            get
            {
                return ResourceManager.GetString("DMCC_NOK", resourceCulture);
            }
        }

        internal static string EnterConfigName
        {
            get
            {
                return ResourceManager.GetString("EnterConfigName", resourceCulture);
            }
        }

        internal static string LearnMatchString
        {
            get
            {
                return ResourceManager.GetString("LearnMatchString", resourceCulture);
            }
        }

        internal static string LocalStorage
        {
            get
            {
                return ResourceManager.GetString("LocalStorage", resourceCulture);
            }
        }

        internal static string LocalStorageCapacityExceeded
        {
            get
            {
                return ResourceManager.GetString("LocalStorageCapacityExceeded", resourceCulture);
            }
        }

        internal static string MatchString
        {
            get
            {
                return ResourceManager.GetString("MatchString", resourceCulture);
            }
        }

        /// <summary>
        /// The MatchString keys are separate entries with no shared formatting in code. Each one
        /// has to be maintained in every culture's resources on its own.
        /// </summary>
        internal static string MatchString1D
        {
            get
            {
                return ResourceManager.GetString("MatchString1D", resourceCulture);
            }
        }

        internal static string MatchStringDM
        {
            get
            {
                return ResourceManager.GetString("MatchStringDM", resourceCulture);
            }
        }

        internal static string MatchStringQR
        {
            get
            {
                return ResourceManager.GetString("MatchStringQR", resourceCulture);
            }
        }

        internal static string MatchStringSeparator
        {
            get
            {
                return ResourceManager.GetString("MatchStringSeparator", resourceCulture);
            }
        }

        internal static string MissedTriggers
        {
            get
            {
                return ResourceManager.GetString("MissedTriggers", resourceCulture);
            }
        }

        internal static string NoReadDefaultString
        {
            get
            {
                return ResourceManager.GetString("NoReadDefaultString", resourceCulture);
            }
        }

        internal static string NoReads
        {
            get
            {
                return ResourceManager.GetString("NoReads", resourceCulture);
            }
        }

        internal static string OnNoRead
        {
            get
            {
                return ResourceManager.GetString("OnNoRead", resourceCulture);
            }
        }

        internal static string Reads
        {
            get
            {
                return ResourceManager.GetString("Reads", resourceCulture);
            }
        }

        internal static string Reconnected
        {
            get
            {
                return ResourceManager.GetString("Reconnected", resourceCulture);
            }
        }

        internal static string RestoreFactoryDefaults
        {
            get
            {
                return ResourceManager.GetString("RestoreFactoryDefaults", resourceCulture);
            }
        }

        internal static string RestoreFactoryDefaultsQuery
        {
            get
            {
                return ResourceManager.GetString("RestoreFactoryDefaultsQuery", resourceCulture);
            }
        }

        internal static string TotalTriggers
        {
            get
            {
                return ResourceManager.GetString("TotalTriggers", resourceCulture);
            }
        }

        internal static string TrainedCodeType
        {
            get
            {
                return ResourceManager.GetString("TrainedCodeType", resourceCulture);
            }
        }

        internal static string TriggerOverrun
        {
            get
            {
                return ResourceManager.GetString("TriggerOverrun", resourceCulture);
            }
        }

        internal static string TryingToReconnect
        {
            get
            {
                return ResourceManager.GetString("TryingToReconnect", resourceCulture);
            }
        }

        internal static string UnableToConnect
        {
            get
            {
                return ResourceManager.GetString("UnableToConnect", resourceCulture);
            }
        }

        internal static string USBDrive
        {
            get
            {
                return ResourceManager.GetString("USBDrive", resourceCulture);
            }
        }

        internal static string WriteToReaderConfirmation
        {
            get
            {
                return ResourceManager.GetString("WriteToReaderConfirmation", resourceCulture);
            }
        }
    }

    /// <summary>
    /// A value type: default(DataManHistoryItem) has a zero sequence number, a null _text and the
    /// default TelvarenColor, so readers of an unset entry must handle the null text. Copies are
    /// independent, so changing a field on a copy taken from a collection does not update the
    /// stored entry.
    /// </summary>
    internal struct DataManHistoryItem
    {
        /// <summary>
        /// The fields are public and mutable. Assigning a field through a List indexer is a compile
        /// error because the indexer returns a copy; an array element can be changed in place.
        /// </summary>
        public long _sequenceNumber;
        public string _text;
        public TelvarenColor _color;
    }

    /// <summary>
    /// Members take implicit values 0 to 5 in declaration order, so default(ReaderTriggerMode) is
    /// Single. Inserting or reordering members shifts the numbers of any stored or cast values.
    /// </summary>
    internal enum ReaderTriggerMode
    {
        Single,
        Presentation,
        Manual,
        Burst,
        Self,
        /// <summary>
        /// Continuous is 5, the highest value. A number from outside this range still casts without
        /// error, so code that switches on it needs a default branch.
        /// </summary>
        Continuous
    }
}
