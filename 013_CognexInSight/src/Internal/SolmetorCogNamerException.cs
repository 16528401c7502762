namespace Cognex.InSight.Internal
{
	using System;
	using System.ComponentModel;
    using System.Runtime.Serialization;

	/// <summary>
	/// Used for reporting errors from a CogNamerConnect message.
	/// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
	public class SolmetorCogNamerException : SolmetorException
	{
        /// <summary>
        /// The error-code constructor sets this from its argument and the serialization
        /// constructor from the stream. The message constructor leaves it at the enum's default
        /// value, and the parameterless one sets Success.
        /// </summary>
        private readonly CogNamerErrorCode mErrorCode;

        /// <summary>
        /// This constructor is for serialization.  Do not use.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorCogNamerException() {
            // Success marks an exception that carries no specific failure code.
            mErrorCode = CogNamerErrorCode.Success;
        }

        /// <summary>
        /// Constructs a new exception with the specified error code.
        /// </summary>
        /// <param name="errorCode">Error code that identifies the cause of this exception.</param>
        public SolmetorCogNamerException(CogNamerErrorCode errorCode)
            : base(GetErrorString(errorCode)) {
            mErrorCode = errorCode;
        }
        /// <summary>
        /// This is static because it runs in the base constructor call, before the instance exists.
        /// Each known code maps to a localized resource string.
        /// </summary>
        private static string GetErrorString(CogNamerErrorCode errorCode) {
            switch (errorCode) {
            case CogNamerErrorCode.Failed:
                return Resources.InSight.NetworkMonitor_CogNamerErrorCode_Failed;
            case CogNamerErrorCode.ErrorUnsupportedCommand:
                return Resources.InSight.NetworkMonitor_CogNamerErrorCode_ErrorUnsupportedCommand;
            case CogNamerErrorCode.ErrorInvalidUsername:
                return Resources.InSight.NetworkMonitor_CogNamerErrorCode_ErrorInvalidUsername;
            case CogNamerErrorCode.ErrorInvalidPassword:
                return Resources.InSight.NetworkMonitor_CogNamerErrorCode_ErrorInvalidPassword;
            case CogNamerErrorCode.ErrorInsufficientPrivilege:
                return Resources.InSight.NetworkMonitor_CogNamerErrorCode_ErrorInsufficientPrivilege;
            case CogNamerErrorCode.ErrorInvalidNetworkSettings:
                return Resources.InSight.NetworkMonitor_CogNamerErrorCode_ErrorInvalidNetworkSettings;
            case CogNamerErrorCode.ErrorMissingRequiredRecord:
                return Resources.InSight.NetworkMonitor_CogNamerErrorCode_ErrorMissingRequiredRecord;
            // Success and any other unlisted code fall back to the enum member's name. A value
            // that is not defined in the enum gives its number, for example "42".
            default:
                return errorCode.ToString();
            }
        }

        /// <summary>
        /// This constructor is for serialization.  Do not use.
        /// </summary>
        /// <param name="message">A message uniquely identifying this exception.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorCogNamerException(string message)
            : base(message) { }
		
        /// <summary>
        /// This constructor is for serialization.  Do not use.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected SolmetorCogNamerException(SerializationInfo info, StreamingContext context) :
			base(info, context) {
            mErrorCode = (CogNamerErrorCode)info.GetValue("CogNamerErrorCode", typeof(CogNamerErrorCode));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
            info.AddValue("CogNamerErrorCode", mErrorCode, typeof(CogNamerErrorCode));
        }

        /// <summary>
        /// Gets the error code for this exception.
        /// </summary>
        public CogNamerErrorCode CogNamerErrorCode
        {
            // Callers should branch on this code rather than on Message, which is localized text.
            get { return mErrorCode; }
        }
	}
}
