/*
 * Carries a CogNamer protocol error code alongside a message. Each known code maps to a localized
 * text, and the code is exposed both as the enum and as the integer ErrorNumber. Constructors that
 * take no code either keep a default code or copy the inner exception's code.
 */
using System;
using System.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Net.Implementation
{
    [Serializable]
    [CoverageExclude]
    public class TelvarenCogNamerException : TelvarenException
    {
        readonly TelvarenCogNamerErrorCode _errorCode;

        public TelvarenCogNamerException()
        {
            // With no arguments, the reported code is Success.
            _errorCode = TelvarenCogNamerErrorCode.Success;
        }

        public TelvarenCogNamerException(TelvarenCogNamerErrorCode errorCode)
            : base(GetErrorString(errorCode))
        {
            _errorCode = errorCode;
        }

        public override int ErrorNumber
        {
            get
            {
                // Gives the enum's underlying value, so each code maps to a single number.
                return (int)_errorCode;
            }
        }

        /// <summary>
        /// A code without a case here, such as Success, uses its enum member name as the message.
        /// </summary>
        protected static string GetErrorString(TelvarenCogNamerErrorCode errorCode)
        {
            switch (errorCode)
            {
                case TelvarenCogNamerErrorCode.Failed:
                    return Cognex.Telvaren.Common.Strings.CogNamerErrorCode_Failed;
                case TelvarenCogNamerErrorCode.ErrorUnsupportedCommand:
                    return Cognex.Telvaren.Common.Strings.CogNamerErrorCode_ErrorUnsupportedCommand;
                case TelvarenCogNamerErrorCode.ErrorInvalidUsername:
                    return Cognex.Telvaren.Common.Strings.CogNamerErrorCode_ErrorInvalidUsername;
                case TelvarenCogNamerErrorCode.ErrorInvalidPassword:
                    return Cognex.Telvaren.Common.Strings.CogNamerErrorCode_ErrorInvalidPassword;
                case TelvarenCogNamerErrorCode.ErrorInsufficientPrivilege:
                    return Cognex.Telvaren.Common.Strings.CogNamerErrorCode_ErrorInsufficientPrivilege;
                case TelvarenCogNamerErrorCode.ErrorInvalidNetworkSettings:
                    return Cognex.Telvaren.Common.Strings.CogNamerErrorCode_ErrorInvalidNetworkSettings;
                case TelvarenCogNamerErrorCode.ErrorMissingRequiredRecord:
                    return Cognex.Telvaren.Common.Strings.CogNamerErrorCode_ErrorMissingRequiredRecord;
                default:
                    return errorCode.ToString();
            }
        }

        /// <summary>
        /// Only a message is given here, so the code stays at the enum's default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TelvarenCogNamerException(string message)
            : base(message) {}

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected TelvarenCogNamerException(string message, TelvarenCogNamerException inner)
            : base(message, inner)
        {
            // Copies the inner exception's code so the wrapper reports the same ErrorNumber; a
            // null inner throws NullReferenceException.
            _errorCode = inner.CogNamerErrorCode;
        }

        public TelvarenCogNamerErrorCode CogNamerErrorCode
        {
            get { return _errorCode; }
        }
    }
}
