namespace Cognex.InSight.Controls.Display.Resources {
    using System;
    
    
    /// <summary>
    ///   The head of the strongly-typed resource class whose entries are in InSightDisplay.*.Designer.cs:
    ///   the ResourceManager over the InSightDisplay resources and the culture of the look-ups.
    /// </summary>
    internal partial class InSightDisplay {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal InSightDisplay() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Cognex.InSight.Controls.Display.Resources.InSightDisplay", typeof(InSightDisplay).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}
