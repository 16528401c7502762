/*
 * Result codes for CogNamer commands: Success is 0, later members count up to 9, and
 * ErrorQueryCacheRecordTruncated is set apart at 64.
 */
namespace Cognex.Telvaren.Net.Implementation
{
    public enum TelvarenCogNamerErrorCode
    {
        Success,
        Failed,
        ErrorUnsupportedCommand,
        ErrorInvalidUsername,
        ErrorInvalidPassword,
        ErrorInsufficientPrivilege,
        ErrorMissingRequiredRecord,
        ErrorInvalidNetworkSettings,
        ErrorOnlySupportedDuringIpRequest,
        ErrorNonExistentRecord,
        ErrorQueryCacheRecordTruncated = 64
    }
}
