namespace Cognex.InSight.Controls.Display.Resources {
    /// <summary>
    /// Texts the authorization log-on, user list, add/edit user and symbolic tag dialogs read that the other pieces of the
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

        internal static string Audit_Message {
            get {
                return ResourceManager.GetString("Audit_Message", resourceCulture);
            }
        }

        internal static string Access {
            get {
                return ResourceManager.GetString("Access", resourceCulture);
            }
        }

        internal static string AddEditUserInvalidUserName {
            get {
                return ResourceManager.GetString("AddEditUserInvalidUserName", resourceCulture);
            }
        }

        internal static string AddEditUserNameDuplicateError {
            get {
                return ResourceManager.GetString("AddEditUserNameDuplicateError", resourceCulture);
            }
        }

        internal static string AddEditUserPasswordError {
            get {
                return ResourceManager.GetString("AddEditUserPasswordError", resourceCulture);
            }
        }

        internal static string AddEditUserVerifyPasswordError {
            get {
                return ResourceManager.GetString("AddEditUserVerifyPasswordError", resourceCulture);
            }
        }

        internal static string AddEditUserDialogTitle {
            get {
                return ResourceManager.GetString("AddEditUserDialogTitle", resourceCulture);
            }
        }

        internal static string AllowRunModeProgramMode {
            get {
                return ResourceManager.GetString("AllowRunModeProgramMode", resourceCulture);
            }
        }

        internal static string AllowOnlineOffline {
            get {
                return ResourceManager.GetString("AllowOnlineOffline", resourceCulture);
            }
        }

        internal static string AllowRunModeJobSave {
            get {
                return ResourceManager.GetString("AllowRunModeJobSave", resourceCulture);
            }
        }

        internal static string AllowOnlineJobSave {
            get {
                return ResourceManager.GetString("AllowOnlineJobSave", resourceCulture);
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

        internal static string AddSensors_SetNetworkSuccess {
            get {
                return ResourceManager.GetString("AddSensors_SetNetworkSuccess", resourceCulture);
            }
        }

        internal static string CalibGridDataRefused {
            get {
                return ResourceManager.GetString("CalibGridDataRefused", resourceCulture);
            }
        }
    }
}
