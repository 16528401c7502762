namespace Cognex.DirectoryServer.ServiceBase.Internal.Properties
{
    /// <summary>
    /// The directory-service error texts that FENVAVELExceptionFormatter reads (the same entries as
    /// the network-server copy of this library, 077 Properties/Resource).
    /// </summary>
    internal static class Resource
    {
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_A_communication_error_has_occured_ { get { return "A communication error has occured."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_All_privileges_can_not_be_deleted_ { get { return "All privileges can not be deleted."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Can_not_connect_to_the_audit_server_ { get { return "Can not connect to the audit server."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Duplicate_entity_references_ { get { return "Duplicate entity references."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Emergency_user_with_that_login_name_already_exists_ { get { return "Emergency user with that login name already exists."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Entry_to_delete_not_found_ { get { return "Entry to delete not found."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Error_Adding_ { get { return "Error Adding "; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Error_Getting_Pages_ { get { return "Error Getting Pages"; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Error_Getting_the_ID_by_Name_ { get { return "Error Getting the ID by Name"; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Error_Removing_ { get { return "Error Removing "; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Error_Updating_ { get { return "Error Updating "; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Insufficient_number_of_lower_case_characters__the_password_should_countain_at_least__0__ { get { return "Insufficient number of lower case characters, the password should countain at least {0}"; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Insufficient_number_of_non_alphanumerical_characters__the_password_should_countain_at_least__0__ { get { return "Insufficient number of non alphanumerical characters, the password should countain at least {0}"; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Insufficient_number_of_numeric_characters__the_password_should_countain_at_least__0__ { get { return "Insufficient number of numeric characters, the password should countain at least {0}"; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Insufficient_number_of_upper_case_characters__the_password_should_countain_at_least__0__ { get { return "Insufficient number of upper case characters, the password should countain at least {0}"; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Invalid_entity_reference_ { get { return "Invalid entity reference."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Invalid_user_level_reference_ { get { return "Invalid user level reference."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_LDAP_configuration_not_loaded_ { get { return "Ldap configuration can not be loaded."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Maximum_count_of_emergency_users_excedded_ { get { return "Maximum count of emergency users excedded."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_No_config_assigned_ { get { return "No config assigned."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_OpenLDAP_server_not_installed_ { get { return "OpenLDAP server not installed."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Password_too_short__it_should_be_at_least__0__characters_long_ { get { return "Password too short, it should be at least {0} characters long"; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Privilege_does_not_exist_ { get { return "Privilege does not exist."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Releases_can_not_be_altered_ { get { return "Releases can not be altered."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Releases_can_not_be_deleted_ { get { return "Releases can not be deleted."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Remote_authentication_not_licensed_ { get { return "Remote authentication not licensed."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Root_device_directory_can_not_be_deleted_ { get { return "Root device directory can not be deleted."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Service_configuration_not_loaded_ { get { return "Service configuration can not be loaded."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Service_not_licensed_ { get { return "Service not licensed."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_device_group_has_no_valid_UID_ { get { return "The device group has no valid UID"; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_device_has_no_valid_UID_ { get { return "The device has no valid UID"; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_permission_has_no_valid_UID_ { get { return "The permission has no valid UID."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_permission_is_not_found_ { get { return "The permission is not found."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_privilege_has_no_valid_UID_ { get { return "The privilege has no valid UID"; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_product_has_no_valid_UID_ { get { return "The product has no valid UID"; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_user_does_not_have_the_needed_permissions_to_perform_the_operations_ { get { return "The user does not have the needed permissions to perform the operations"; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_user_has_no_valid_UID_ { get { return "The user has no valid UID."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_user_level_has_no_valid_UID_ { get { return "The user level has no valid UID."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_Too_many_results_ { get { return "Too many results."; } }
        internal static string FENVAVELExceptionFactory_FENVAVELExceptionFactory_User_with_that_login_name_already_exists_ { get { return "User with that login name already exists."; } }
        internal static string FENVAVELExceptionFactory_PasswordInHistory { get { return "Password was already used in the past and can not be used again."; } }
        internal static string FENVAVELExceptionFactory_PasswordTooYoung { get { return "Can&apos;t change password directly after previous change. Please ask an administrator to reset it."; } }
        internal static string FENVAVELExceptionFactory_PrivilegeNameInUse { get { return "Privilege name is already used for a different privilege."; } }
    }
}
