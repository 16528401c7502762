using System;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation.Properties;
using Cognex.Telvaren.Diagnostics;


namespace Cognex.Telvaren.JobValidation.ImageActions
{
    /// <summary>
    /// Acquires a new image.
    /// </summary>
    public class AcquireImage : ImageBase
    {
        /// <summary>
        /// Public contructor (required for deserialization).
        /// </summary>
        public AcquireImage()
        { }

        /// <summary>
        /// Public constructor with name.
        /// </summary>
        /// <param name="name">Name for this action. (required for deserialization)</param>
        public AcquireImage(string name) : base(name)
        { }

        #region ActionBase override functions

        /// <summary>
        /// Returns the URL of a 'fake' image to use.
        /// </summary>
        public override string Path
        {
            // A fixed pseudo-path marks this step as a live acquisition rather than a stored image
            // file.
            get { return "AcquireImage"; }
        }

        /// <summary>
        /// Executes action.
        /// </summary>
        /// <exception>Any exceptions thrown by validation or user services.</exception>
        public override TelvarenValidationStatus Execute(ITelvarenVisionValidationService valService, ITelvarenUserCredentials userInfo)
        {
            TelvarenValidationStatus nRet = TelvarenValidationStatus.CannotEvaluate;

            try
            {
                // Pass and Fail reflect only the service's boolean answer about the acquisition,
                // not the inspection result.
                if (valService.AcquireImage())
                {
                    nRet = TelvarenValidationStatus.Pass;
                }
                else
                {
                    nRet = TelvarenValidationStatus.Fail;
                }
            }
            catch (TelvarenNotConnectedException)
            {
                // Loss of connection is rethrown so the caller can abort the run.
                throw;
            }
            catch
            {

                // Any other error gives Unknown here, whereas the image send step maps errors to
                // CannotEvaluate.
                nRet = TelvarenValidationStatus.Unknown;
            }

            return nRet;
        }

        /// <summary>
        /// Returns string to use in the logging propertygrid. 
        /// Returns something like "Acquire new image"
        /// </summary>
        /// <param name="valService">Telvaren Job Validation service.</param>
        /// <returns>A string describing the action.</returns>
        public override string GetActionText(ITelvarenVisionValidationService valService)
        {
            return	string.Format(JobValidation.Properties.String.AcquireANewImage); 		
        }

        /// <summary>
        /// Opposite string to use in the logging propertygrid. 
        /// Returns something like "Verify that new image cannot be acquired"
        /// </summary>
        /// <param name="valService">Telvaren Job Validation service.</param>
        /// <returns>A string describing action.</returns>
        public override string GetActionNotText(ITelvarenVisionValidationService valService)
        {
            return	string.Format(JobValidation.Properties.String.VerifyThatANewImageCannotBeAcquired); 
        }


        /// <summary>
        /// Returns text to use in action image caption. 
        /// Returns say "Acquire new image" or "if cannot be acquired" or "Verify that new image cannot be acquired" can use others
        /// </summary>
        /// <param name="expectedOutcome">Validationstatus.</param>
        /// <param name="valService">Telvaren Job Validation service.</param>
        /// <returns>A string with text in propperty grid at design-time.</returns>
        public override string GetTextFor(TelvarenValidationStatus expectedOutcome, ITelvarenVisionValidationService valService)
        {
            // CannotEvaluate and Fail share a caption; Unknown and any unlisted status fall back
            // to the action name.
            switch(expectedOutcome)
            {
                case TelvarenValidationStatus.Pass :
                    return GetActionText(valService);
                case TelvarenValidationStatus.CannotEvaluate :
                case TelvarenValidationStatus.Fail :
                    return	 JobValidation.Properties.String.TryToAccquireImage;
                case TelvarenValidationStatus.Unknown :
                default:
                    return Name;
            }
        }


        #endregion
    }
}
