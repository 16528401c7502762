namespace Cognex.Designer.Deployer.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Cognex.Designer.Deployer.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string Deployment {
            get {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5700), resourceCulture);
            }
        }

        public static string Error {
            get {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5724), resourceCulture);
            }
        }

        public static string UnableToCreateShortcut0 {
            get {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5738), resourceCulture);
            }
        }
	}
}
