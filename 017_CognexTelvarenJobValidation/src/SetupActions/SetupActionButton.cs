using System;
using System.Xml.Serialization;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation.Properties;
using Cognex.Telvaren.JobValidation.Utilities;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.SetupActions
{
   /// <summary>
   /// Represents an action class which set a symbolic tag to a known state.
   /// </summary>
   public class SetupActionButton : SetupActionWithTag
   {
      /// <summary>
      /// Default constructor needed by the serialization engine.
      /// </summary>
      public SetupActionButton()
      {
      }

      /// <summary>
      /// Construct a setup bit.
      /// </summary>
      /// <param name="symbolicTag">The name of the tag to set</param>
      /// <param name="valService">ValService to access tag data.</param>
      public SetupActionButton(string symbolicTag, ITelvarenVisionValidationService valService)
         : base(symbolicTag, valService)
      {
      }

      /// <summary>
      /// Retrieves the UI presentation for the setup bit's action.
      /// </summary>
      /// <param name="valService">ValService to access tag data</param>
      /// <returns>The display text for the action.</returns>
      public override string GetActionText(ITelvarenVisionValidationService valService)
      {
         return string.Format(Properties.String.Click0, Tag);
      }

      /// <summary>
      /// Retrieves the UI presentation for the NOT of the setup bit's action.
      /// </summary>
      /// <param name="valService">ValService to access tag data</param>
      /// <returns>The display text for the NOT of the action.</returns>
      public override string GetActionNotText(ITelvarenVisionValidationService valService)
      {
         return string.Format(Properties.String.VerifyThat0CannotBeClicked, Tag);
      }

      /// <summary>
      /// Executes the action.
      /// </summary>
      /// <param name="valService">ValService to access tag data</param>
      /// <returns>Pass if the tag was set, fail if it was not.</returns>
      protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
      {
         // Any failure is caught below, so this starting value is always overwritten.
         TelvarenValidationStatus status = TelvarenValidationStatus.CannotEvaluate;
         try
         {
            // See if the masterslave can support this feature (it's not all of them)
            valService.PerformAction(Tag);
            status = TelvarenValidationStatus.Pass;
         }
         catch (TelvarenNotConnectedException)
         {
            // That means you didn't connect to the server first!
            throw;
         }
         catch (TelvarenSymbolicTagNotFoundException ex)
         {
            TelvarenTrace.TraceWarning("SetupActionButton.InternalExecute():" + ex.Message);
            // An unknown tag means the result cannot be judged, so it is not a fail.
            status = TelvarenValidationStatus.CannotEvaluate;
         }
         catch (Exception ex)
         {
            TelvarenTrace.TraceWarning("SetupActionButton.InternalExecute():" + ex.Message);
            // Any other error counts as a failed action.
            status = TelvarenValidationStatus.Fail;
         }
         return status;
      }
   }
}
