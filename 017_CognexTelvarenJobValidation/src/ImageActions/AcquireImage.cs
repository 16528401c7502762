/*
 * Wraps the vision service's image acquisition as a validation action. Execute turns the service's
 * true or false answer into Pass or Fail. A not-connected exception goes back to the caller, and
 * any other exception becomes Unknown. The text methods choose the description to show for an
 * expected outcome.
 */
using System;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.JobValidation.ImageActions
{
    /// <summary>
    /// AcquireImage object.
    /// </summary>
    public class AcquireImage : ImageBase
    {
        public AcquireImage()
		{
		}

        public AcquireImage(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Replaces the name-based path with a fixed value, so FindByPath matches this action on
        /// "AcquireImage" whatever its Name or parent.
        /// </summary>
        public override string Path
        {
            get { return "AcquireImage"; }
        }

        /// <summary>
        /// Try to acquire an image.
        /// </summary>
        /// <param name="valService">The validation service to use.</param>
        public override TelvarenValidationStatus Execute(ITelvarenVisionValidationService valService, ITelvarenUserCredentials userInfo)
        {
            // This starting value is never returned, because every path through the try block
            // either assigns a status or rethrows.
            TelvarenValidationStatus status = TelvarenValidationStatus.CannotEvaluate;
            try
            {
                if (valService.AcquireImage())
                    status = TelvarenValidationStatus.Pass;
                else
                    status = TelvarenValidationStatus.Fail;
            }
            catch (TelvarenNotConnectedException)
            {
                // Losing the connection ends the run rather than counting as a failed image, so
                // the exception is passed on to the caller.
                throw;
            }
            catch
            {
                // Other failures map to Unknown, whereas ImageAction maps them to CannotEvaluate.
                status = TelvarenValidationStatus.Unknown;
            }

            return status;
        }

        public override string GetActionText(ITelvarenVisionValidationService valService)
        {
            return String.Format(Properties.String.AcquireANewImage, new object[0]);
        }

        public override string GetActionNotText(ITelvarenVisionValidationService valService)
        {
            return String.Format(Properties.String.VerifyThatANewImageCannotBeAcquired, new object[0]);
        }

        public override string GetTextFor(TelvarenValidationStatus expectedOutcome, ITelvarenVisionValidationService valService)
        {
            switch (expectedOutcome)
            {
                case TelvarenValidationStatus.Pass:
                    return GetActionText(valService);
                case TelvarenValidationStatus.Fail:
                case TelvarenValidationStatus.CannotEvaluate:
                    // Fail and CannotEvaluate share the "try to acquire" resource text instead of
                    // using GetActionNotText.
                    return Properties.String.TryToAccquireImage;
                default:
                    return this.Name;
            }
        }
    }
}
