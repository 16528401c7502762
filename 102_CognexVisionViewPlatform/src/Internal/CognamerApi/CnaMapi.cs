/*
 * Defines two enums with explicit numeric values: response codes, where zero means success, and
 * identifiers for callback messages.
 */
namespace Cognex.VisionView.Platform.Internal.CognamerApi
    {
    enum CogNamerResponse
        {
        Success = 0,
        Failed = 1,
        ErrorUnsupported = 2,
        ErrorInvalidUsername = 3,
        ErrorInvalidPassword = 4,
        ErrorInsufficientPrivelege = 5,
        ErrorMissingRequiredRecord = 6,
        ErrorInvalidRecordData = 7,
        OnlySupportedDuringIpRequest = 8,
        ErrorNonExistantRecord = 9
        }

    /// <summary>
    /// Identifiers start at 100 and 1099 rather than zero, so casting any unlisted integer yields
    /// an unnamed value rather than an error.
    /// </summary>
    enum CogNamerCallbackMsgId
        {
        CallbackMsg_ResetAdminPassword = 100,
        CallbackMsg_RestoreFactoryDefaults = 101,
        CallbackMsg_Restart = 1099,
        CallbackMsg_Identify = 1100
        }
    }
