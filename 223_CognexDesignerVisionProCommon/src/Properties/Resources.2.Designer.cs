namespace Cognex.Designer.VisionPro.Common.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.Designer.VisionPro.Common.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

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

        public static string _0IsIncompatibleWithThisVersionOfDesigner
        {
            get
            {
                return ResourceManager.GetString("0IsIncompatibleWithThisVersionOfDesigner", resourceCulture);
            }
        }

        public static string LicenseExpired
        {
            get
            {
                return ResourceManager.GetString("LicenseExpired", resourceCulture);
            }
        }

        public static string LicenseHelp
        {
            get
            {
                return ResourceManager.GetString("LicenseHelp", resourceCulture);
            }
        }

        public static string LoadingCognexDesigner
        {
            get
            {
                return ResourceManager.GetString("LoadingCognexDesigner", resourceCulture);
            }
        }

        public static string LoadingCognexDesigner__2
        {
            get
            {
                return ResourceManager.GetString("LoadingCognexDesigner_", resourceCulture);
            }
        }

        public static string PleaseCheckThatTheRequiredMicrosoftVisualC
        {
            get
            {
                return ResourceManager.GetString("PleaseCheckThatTheRequiredMicrosoftVisualC", resourceCulture);
            }
        }

        public static string PleaseInstallTheSupportedVersionOfVisionPro
        {
            get
            {
                return ResourceManager.GetString("PleaseInstallTheSupportedVersionOfVisionPro", resourceCulture);
            }
        }

        public static string SessionExpired
        {
            get
            {
                return ResourceManager.GetString("SessionExpired", resourceCulture);
            }
        }

        public static string SessionExpiredApplicationWillExit
        {
            get
            {
                return ResourceManager.GetString("SessionExpiredApplicationWillExit", resourceCulture);
            }
        }

        public static string SessionExpiring
        {
            get
            {
                return ResourceManager.GetString("SessionExpiring", resourceCulture);
            }
        }

        public static string SessionExpiringIn0MinutesPleaseSave
        {
            get
            {
                return ResourceManager.GetString("SessionExpiringIn0MinutesPleaseSave", resourceCulture);
            }
        }

        public static string TheDirectory0DoesNotExist
        {
            get
            {
                return ResourceManager.GetString("TheDirectory0DoesNotExist", resourceCulture);
            }
        }

        public static string TheLicenseHasExpired
        {
            get
            {
                return ResourceManager.GetString("TheLicenseHasExpired", resourceCulture);
            }
        }

        public static string TheLicenseHasNotBeenFound
        {
            get
            {
                return ResourceManager.GetString("TheLicenseHasNotBeenFound", resourceCulture);
            }
        }

        public static string TheLicenseIsNotEnabled
        {
            get
            {
                return ResourceManager.GetString("TheLicenseIsNotEnabled", resourceCulture);
            }
        }

        public static string TheVPRO_ROOTEnvironmentVariableIsNotSetPlease
        {
            get
            {
                return ResourceManager.GetString("TheVPRO_ROOTEnvironmentVariableIsNotSetPlease", resourceCulture);
            }
        }

        public static string UnableToCreateSqliteDatabase
        {
            get
            {
                return ResourceManager.GetString("UnableToCreateSqliteDatabase", resourceCulture);
            }
        }

        public static string UnableToDetectVisionProVersion
        {
            get
            {
                return ResourceManager.GetString("UnableToDetectVisionProVersion", resourceCulture);
            }
        }

        public static string UnableToLoadSqlite3dllMismatchingProcessor
        {
            get
            {
                return ResourceManager.GetString("UnableToLoadSqlite3dllMismatchingProcessor", resourceCulture);
            }
        }

        public static string VisionPro9xIsNotInstalledOnThisDevice
        {
            get
            {
                return ResourceManager.GetString("VisionPro9xIsNotInstalledOnThisDevice", resourceCulture);
            }
        }

        public static string VisionProCompatabilityCheckFailed
        {
            get
            {
                return ResourceManager.GetString("VisionProCompatabilityCheckFailed", resourceCulture);
            }
        }

        public static string VisionProInstallationconfigurationErrorPlease
        {
            get
            {
                return ResourceManager.GetString("VisionProInstallationconfigurationErrorPlease", resourceCulture);
            }
        }

        public static string VisionProInstallationErrorPleaseContactCognexFor
        {
            get
            {
                return ResourceManager.GetString("VisionProInstallationErrorPleaseContactCognexFor", resourceCulture);
            }
        }

        public static string YourDevelopmentLicenseAllowsYouToRunForALimited
        {
            get
            {
                return ResourceManager.GetString("YourDevelopmentLicenseAllowsYouToRunForALimited", resourceCulture);
            }
        }
    }
}
