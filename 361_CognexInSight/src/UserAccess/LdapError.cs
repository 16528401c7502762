/*
 * Named integer result codes for LDAP operations. One example is LDAP_INVALID_CREDENTIALS, which
 * FenvavelLocalUserAccess stores as ErrorCode on a failed local login. The members are static
 * readonly int rather than const, so they cannot serve as case labels or attribute arguments and
 * are compared with == at run time. Values rise in groups, with gaps where no name is defined.
 */
namespace Cognex.InSight.UserAccess
{
	/// <summary>
	/// Because the System.DirectoryServices implementation did not have an enum of 
	/// these values, this enum was added manually to the .NET wrapper.
    /// 
    /// Reference: http://tools.ietf.org/html/rfc2251
	/// </summary>
	internal static class LdapError
	{
		/// <summary>
		/// Zero is the only success code; 5 and 6 report comparison outcomes rather than failures.
		/// </summary>
		public static readonly int LDAP_SUCCESS = 0;
		public static readonly int LDAP_OPERATIONS_ERROR = 1;
		public static readonly int LDAP_PROTOCOL_ERROR = 2;
		public static readonly int LDAP_TIMELIMIT_EXCEEDED = 3;
		public static readonly int LDAP_SIZELIMIT_EXCEEDED = 4;
		public static readonly int LDAP_COMPARE_FALSE = 5;
		public static readonly int LDAP_COMPARE_TRUE = 6;
		public static readonly int LDAP_AUTH_METHOD_NOT_SUPPORTED = 7;
		public static readonly int LDAP_STRONG_AUTH_REQUIRED = 8;
		/// <summary>
		/// This name and LDAP_PARTIAL_RESULTS both have the value 9, so a code of 9 cannot be
		/// mapped back to a single name.
		/// </summary>
		public static readonly int LDAP_REFERRAL_V2 = 9;		/* not used */
		public static readonly int LDAP_PARTIAL_RESULTS = 9;		/* not used */
		public static readonly int LDAP_REFERRAL = 10;


		public static readonly int LDAP_ADMIN_LIMIT_EXCEEDED = 11;
		public static readonly int LDAP_UNAVAILABLE_CRIT_EXTENSION = 12;
		public static readonly int LDAP_CONFIDENTIALITY_REQUIRED = 13;
		/// <summary>
		/// The values jump from 13 to 16 here; 14 is defined at the end as
		/// LDAP_SASL_BIND_IN_PROGRESS, and 15 has no name.
		/// </summary>
		public static readonly int LDAP_NO_SUCH_ATTRIBUTE = 16;
		public static readonly int LDAP_UNDEFINED_TYPE = 17;
		public static readonly int LDAP_INAPPROPRIATE_MATCHING = 18;
		public static readonly int LDAP_CONSTRAINT_VIOLATION = 19;
		public static readonly int LDAP_ATTRIBUTE_OR_VALUE_EXISTS = 20;
		public static readonly int LDAP_INVALID_SYNTAX = 21;

		/// <summary>
		/// Codes 32 to 36 concern names and entries that cannot be found or resolved.
		/// </summary>
		public static readonly int LDAP_NO_SUCH_OBJECT = 32;
		public static readonly int LDAP_ALIAS_PROBLEM = 33;
		public static readonly int LDAP_INVALID_DN_SYNTAX = 34;
		public static readonly int LDAP_IS_LEAF = 35; /* not used in V3 */
		public static readonly int LDAP_ALIAS_DEREF_PROBLEM = 36;

		/// <summary>
		/// Codes 48 to 54 cover authentication, access rights and server availability; a bad name
		/// or password yields 49.
		/// </summary>
		public static readonly int LDAP_INAPPROPRIATE_AUTH = 48;
		public static readonly int LDAP_INVALID_CREDENTIALS = 49;
		public static readonly int LDAP_INSUFFICIENT_RIGHTS = 50;
		public static readonly int LDAP_BUSY = 51;
		public static readonly int LDAP_UNAVAILABLE = 52;
		public static readonly int LDAP_UNWILLING_TO_PERFORM = 53;
		public static readonly int LDAP_LOOP_DETECT = 54;

		public static readonly int LDAP_NAMING_VIOLATION = 64;
		public static readonly int LDAP_OBJECT_CLASS_VIOLATION = 65;
		public static readonly int LDAP_NOT_ALLOWED_ON_NONLEAF = 66;
		public static readonly int LDAP_NOT_ALLOWED_ON_RDN = 67;
		public static readonly int LDAP_ALREADY_EXISTS = 68;
		public static readonly int LDAP_NO_OBJECT_CLASS_MODS = 69;
		public static readonly int LDAP_RESULTS_TOO_LARGE = 70; /* CLDAP */
		public static readonly int LDAP_AFFECTS_MULTIPLE_DSAS = 71;

		/// <summary>
		/// Codes from 80 upward are client-library results such as server down, timeout or filter
		/// error, not results sent by the server.
		/// </summary>
		public static readonly int LDAP_OTHER = 80;
		public static readonly int LDAP_SERVER_DOWN = 81;
		public static readonly int LDAP_LOCAL_ERROR = 82;
		public static readonly int LDAP_ENCODING_ERROR = 83;
		public static readonly int LDAP_DECODING_ERROR = 84;
		public static readonly int LDAP_TIMEOUT = 85;
		public static readonly int LDAP_AUTH_UNKNOWN = 86;
		public static readonly int LDAP_FILTER_ERROR = 87;
		public static readonly int LDAP_USER_CANCELLED = 88;
		public static readonly int LDAP_PARAM_ERROR = 89;
		public static readonly int LDAP_NO_MEMORY = 90;
		public static readonly int LDAP_CONNECT_ERROR = 91;
		public static readonly int LDAP_NOT_SUPPORTED = 92;
		public static readonly int LDAP_CONTROL_NOT_FOUND = 93;
		public static readonly int LDAP_NO_RESULTS_RETURNED = 94;
		public static readonly int LDAP_MORE_RESULTS_TO_RETURN = 95; /* Obsolete */
		public static readonly int LDAP_CLIENT_LOOP = 96;
		public static readonly int LDAP_REFERRAL_LIMIT_EXCEEDED = 97;

		/// <summary>
		/// Written in hex, 0x0e is 14, so numerically it belongs between 13 and 16 even though it
		/// is listed last.
		/// </summary>
		public static readonly int LDAP_SASL_BIND_IN_PROGRESS = 0x0e;
	}
}
