namespace Cognex.Designer.VisionPro.Shell.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.Designer.VisionPro.Shell.Properties.Resources", typeof(Resources).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AddOrRemovePluginsToBeUsedByAProject {
            get {
                return ResourceManager.GetString("AddOrRemovePluginsToBeUsedByAProject", resourceCulture);
            }
        }
        
        internal static string AddRemoveProjectPlugins {
            get {
                return ResourceManager.GetString("AddRemoveProjectPlugins", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string CognexCommCardConfigurator {
            get {
                return ResourceManager.GetString("CognexCommCardConfigurator", resourceCulture);
            }
        }
        
        internal static string CognexGigEVisionConfigurator {
            get {
                return ResourceManager.GetString("CognexGigEVisionConfigurator", resourceCulture);
            }
        }
        
        internal static string CommCardConfig {
            get {
                return ResourceManager.GetString("CommCardConfig", resourceCulture);
            }
        }
        
        internal static string GigEConfig {
            get {
                return ResourceManager.GetString("GigEConfig", resourceCulture);
            }
        }
        
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        internal static string ProjectPluginConfigurator {
            get {
                return ResourceManager.GetString("ProjectPluginConfigurator", resourceCulture);
            }
        }
        
        internal static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        internal static string StartVisionPro {
            get {
                return ResourceManager.GetString("StartVisionPro", resourceCulture);
            }
        }
    }
}
