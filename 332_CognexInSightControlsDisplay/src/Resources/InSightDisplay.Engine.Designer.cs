namespace Cognex.InSight.Controls.Display.Resources {
    /// <summary>
    /// Texts the display controller's authorization dialog reads that the other pieces of the
    /// generated class do not hold.
    /// </summary>
    internal partial class InSightDisplay {

        internal static string Authorize {
            get {
                return ResourceManager.GetString("Authorize", resourceCulture);
            }
        }

        internal static string AuthorizationFailed {
            get {
                return ResourceManager.GetString("AuthorizationFailed", resourceCulture);
            }
        }
    }
}
