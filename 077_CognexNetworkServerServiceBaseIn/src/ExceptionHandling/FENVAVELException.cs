using System;
using System.Linq;

namespace Cognex.NetworkServer.ServiceBase.Internal.ExceptionHandling
{
    /// <summary>
    /// All CognexNet.<see cref="FENVAVELException"/> objects have a MessageID and an array consisting of the single parameters as exceptionParams[].
    /// The HTTPStatusMessage will be a concatenated string built from the MessageID and every single parameter in the format
    /// "XXXX;param1;param2;param3...".
    /// To reinstantiate a CognexNet.<see cref="FENVAVELException"/> the method TryGetFENVAVELExceptionFromMessage will parse the status message and generate
    /// a CognexNet.<see cref="FENVAVELException"/> accordingly, provided the leading code is a known message ID.
    /// </summary>
    public class FENVAVELException : Exception
    {
        #region Id constants

        /// <summary>
        /// These codes travel as the leading field of a status message. Changing a value breaks
        /// parsing by the other side.
        /// </summary>
        public const int OPERATION_NOT_PERMITTED = 1000;
        public const int ENTRY_TO_DELETE_NOT_FOUND = 1001;
        public const int ROOT_DEVICE_DIRECTORY_CAN_NOT_BE_DELETED = 1002;
        public const int DEVICE_GROUP_HAS_NO_VALID_UID = 1003;
        public const int DEVICE_HAS_NO_VALID_UID = 1004;
        public const int TOO_MANY_RESULTS = 1005;
        public const int NO_CONFIG_ASSIGNED = 1006;
        public const int ALL_PRIVILEGES_CAN_NOT_BE_DELETED = 1007;
        public const int PRIVILEGE_HAS_NO_VALID_UID = 1008;
        public const int CAN_NOT_CONNECT_TO_AUDIT_SERVER = 1009;
        public const int PRODUCT_HAS_NO_VALID_UID = 1010;
        public const int RELEASES_CAN_NOT_BE_DELETED = 1011;
        public const int RELEASES_CAN_NOT_BE_ALTERED = 1012;
        public const int USER_LEVEL_HAS_NO_VALID_UID = 1013;
        public const int PRIVILEGE_DOES_NOT_EXIST = 1014;
        public const int USER_HAS_NO_VALID_UID = 1015;
        public const int DUPLICATE_ENTITY_REFERENCES = 1016;
        public const int PERMISSION_HAS_NO_VALID_UID = 1017;
        public const int PERMISSION_NOT_FOUND = 1018;
        public const int INVALID_USER_LEVEL_REFERENCE = 1019;
        public const int INVALID_ENTITY_REFERENCE = 1020;
        public const int SERVICE_CONFIG_NOT_LOADED = 1021;
        public const int LDAP_CONFIG_NOT_LOADED = 1022;
        public const int ERROR_ADDING = 1023;
        public const int ERROR_UPDATING = 1024;
        public const int ERROR_REMOVING = 1025;
        public const int ERROR_GETTING_PAGES = 1026;
        public const int ERROR_GETTING_ID_BY_NAME = 1027;
        public const int OPENLDAP_NOT_INSTALLED = 1028;
        public const int PASSWORD_TOO_SHORT = 1029;
        public const int SERVICE_NOT_LICENSED = 1030;
        public const int REMOTE_AUTHENTICATION_NOT_LICENSED = 1031;
        public const int GENERAL_COMMUNICATION_ERROR = 1032;
        public const int USER_WITH_THAT_NAME_EXISTS = 1033;
        public const int LOCAL_USER_WITH_THAT_NAME_EXISTS = 1034;
        public const int LOCAL_USER_MAX_COUNT_EXCEEDED = 1035;
        public const int PASSWORD_INSUFFICIENT_NONALPHANUM = 1036;
        public const int PASSWORD_INSUFFICIENT_NUMBER = 1037;
        public const int PASSWORD_INSUFFICIENT_LOWERCASE = 1038;
        public const int PASSWORD_INSUFFICIENT_UPPERCASE = 1039;
        public const int PASSWORD_TOO_YOUNG = 1040;//Password "cooldown" after last change for user (eg people may not be allowed to change 3x in a row)
        public const int PASSWORD_IN_HISTORY = 1041;//Password was already used previously for user
        public const int PRIVILEGE_NAME_INUSE = 1042;//Name for privilege already taken by a different privilege

        /// <summary>
        /// This code has no localized text in the resource class.
        /// </summary>
        public const int CERTIFICATE_CREATE_FAILURE = 1043;

        public const int PASSWORDS_DONT_MATCH = 1044;
        #endregion

        /// <summary>
        /// TryGetFENVAVELExceptionFromMessage only accepts codes in this range, so MaxCode must be
        /// raised with every new ID.
        /// </summary>
        private const int MinCode = 1000;
        private const int MaxCode = 1044;

        /// <summary>
        /// The base message is fixed, so the text a caller sees depends on MessageID and
        /// ExceptionParams, not on Message.
        /// </summary>
        public FENVAVELException(int messageID, params string[] exceptionParams)
            : base("Unknown Issue")
        {
            MessageID = messageID;
            ExceptionParams = exceptionParams;
        }

        public FENVAVELException(Exception exception)
            : base(exception.Message, exception)
        {
            // -1 marks an exception that was not created from a known code. Its status message
            // then carries Message as text.
            MessageID = -1;
        }

        public FENVAVELException(string message)
            : base(message)
        {
            MessageID = -1;
        }

        public FENVAVELException(string message, Exception innerException)
            : base(message, innerException)
        {
            MessageID = -1;
        }

        public int MessageID { get; }
        public string[] ExceptionParams { get; }

        public string ToHTTPStatusMessage()
        {
            // The text after -1 is never parsed back, because -1 is outside MinCode..MaxCode.
            if (MessageID == -1)
            {
                return $"{MessageID};{Message}";
            }

            if (ExceptionParams != null && ExceptionParams.Length > 0)
            {
                // Parameters are joined with ';'. A parameter containing ';' would be split into
                // several on parsing.
                return $"{MessageID};{string.Join(";", ExceptionParams)}";
            }

            return $"{MessageID}";
        }

        /// <summary>
        /// Builds a CognexNet.<see cref="FENVAVELException"/> from a given Status message if the status message is parsable.
        /// </summary>
        /// <param name="exceptionMessage">A HttpStatusMessage string.</param>
        /// <param name="fenvavelException">The CognexNet.<see cref="FENVAVELException"/></param>
        /// <returns> TRUE if the exception could be successfully parsed.</returns>
        public static bool TryGetFENVAVELExceptionFromMessage(string exceptionMessage, out FENVAVELException fenvavelException)
        {
            if (!string.IsNullOrEmpty(exceptionMessage))
            {
                var splits = exceptionMessage.Split(';');
                // Split always returns at least one element, so First() never throws here. A
                // message like "abc" or "999" fails this check.
                if (int.TryParse(splits.First(), out int code) && code >= MinCode && code <= MaxCode)
                {
                    // For example, "1029;8" becomes code 1029 with parameters ["8"]. A plain
                    // "1029" yields an empty parameter array.
                    fenvavelException = new FENVAVELException(code, splits.Skip(1).ToArray());
                    return true;
                }
            }

            fenvavelException = null;
            return false;
        }
    }
}
