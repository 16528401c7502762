namespace Cognex.InSight.Controls.Display.Resources {
    // Entries of the display's string table that the IO and communication settings dialogs read
    // (serial port choices, image bit depths, the audit message dialog's title).
    internal partial class InSightDisplay {

        internal static string _1 {
            get {
                return ResourceManager.GetString("_1", resourceCulture);
            }
        }

        internal static string _2 {
            get {
                return ResourceManager.GetString("_2", resourceCulture);
            }
        }

        internal static string _7 {
            get {
                return ResourceManager.GetString("_7", resourceCulture);
            }
        }

        internal static string _8 {
            get {
                return ResourceManager.GetString("_8", resourceCulture);
            }
        }

        internal static string _1200 {
            get {
                return ResourceManager.GetString("_1200", resourceCulture);
            }
        }

        internal static string _2400 {
            get {
                return ResourceManager.GetString("_2400", resourceCulture);
            }
        }

        internal static string _4800 {
            get {
                return ResourceManager.GetString("_4800", resourceCulture);
            }
        }

        internal static string _9600 {
            get {
                return ResourceManager.GetString("_9600", resourceCulture);
            }
        }

        internal static string _19200 {
            get {
                return ResourceManager.GetString("_19200", resourceCulture);
            }
        }

        internal static string _38400 {
            get {
                return ResourceManager.GetString("_38400", resourceCulture);
            }
        }

        internal static string _57600 {
            get {
                return ResourceManager.GetString("_57600", resourceCulture);
            }
        }

        internal static string _115200 {
            get {
                return ResourceManager.GetString("_115200", resourceCulture);
            }
        }

        internal static string Bit16 {
            get {
                return ResourceManager.GetString("Bit16", resourceCulture);
            }
        }

        internal static string Bit24 {
            get {
                return ResourceManager.GetString("Bit24", resourceCulture);
            }
        }

        internal static string AuditMessageSettings {
            get {
                return ResourceManager.GetString("AuditMessageSettings", resourceCulture);
            }
        }
    }
}
