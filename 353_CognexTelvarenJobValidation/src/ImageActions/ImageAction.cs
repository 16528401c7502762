using System;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Diagnostics;


namespace Cognex.Telvaren.JobValidation.ImageActions
{
	/// <summary>
    /// Action that sends an image to the vision process.
	/// </summary>
    public class ImageAction : ImageBase
	{

        /// <summary>
        /// Public contructor (required for deserialization).
        /// </summary>
        public ImageAction()
        { }

        /// <summary>
        /// Public constructor with name.
        /// </summary>
        /// <param name="name">Name for this action. (required for deserialization)</param>
        public ImageAction(string name) : base (name)
		{}

        #region ActionBase override functions

        /// <summary>
        /// Executes action.
        /// </summary>
        /// <exception>Any exceptions thrown by validation or user services.</exception>
        public override TelvarenValidationStatus Execute(ITelvarenVisionValidationService valService, ITelvarenUserCredentials userInfo)
        {
            TelvarenValidationStatus nRet = TelvarenValidationStatus.CannotEvaluate;
			try
			{ 
                // The image path is resolved from the stored URL with the user's credentials; a
                // null or empty result leaves the status at CannotEvaluate without calling the
                // service.
                string sImageFile = FindImageFile(GetUrl(null), userInfo);
				if (!String.IsNullOrEmpty(sImageFile))
				{
                    // Pass and Fail follow only the boolean returned by the service for the send.
                    if (valService.SendImageToValidate(sImageFile, userInfo, true))
					{
                        nRet = TelvarenValidationStatus.Pass;
					}
					else
					{
                        nRet = TelvarenValidationStatus.Fail;
					}
				}
			}
            catch(TelvarenNotConnectedException)
            {
				// Loss of connection is rethrown so the caller can abort the run instead of
				// scoring this step.
				throw;
            }
            catch
			{
                // Errors while finding or sending the image make the step not judgeable, not a
                // failure.
                nRet = TelvarenValidationStatus.CannotEvaluate;
			}

			return nRet;

        }

        /// <summary>
        /// Returns string to use in the logging propertygrid.
        /// Returns something like "Send Pass Image".
        /// </summary>
        /// <param name="valService">Telvaren Job Validation service.</param>
        /// <returns>A string describing action.</returns>
        public override string GetActionText(ITelvarenVisionValidationService valService)
        {
            return	string.Format(JobValidation.Properties.String.Send0, base.Name); 		
        }

        /// <summary>
        /// Returns opposite string to use in the logging propertygrid.
        /// Returns something like "Verify that Pass Image cannot be sent".
        /// </summary>
        /// <param name="valService">Telvaren Job Validation service.</param>
        /// <returns>A string of opposite action.</returns>
        public override string GetActionNotText(ITelvarenVisionValidationService valService)
        {
            return	string.Format(JobValidation.Properties.String.VerifyThat0CannotBeSent, base.Name); 
        }

        /// <summary>
        ///  Returns text to use in action image caption.
        /// Returns say "Send Pass Image" or "Verify that Pass Image cannot be sent" or "if cannot be send" can use others
        /// </summary>
        /// <param name="expectedOutcome">Validationstatus.</param>
        /// <param name="valService">Telvaren Job Validation service.</param>
        /// <returns>A string with text for action.</returns>
        public override string GetTextFor(TelvarenValidationStatus expectedOutcome, ITelvarenVisionValidationService valService)
        {
            // Unlike AcquireImage, CannotEvaluate and Fail use the negated action text; Unknown
            // and unlisted statuses show the action name.
            switch(expectedOutcome)
            {
				case TelvarenValidationStatus.Pass :
                    return GetActionText(valService);
                case TelvarenValidationStatus.CannotEvaluate :
				case TelvarenValidationStatus.Fail :
					return GetActionNotText(valService);
				case TelvarenValidationStatus.Unknown :
				default:
					return Name;
            }

        }




        #endregion

   
	}

}
