namespace Cognex.Designer.Windows.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Cognex.Designer.Windows.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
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

        public static string BufferSize
        {
            get
            {
                return ResourceManager.GetString("BufferSize", resourceCulture);
            }
        }

        public static string Clock
        {
            get
            {
                return ResourceManager.GetString("Clock", resourceCulture);
            }
        }

        public static string DataType
        {
            get
            {
                return ResourceManager.GetString("DataType", resourceCulture);
            }
        }

        public static string DiskMonitor
        {
            get
            {
                return ResourceManager.GetString("DiskMonitor", resourceCulture);
            }
        }

        public static string Drive
        {
            get
            {
                return ResourceManager.GetString("Drive", resourceCulture);
            }
        }

        public static string GetsTheCurrentTime
        {
            get
            {
                return ResourceManager.GetString("GetsTheCurrentTime", resourceCulture);
            }
        }

        public static string HighestPrecisionTimerForExecutingCodeAtASpecified
        {
            get
            {
                return ResourceManager.GetString("HighestPrecisionTimerForExecutingCodeAtASpecified", resourceCulture);
            }
        }

        public static string HighPrecisionTimer
        {
            get
            {
                return ResourceManager.GetString("HighPrecisionTimer", resourceCulture);
            }
        }

        public static string InactivityMonitor
        {
            get
            {
                return ResourceManager.GetString("InactivityMonitor", resourceCulture);
            }
        }

        public static string Intervalminutes
        {
            get
            {
                return ResourceManager.GetString("Intervalminutes", resourceCulture);
            }
        }

        public static string Intervalms
        {
            get
            {
                return ResourceManager.GetString("Intervalms", resourceCulture);
            }
        }

        public static string MonitorsTheLastUserInputAndCallsTheUserdefined
        {
            get
            {
                return ResourceManager.GetString("MonitorsTheLastUserInputAndCallsTheUserdefined", resourceCulture);
            }
        }

        public static string Offseth
        {
            get
            {
                return ResourceManager.GetString("Offseth", resourceCulture);
            }
        }

        public static string PollsTheChoosenDriveForItDiskUsage
        {
            get
            {
                return ResourceManager.GetString("PollsTheChoosenDriveForItDiskUsage", resourceCulture);
            }
        }

        public static string Process
        {
            get
            {
                return ResourceManager.GetString("Process", resourceCulture);
            }
        }

        public static string ScriptCalledWhenTheTimerIntervalIsElapsed
        {
            get
            {
                return ResourceManager.GetString("ScriptCalledWhenTheTimerIntervalIsElapsed", resourceCulture);
            }
        }

        public static string ShiftRegister
        {
            get
            {
                return ResourceManager.GetString("ShiftRegister", resourceCulture);
            }
        }

        public static string StandardTimer
        {
            get
            {
                return ResourceManager.GetString("StandardTimer", resourceCulture);
            }
        }

        public static string System
        {
            get
            {
                return ResourceManager.GetString("System", resourceCulture);
            }
        }

        public static string Timeoutmins
        {
            get
            {
                return ResourceManager.GetString("Timeoutmins", resourceCulture);
            }
        }

        public static string TimerSuitableForUserInterfaceUpdatesAnimations
        {
            get
            {
                return ResourceManager.GetString("TimerSuitableForUserInterfaceUpdatesAnimations", resourceCulture);
            }
        }

        public static string Utilities
        {
            get
            {
                return ResourceManager.GetString("Utilities", resourceCulture);
            }
        }
    }
}
