/*
 * Turns message ids into readable text. Ids come either from an exception object or from the
 * "id;param;..." status string produced by FENVAVELException.ToHTTPStatusMessage. Both overloads
 * look the id up in a dictionary, the caller's when one is given, else a static default. The
 * default is filled from Resource strings on first use of the type and can be swapped through
 * InitializeDictionary. The template found is filled with string.Format. When no template applies,
 * the exception overload falls back to the exception's Message, while the string overload falls
 * back to a piece of the input.
 */
using Cognex.DirectoryServer.ServiceBase.Internal.Properties;
using System.Collections.Generic;

namespace Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling
{
    /// <summary>
    /// Turns FENVAVELException ids into localized text from Resource strings, filling placeholders such
    /// as {0} from the exception's parameters.
    /// </summary>
    public class FENVAVELExceptionFormatter
    {
        /// <summary>
        /// Shared by every FormatMessage call that passes no dictionary, so replacing it affects
        /// all later callers in the process.
        /// </summary>
        private static Dictionary<int, string> _defaultMessageDictionary;

        /// <summary>
        /// Keys must match the constants in FENVAVELException. Add throws on a duplicate key, which
        /// would fail this static constructor and leave the type unusable.
        /// </summary>
        static FENVAVELExceptionFormatter()
        {
            _defaultMessageDictionary = new Dictionary<int, string>();
            _defaultMessageDictionary.Add(1000, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_user_does_not_have_the_needed_permissions_to_perform_the_operations_);
            _defaultMessageDictionary.Add(1001, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Entry_to_delete_not_found_);
            _defaultMessageDictionary.Add(1002, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Root_device_directory_can_not_be_deleted_);
            _defaultMessageDictionary.Add(1003, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_device_group_has_no_valid_UID_);
            _defaultMessageDictionary.Add(1004, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_device_has_no_valid_UID_);
            _defaultMessageDictionary.Add(1005, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Too_many_results_);
            _defaultMessageDictionary.Add(1006, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_No_config_assigned_);
            _defaultMessageDictionary.Add(1007, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_All_privileges_can_not_be_deleted_);
            _defaultMessageDictionary.Add(1008, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_privilege_has_no_valid_UID_);
            _defaultMessageDictionary.Add(1009, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Can_not_connect_to_the_audit_server_);
            _defaultMessageDictionary.Add(1010, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_product_has_no_valid_UID_);
            _defaultMessageDictionary.Add(1011, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Releases_can_not_be_deleted_);
            _defaultMessageDictionary.Add(1012, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Releases_can_not_be_altered_);
            _defaultMessageDictionary.Add(1013, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_user_level_has_no_valid_UID_);
            _defaultMessageDictionary.Add(1014, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Privilege_does_not_exist_);
            _defaultMessageDictionary.Add(1015, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_user_has_no_valid_UID_);
            _defaultMessageDictionary.Add(1016, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Duplicate_entity_references_);

            _defaultMessageDictionary.Add(1017, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_permission_has_no_valid_UID_);
            _defaultMessageDictionary.Add(1018, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_The_permission_is_not_found_);
            _defaultMessageDictionary.Add(1019, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Invalid_user_level_reference_);
            _defaultMessageDictionary.Add(1020, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Invalid_entity_reference_);

            _defaultMessageDictionary.Add(1021, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Service_configuration_not_loaded_);
            _defaultMessageDictionary.Add(1022, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_LDAP_configuration_not_loaded_);
            _defaultMessageDictionary.Add(1023, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Error_Adding_);
            _defaultMessageDictionary.Add(1024, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Error_Updating_);
            _defaultMessageDictionary.Add(1025, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Error_Removing_);
            _defaultMessageDictionary.Add(1026, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Error_Getting_Pages_);
            _defaultMessageDictionary.Add(1027, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Error_Getting_the_ID_by_Name_);
            _defaultMessageDictionary.Add(1028, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_OpenLDAP_server_not_installed_);
            _defaultMessageDictionary.Add(1029, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Password_too_short__it_should_be_at_least__0__characters_long_);
            _defaultMessageDictionary.Add(1030, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Service_not_licensed_);
            _defaultMessageDictionary.Add(1031, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Remote_authentication_not_licensed_);
            _defaultMessageDictionary.Add(1032, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_A_communication_error_has_occured_);

            _defaultMessageDictionary.Add(1033, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_User_with_that_login_name_already_exists_);
            _defaultMessageDictionary.Add(1034, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Emergency_user_with_that_login_name_already_exists_);
            _defaultMessageDictionary.Add(1035, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Maximum_count_of_emergency_users_excedded_);
            _defaultMessageDictionary.Add(1036, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Insufficient_number_of_non_alphanumerical_characters__the_password_should_countain_at_least__0__);
            _defaultMessageDictionary.Add(1037, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Insufficient_number_of_numeric_characters__the_password_should_countain_at_least__0__);
            _defaultMessageDictionary.Add(1038, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Insufficient_number_of_lower_case_characters__the_password_should_countain_at_least__0__);
            _defaultMessageDictionary.Add(1039, Resource.FENVAVELExceptionFactory_FENVAVELExceptionFactory_Insufficient_number_of_upper_case_characters__the_password_should_countain_at_least__0__);
            _defaultMessageDictionary.Add(1040, Resource.FENVAVELExceptionFactory_PasswordTooYoung);
            _defaultMessageDictionary.Add(1041, Resource.FENVAVELExceptionFactory_PasswordInHistory);

            _defaultMessageDictionary.Add(1042, Resource.FENVAVELExceptionFactory_PrivilegeNameInUse);
        }

        /// <summary>
        /// Replaces the whole default table rather than merging. Ids missing from the new table
        /// fall back as if unknown. Passing null makes later calls without their own dictionary
        /// throw NullReferenceException on TryGetValue.
        /// </summary>
        public static void InitializeDictionary(Dictionary<int, string> dictionary)
        {
            _defaultMessageDictionary = dictionary;
        }

        /// <summary>
        /// A dictionary passed here is used for this call only and does not change the default.
        /// </summary>
        public static string FormatMessage(FENVAVELException exception, Dictionary<int, string> messageDictionary = null)
        {
            messageDictionary = messageDictionary ?? _defaultMessageDictionary;

            string formattedMessage;
            // Id -1 has no entry in the default table, so text-only exceptions skip to returning
            // Message.
            if (messageDictionary.TryGetValue(exception.MessageCDSID, out formattedMessage))
            {
                // The string array binds directly as the params object array, so each parameter
                // fills one placeholder. Id 1029 with parameters {"8"} puts "8" into {0}. If a
                // template names more placeholders than there are parameters, string.Format throws
                // FormatException.
                return string.Format(formattedMessage, exception.ExceptionParams);
            }

            // Reached for unknown ids. For an exception built with an id this is "Unknown Issue";
            // for a text-only one it is the original text.
            return exception.Message;
        }

        /// <summary>
        /// Parses the status string and returns display text. Examples: null or "" gives "".
        /// "1029;8" gives the 1029 template filled with "8". "1005" gives the 1005 template with no
        /// parameters. "-1;Disk full" gives "Disk full". "9999;x", with no such entry, gives
        /// "9999". A non-numeric "oops" is returned unchanged.
        /// </summary>
        public static string FormatMessage(string httpStatusMessage, Dictionary<int, string> messageDictionary = null)
        {
            if (!string.IsNullOrEmpty(httpStatusMessage))
            {
                string[] splittedParams = httpStatusMessage.Split(';');
                if (splittedParams.Length > 0)
                {
                    int messageCDSID;
                    // Anything whose first piece is not an integer skips straight to returning
                    // that first piece.
                    if (int.TryParse(splittedParams[0], out messageCDSID))
                    {
                        // Ids below -1 also go to the else branch, so "-5;x" returns "x" just as
                        // "-1;x" does.
                        if (messageCDSID > -1)
                        {
                            messageDictionary = messageDictionary ?? _defaultMessageDictionary;
                            string formattedMessage;
                            if (messageDictionary.TryGetValue(messageCDSID, out formattedMessage))
                            {
                                // Parameters are every piece after the id. With no ';' in the
                                // input the array is empty, and a template with no placeholders
                                // still formats cleanly.
                                string[] exceptionParams = new string[splittedParams.Length - 1];
                                System.Array.Copy(splittedParams, 1, exceptionParams, 0, exceptionParams.Length);
                                return string.Format(formattedMessage, exceptionParams);
                            }
                        }
                        else if (splittedParams.Length > 1)
                        {
                            // Only the second piece is returned, so "-1;a;b" yields "a" and drops
                            // "b".
                            return splittedParams[1];
                        }
                    }

                    // Reached for an unknown id, for a non-numeric first piece, or for a bare
                    // "-1". In each case the first piece is shown as is.
                    return splittedParams[0];
                }
            }

            return string.Empty;
        }
    }
}
