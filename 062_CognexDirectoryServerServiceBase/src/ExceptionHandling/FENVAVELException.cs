/*
 * Defines the error raised between directory server and client. An exception carries either a
 * numeric message id with string parameters or plain text with id -1. ToHTTPStatusMessage packs
 * either form into a semicolon-separated status string.
 * FENVAVELExceptionFormatter.FormatMessage(string) parses that string back into readable text on
 * the receiving side. ClientMessageInspector then wraps the result in a new text-only exception.
 */
using System;

namespace Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling
{
    public class FENVAVELException : Exception
    {
        /// <summary>
        /// These ids are the keys of FENVAVELExceptionFormatter's message table and must stay in step
        /// with it and with the server.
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
        public const int PASSWORD_TOO_YOUNG = 1040;
        public const int PASSWORD_IN_HISTORY = 1041;

        public const int PRIVILEGE_NAME_INUSE = 1042;

        /// <summary>
        /// -1 marks a text-only exception built by the string or Exception constructor. Any other
        /// value is expected to be one of the ids above.
        /// </summary>
        private int messageCDSID;
        /// <summary>
        /// Stays null for the text-only constructors. For the id constructor it holds whatever was
        /// passed, an empty array when no parameters are given.
        /// </summary>
        private string[] exceptionParams;

        public int MessageCDSID
        {
            get { return messageCDSID; }
        }

        public string[] ExceptionParams
        {
            get { return exceptionParams; }
        }

        /// <summary>
        /// Message stays "Unknown Issue". Readable text comes from FENVAVELExceptionFormatter, using the
        /// id and the parameters.
        /// </summary>
        public FENVAVELException(int messageCDSID, params string[] exceptionParams) : base("Unknown Issue")
        {
            this.messageCDSID = messageCDSID;
            this.exceptionParams = exceptionParams;
        }

        /// <summary>
        /// Only the message text is kept; the given exception is not stored as InnerException. A
        /// null argument throws NullReferenceException on .Message.
        /// </summary>
        public FENVAVELException(Exception exception) : base(exception.Message)
        {
            this.messageCDSID = -1;
        }

        public FENVAVELException(string message)
            : base(message)
        {
            this.messageCDSID = -1;
        }


        public string ToHTTPStatusMessage()
        {
            // Text-only form is "-1;message", for example "-1;Disk full". The formatter returns
            // just the piece after the first ';', so any later ';' in the message cuts the text
            // short.
            if (this.messageCDSID == -1)
                return string.Format("{0};{1}", this.messageCDSID, Message);

            // With parameters, id 1029 and parameter "8" give "1029;8". The parser splits on ';',
            // so a parameter that itself contains ';' comes back as two parameters.
            if (exceptionParams != null && exceptionParams.Length > 0)
                return string.Format("{0};{1}", this.messageCDSID, string.Join(";", exceptionParams));

            // An id without parameters becomes the bare number, such as "1005", which parses to an
            // empty parameter array.
            return string.Format("{0}", this.messageCDSID);
        }
    }
}
