using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.ComponentModel;

namespace Cognex.Designer.Windows.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    public class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    var temp = new ResourceManager("Cognex.Designer.Windows.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        public static string BufferSize => ResourceManager.GetString(nameof(BufferSize), resourceCulture);

        public static string Clock => ResourceManager.GetString(nameof(Clock), resourceCulture);

        public static string DataType => ResourceManager.GetString(nameof(DataType), resourceCulture);

        public static string DiskMonitor => ResourceManager.GetString(nameof(DiskMonitor), resourceCulture);

        public static string Drive => ResourceManager.GetString(nameof(Drive), resourceCulture);

        public static string GetsTheCurrentTime => ResourceManager.GetString(nameof(GetsTheCurrentTime), resourceCulture);

        public static string HighestPrecisionTimerForExecutingCodeAtASpecified => ResourceManager.GetString(nameof(HighestPrecisionTimerForExecutingCodeAtASpecified), resourceCulture);

        public static string HighPrecisionTimer => ResourceManager.GetString(nameof(HighPrecisionTimer), resourceCulture);

        public static string InactivityMonitor => ResourceManager.GetString(nameof(InactivityMonitor), resourceCulture);

        public static string Intervalminutes => ResourceManager.GetString(nameof(Intervalminutes), resourceCulture);

        public static string Intervalms => ResourceManager.GetString(nameof(Intervalms), resourceCulture);

        public static string MonitorsTheLastUserInputAndCallsTheUserdefined => ResourceManager.GetString(nameof(MonitorsTheLastUserInputAndCallsTheUserdefined), resourceCulture);

        public static string Offseth => ResourceManager.GetString(nameof(Offseth), resourceCulture);

        public static string PollsTheChoosenDriveForItDiskUsage => ResourceManager.GetString(nameof(PollsTheChoosenDriveForItDiskUsage), resourceCulture);

        public static string Process => ResourceManager.GetString(nameof(Process), resourceCulture);

        public static string ScriptCalledWhenTheTimerIntervalIsElapsed => ResourceManager.GetString(nameof(ScriptCalledWhenTheTimerIntervalIsElapsed), resourceCulture);

        public static string ShiftRegister => ResourceManager.GetString(nameof(ShiftRegister), resourceCulture);

        public static string StandardTimer => ResourceManager.GetString(nameof(StandardTimer), resourceCulture);

        public static string System => ResourceManager.GetString(nameof(System), resourceCulture);

        public static string Timeoutmins => ResourceManager.GetString(nameof(Timeoutmins), resourceCulture);

        public static string TimerSuitableForUserInterfaceUpdatesAnimations => ResourceManager.GetString(nameof(TimerSuitableForUserInterfaceUpdatesAnimations), resourceCulture);

        public static string Utilities => ResourceManager.GetString(nameof(Utilities), resourceCulture);
    }
}
