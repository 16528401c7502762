/*
 * Turns a startup validation error into the message shown to the user, taken from the library's
 * resource strings. GetErrorMessage reads the ValidationResult property and switches on it, so
 * that property must be set before the call to get a specific message. The class keeps no other
 * state.
 */
using Cognex.Launcher.Sdk.Properties;
using System;

namespace Cognex.Launcher.Sdk.InSightController
{
    /// <summary>
    /// Define the error state of the controller startup.
    /// </summary>
    public class InSightControllerStartupSettingsValidation
    {
        /// <summary>
        /// Gets or sets the result of controller startup settings validation
        /// </summary>
        public InSightControllerStartupSettingsValidationErrors ValidationResult { get; set; }

        /// <summary>
        /// Gets the error message related to the startup exception.
        /// </summary>
        /// <returns>The error mesage used to notify user.</returns>
        public string GetErrorMessage()
        {
            String message;
            switch (ValidationResult)
            {
                // Remote and local project failures share one message, so the text does not say
                // which kind of project failed.
                case InSightControllerStartupSettingsValidationErrors.NotAValidRemoteProject:
                case InSightControllerStartupSettingsValidationErrors.NotAValidLocalProject:
                    message = Resources.StartupNotAValidProject;
                    break;
                case InSightControllerStartupSettingsValidationErrors.ProtocolNotSupported:
                    message = Resources.StartupProtocolNotSupported;
                    break;
                case InSightControllerStartupSettingsValidationErrors.ServerUnreachable:
                    message = Resources.StartupServerUnreachable;
                    break;
                case InSightControllerStartupSettingsValidationErrors.NetworkTimeout:
                    message = Resources.StartupNetworkTimeout;
                    break;
                case InSightControllerStartupSettingsValidationErrors.InvalidUserCredentials:
                    message = Resources.StartupInvalidUserCredentials;
                    break;
                case InSightControllerStartupSettingsValidationErrors.InvalidParameter:
                    message = Resources.StartupInvalidParameter;
                    break;
                case InSightControllerStartupSettingsValidationErrors.ApiNotSupported:
                    message = Resources.StartupApiNotSupported;
                    break;
                // InvalidConfiguration gets the message that a project is needed to start in run
                // mode, not a general configuration text.
                case InSightControllerStartupSettingsValidationErrors.InvalidConfiguration:
                    message = Resources.AProjectIsRequiredToStartInRunMode;
                    break;
                // Any value with no case here, including an undefined cast value, gets the
                // unexpected-error text rather than an exception.
                default:
                    message = Resources.StartupUnexpectedError;
                    break;
            }
            return message;
        }
    }
}
