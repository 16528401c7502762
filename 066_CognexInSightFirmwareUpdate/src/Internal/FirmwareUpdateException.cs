/*
 * Carries a FirmwareUpdateError category with the message, so callers can branch on the kind of
 * failure without parsing text. The category is set once by a constructor and exposed read-only
 * through ErrorCode. The static factory turns the negative integer results of the native update
 * routines into instances with a category and a localized resource message.
 */
using System;
using System.ComponentModel;
using Cognex.InSight.FirmwareUpdate.Properties;

namespace Cognex.InSight.FirmwareUpdate.Internal
{    
    /// <summary>
    /// The exception that is thrown when the firmware update fails
    /// </summary>
    public class FirmwareUpdateException : Exception
    {
        #region Fields

        /// <summary>
        /// Assigned only by the constructors and never changed afterwards, so ErrorCode is stable
        /// for the life of the exception.
        /// </summary>
        private FirmwareUpdateError _errorCode;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes an instance of the FirmwareUpdateException class
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public FirmwareUpdateException(FirmwareUpdateError errorCode, string message)
            : base(message)
        {
            _errorCode = errorCode;
        }

        /// <summary>
        /// Initializes an instance of the FirmwareUpdateException class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public FirmwareUpdateException(FirmwareUpdateError errorCode, string message, Exception innerException)
            : base(message, innerException)
        {
            _errorCode = errorCode;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The error that caused this exception object to be constructed.
        /// </summary>
        public FirmwareUpdateError ErrorCode { get { return _errorCode; } }

        #endregion

        #region Internals

        /// <summary>
        /// Callers pass the raw nonzero return of a native call, and the switch picks both the
        /// category and the resource message; for example -16385 yields Timeout and -16388 yields
        /// Communications.
        /// </summary>
        internal static FirmwareUpdateException CreateFromErrorCode(int error_code)
        {
            switch (error_code)
            {
                case -16393: return new FirmwareUpdateException(FirmwareUpdateError.InvalidOperation, Resource.FirmwareUpdateException_CreateFromErrorCode_Invalid_operation);
                case -16391: return new FirmwareUpdateException(FirmwareUpdateError.InvalidOperation, Resource.FirmwareUpdateException_CreateFromErrorCode_Failure_to_automatically_restart__perform_a_manual_restart);
                case -16388: return new FirmwareUpdateException(FirmwareUpdateError.Communications, Resource.FirmwareUpdateException_CreateFromErrorCode_A_communication_error);
                case -16386: return new FirmwareUpdateException(FirmwareUpdateError.InvalidIO, Resource.FirmwareUpdateException_CreateFromErrorCode_An_invalid_IO_parameters);
                case -16385: return new FirmwareUpdateException(FirmwareUpdateError.Timeout, Resource.FirmwareUpdateException_CreateFromErrorCode_A_communication_timeout);
                // This code and -16384 both map to Unspecified, so only the message tells them
                // apart.
                case -16390: return new FirmwareUpdateException(FirmwareUpdateError.Unspecified, Resource.FirmwareUpdateException_CreateFromErrorCode_An_out_of_memory_error_);
                case -16384: return new FirmwareUpdateException(FirmwareUpdateError.Unspecified, Resource.FirmwareUpdateException_CreateFromErrorCode_An_internal_error_);
                // Any code not listed, including positive values, becomes Unspecified with the
                // generic unexpected-error message, so the factory always returns an exception and
                // never throws.
                default: return new FirmwareUpdateException(FirmwareUpdateError.Unspecified, Resource.FirmwareUpdateException_CreateFromErrorCode_An_unexpected_error_);
            }
        }

        #endregion
    }
}
