using System;
using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// NAME_ERROR_CODE
	/// </summary>
	[Guid("8556D215-323C-425D-BA7F-2EB0466E82DB")]
	public enum CogNamerErrorCode : int
	{
		//----------------
		// System defined
		//----------------
		///<summary>
		///NAME_SUCCESS
		///</summary>
		Success = 0,

		///<summary>
		///NAME_FAILED - Command terminated due to general failure.
		///</summary>
		Failed = 1,

		///<summary>
		///NAME_ERROR_UNSUPPORTED_COMMAND - Unknown command. Ignored.
		///</summary>
		ErrorUnsupportedCommand = 2,

		///<summary>
		///NAME_ERROR_INVALID_USERNAME - Username not found.
		///</summary>
		ErrorInvalidUsername = 3,

		///<summary>
		///NAME_ERROR_INVALID_PASSWORD - Wrong password.
		///</summary>
		ErrorInvalidPassword = 4,

		///<summary>
		///NAME_ERROR_INSUFFICIENT_PRIVILEGE - User does not have appropriate privileges.
		///</summary>
		ErrorInsufficientPrivilege = 5,

		///<summary>
		///NAME_ERROR_MISSING_REQUIRED_RECORD - Missing a required record (e.g., Read w/o Username).
		///</summary>
		ErrorMissingRequiredRecord = 6,

		///<summary>
		///NAME_ERROR_INVALID_NETWORK_SETTINGS - Invalid Subnet Mask, Gateway, or IP Address.
		///</summary>
		ErrorInvalidNetworkSettings = 7,

		///<summary>
		///NAME_ERROR_NETWORK_ONLY_DURING_IP_REQUEST - Only Network I/O records valid
		///during network request.
		///</summary>
		ErrorOnlySupportedDuringIpRequest = 8,

		///<summary>
		///NAME_ERROR_NONEXISTANT_RECORD - Attempt to read non-existent record.
		///</summary>
		ErrorNonExistantRecord = 9,

		///<summary>
		///NAME_ERROR_QUERY_CACHE_RECORD_TRUNCATED - Attempt to access more than fits in query cache.
		///</summary>
		ErrorQueryCacheRecordTruncated = 64  // 0x40
	}
}
