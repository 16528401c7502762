/*
 * Sends one stored image file to the vision service as a validation action. Execute first turns
 * the action's place in the folder tree into a file path and asks the parent chain to find that
 * file. Only when a file is found does it call the service, whose answer becomes Pass or Fail. The
 * text methods build their descriptions from the image's Name.
 */
using System;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Exceptions;
using System.Xml.Serialization;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.JobValidation.ImageActions
{
    /// <summary>
    /// ImageAction object.
    /// </summary>
    public class ImageAction : ImageBase
    {
		public ImageAction()
		{
		}

        public ImageAction(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Try to send an image.
        /// </summary>
        /// <param name="valService">The validation service to use.</param>
        public override TelvarenValidationStatus Execute(ITelvarenVisionValidationService valService, ITelvarenUserCredentials userInfo)
        {
            TelvarenValidationStatus status = TelvarenValidationStatus.CannotEvaluate;

            try
            {
                // GetUrl(null) joins the names from the root downward without any credential
                // mapping. FindImageFile then hands that path up the parent chain and gets back
                // null when no file is found.
                string validationImageFilePath = this.FindImageFile(this.GetUrl(null), userInfo);
                // When no file is found the service is never called, and the status stays
                // CannotEvaluate.
                if (!String.IsNullOrEmpty(validationImageFilePath))
                {
                    if (valService.SendImageToValidate(validationImageFilePath, userInfo, true))
                        status = TelvarenValidationStatus.Pass;
                    else
                        status = TelvarenValidationStatus.Fail;
                }
            }
            catch (TelvarenNotConnectedException)
            {
                // A not-connected exception is passed on so the caller can stop the run, as in
                // AcquireImage.
                throw;
            }
            catch
            {
                // Any other exception, including one from the file lookup, counts as
                // CannotEvaluate rather than Fail.
                status = TelvarenValidationStatus.CannotEvaluate;
            }
            return status;
        }

        public override string GetActionText(ITelvarenVisionValidationService valService)
        {
            return String.Format(Properties.String.Send0, this.Name);
        }

        public override string GetActionNotText(ITelvarenVisionValidationService valService)
        {
            return String.Format(Properties.String.VerifyThat0CannotBeSent, this.Name);
        }

        public override string GetTextFor(TelvarenValidationStatus expectedOutcome, ITelvarenVisionValidationService valService)
        {
            switch (expectedOutcome)
            {
                case TelvarenValidationStatus.Pass:
                    return GetActionText(valService);
                case TelvarenValidationStatus.Fail:
                case TelvarenValidationStatus.CannotEvaluate:
                    // An expected Fail or CannotEvaluate both use the "verify it cannot be sent"
                    // wording.
                    return GetActionNotText(valService);
                default:
                    return this.Name;
            }
        }
    }
}
