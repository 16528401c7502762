namespace Cognex.InSight.Controls.Display.Resources {
    /// <summary>
    /// Texts the authorization log-on and find dialogs read that the other pieces of the
    /// generated class do not hold.
    /// </summary>
    internal partial class InSightDisplay {

        internal static string AuthenticateError {
            get {
                return ResourceManager.GetString("AuthenticateError", resourceCulture);
            }
        }

        internal static string AuthorizationLogonFailed {
            get {
                return ResourceManager.GetString("AuthorizationLogonFailed", resourceCulture);
            }
        }

        internal static string By_Rows {
            get {
                return ResourceManager.GetString("By_Rows", resourceCulture);
            }
        }

        internal static string By_Columns {
            get {
                return ResourceManager.GetString("By_Columns", resourceCulture);
            }
        }
    }
}
