/*
 * Turns numeric message IDs into readable text using a map from IDs to composite format strings.
 * The static constructor fills a default map from the resource file. InitializeDictionary can
 * replace that map for the whole process, and each FormatMessage call can pass its own map for
 * that call alone. One overload fills the format string with a FENVAVELException's parameters. The
 * other parses a semicolon-separated HTTP status message whose first field is the ID and whose
 * other fields are the parameters, and both return unformatted text when no entry matches.
 */
using System;
using System.Collections.Generic;
using Cognex.NetworkServer.ServiceBase.Internal.Properties;

namespace Cognex.NetworkServer.ServiceBase.Internal.ExceptionHandling
{
	/// <summary>
	/// Handles messages for the FENVAVELExceptions
	/// </summary>
	public class FENVAVELExceptionFormatter
    {
		/// <summary>
		/// Shared by every caller. It is read whenever a FormatMessage call passes no dictionary,
		/// so whatever InitializeDictionary last stored decides the output of those calls.
		/// </summary>
		private static Dictionary<int, string> _defaultMessageDictionary;

		/// <summary>
		/// Constructor
		/// </summary>
		static FENVAVELExceptionFormatter() 
		{
			// Keys are the MessageID values carried by FENVAVELException or sent as the first field of
			// an HTTP status message. Values are composite format strings from the resource file.
			_defaultMessageDictionary = new Dictionary<int, string>();

			// Dictionary.Add throws on a repeated key, so a duplicate ID in this list would make
			// the type initializer fail and leave the whole class unusable.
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
			// No entry is added for 1043, so that ID gets the fallback text from both overloads.
			_defaultMessageDictionary.Add(1044, Resource.FENVAVELExceptionFactory_PasswordsDontMatch);
		}

		/// <summary>
		/// Initialixes the dictionaty. Should be called by all implementations in the services
		/// </summary>
		/// <param name="dictionary"></param>
		public static void InitializeDictionary(Dictionary<int, string> dictionary)
		{
			// The caller's dictionary is kept by reference and replaces the defaults entirely;
			// nothing is merged. If null is passed, later calls that omit a dictionary throw at
			// TryGetValue.
			_defaultMessageDictionary = dictionary;
		}

		/// <summary>
		/// Formats the exception's message according to the resource file.
		/// If no match is found, the original message is returned
		/// </summary>
		/// <param name="exception">The exception containing the message parameters</param>
		/// <param name="messageDictionary">Dictionary of messages. If null, the default implementation is used</param>
		/// <returns>The formatted message</returns>
		public static string FormatMessage(FENVAVELException exception, Dictionary<int, string>messageDictionary = null)
		{
			// A dictionary passed by the caller wins for this call only and does not change the
			// shared default.
			messageDictionary = messageDictionary ?? _defaultMessageDictionary;

			string formatString = string.Empty;
			if (messageDictionary.TryGetValue(exception.MessageID, out formatString))
			{
				// The exception's parameters fill the placeholders. If the format string refers to
				// a higher index than the parameters supply, string.Format throws a
				// FormatException.
				return string.Format(formatString, exception.ExceptionParams);
			}
			// An unknown ID falls back to the exception's own Message text.
			return exception.Message;
		}

		/// <summary>
		/// Formats the message returned within the http header by the FENVAVEL services according to the resource file.
		/// If no match is found, the original message is returned
		/// </summary>
		/// <param name="httpStatusMessage">The message generated by the FENVAVEL services</param>
		/// <param name="messageDictionary">Dictionary of messages. If null, the default implementation is used</param>
		/// <returns>The formatted message</returns>
		public static string FormatMessage(string httpStatusMessage, Dictionary<int, string> messageDictionary = null)
		{
			// A missing status message yields an empty string, never null.
			if (string.IsNullOrEmpty(httpStatusMessage))
				return string.Empty;

			messageDictionary = messageDictionary ?? _defaultMessageDictionary;

			// The expected shape is "id;param0;param1". For example, "1029;8" gives split =
			// {"1029", "8"}.
			string[] split = httpStatusMessage.Split(';');

			if (split.Length == 0)
				return string.Empty;

			int messageID = 0;

			// A first field that is not an integer is returned as it stands. For example,
			// "Timeout;x" returns "Timeout".
			if (!int.TryParse(split[0], out messageID))
				return split[0];

			// Negative IDs carry their own text in the second field. "-5;Disk full" returns "Disk
			// full", and "-5" alone returns "-5".
			if (messageID < 0)
			{
				//format the message using what is transmitted in the message
				if(split.Length>1)
					return split[1];

				return split[0];
			}

			string format = string.Empty;

			if (messageDictionary.TryGetValue(messageID, out format))
			{
				// Every field after the ID becomes a parameter. "1029;8" gives param = {"8"}, and
				// "1005" gives an empty array.
				string[] param = new string[split.Length - 1];
				Array.Copy(split, 1, param, 0, param.Length);
				// A string[] converts to object[], so each field fills its own placeholder, {0},
				// {1} and so on, rather than the array becoming one argument.
				return string.Format(format, param);
			}

			// A non-negative ID with no entry, such as "0;x" or "9999;foo", returns only the ID
			// text ("0" or "9999") and drops the other fields.
			return split[0];			
		}
	}
}
