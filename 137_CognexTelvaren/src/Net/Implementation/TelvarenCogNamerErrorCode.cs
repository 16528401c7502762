/*
 * Numeric result codes for CogNamer responses: 0 is Success, 1 through 9 are failures, and 64
 * stands apart from that run.
 */
namespace Cognex.Telvaren.Net.Implementation
{
  public enum TelvarenCogNamerErrorCode
  {
    Success = 0,
    Failed = 1,
    ErrorUnsupportedCommand = 2,
    ErrorInvalidUsername = 3,
    ErrorInvalidPassword = 4,
    ErrorInsufficientPrivilege = 5,
    ErrorMissingRequiredRecord = 6,
    ErrorInvalidNetworkSettings = 7,
    ErrorOnlySupportedDuringIpRequest = 8,
    ErrorNonExistentRecord = 9,
    ErrorQueryCacheRecordTruncated = 64,
  }
}
