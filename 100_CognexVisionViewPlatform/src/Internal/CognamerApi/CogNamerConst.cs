namespace Cognex.VisionView.Platform.Internal.CognamerApi
{
    /// <summary>
    /// Result codes from CogNamer requests; the order sets the numeric values, so new entries go at
    /// the end.
    /// </summary>
    internal enum CogNamerResponse
    {
        Success,
        Failed,
        ErrorUnsupported,       // Code used when the commend is not supported
        ErrorInvalidUsername,   // bad username
        ErrorInvalidPassword,   // bad password
        ErrorInsufficientPrivelege,
        ErrorMissingRequiredRecord,
        ErrorInvalidRecordData,
        OnlySupportedDuringIpRequest,   // Settings can only happen during IP request
        ErrorNonExistantRecord  // Missing persist token
    }

    /// <summary>
    /// Message identifiers CogNamer sends to the application; values are explicit and must match
    /// the sender.
    /// </summary>
    internal enum CogNamerCallbackMsgId
    {
        CallbackMsg_ResetAdminPassword = 100,   
        CallbackMsg_RestoreFactoryDefaults = 101,   
        CallbackMsg_Restart = 1099, // App has allowed 1000 ms interval to do what it needs before issuing the restart.  It will do this upon receiving msg ID 1099
        CallbackMsg_Identify = 1100,    // Asking App to enter identify mode at the request of CogNamer
    }
}
