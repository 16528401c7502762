namespace Cognex.Telvaren.JobValidation.SetupActions
{
	using Cognex.Telvaren.Diagnostics;
	using Cognex.Telvaren.Exceptions;
	using Cognex.Telvaren.JobValidation.Properties;
	using Cognex.Telvaren.Services;

	/// <summary>
	/// Performs the action identified by a symbolic tag through the validation service
	/// </summary>
	public class SetupActionButton : SetupActionWithTag
	{
		#region Constructors and Destructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public SetupActionButton()
		{ }

		/// <summary>
		/// Constructor that accepts a tag and the validation service
		/// </summary>
		/// <param name="symbolicTag">Symbolic tag that identifies the action to perform</param>
		/// <param name="valService">Validation Service that will be used to perform the action</param>
		public SetupActionButton(string symbolicTag, ITelvarenVisionValidationService valService) : base(symbolicTag, valService)
		{ }

		#endregion

		#region Methods

		/// <summary>
		/// Describes what happens during the execution of this object
		/// </summary>
		/// <param name="valService">Validation Service that will be used to perform the action</param>
		/// <returns>A string describing itself</returns>
		public override string GetActionText(ITelvarenVisionValidationService valService)
		{
			return string.Format(String.Click0, Tag);
		}

		/// <summary>
		/// Describes what happens during the <see cref="SetupActionNot"/> call of this object
		/// </summary>
		/// <param name="valService">Validation Service that will be used to perform the action</param>
		/// <returns>A string describing itself</returns>
		public override string GetActionNotText(ITelvarenVisionValidationService valService)
		{
			// Tag fills the {0} placeholder of the resource string.
			return string.Format(String.VerifyThat0CannotBeClicked, Tag);
		}

		/// <summary>
		/// Performs the action identified by <see cref="SetupActionWithTag.Tag"/>
		/// </summary>
		/// <param name="valService">Validation Service to use for execution</param>
		/// <returns>Returns the result of the operation</returns>
		protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
		{
			// Only a successful PerformAction changes this to Pass; every catch below sets its own
			// status, so this initial value is never what gets returned.
			var result = TelvarenValidationStatus.CannotEvaluate;
			try
			{
				//Execute the performActionTag
				valService.PerformAction(Tag);
				result = TelvarenValidationStatus.Pass;
			}
			catch (TelvarenNotConnectedException)
			{
				// A lost connection is not a verdict on the job, so it is rethrown to the caller
				// instead of being turned into Fail.
				throw;
			}
			catch (TelvarenSymbolicTagNotFoundException ex)
			{
				// A missing tag means the button cannot be located on screen, so the step cannot
				// be evaluated rather than failed.
				TelvarenTrace.TraceWarning("SetupActionButton.InternalExecute():" + ex.Message);
				result = TelvarenValidationStatus.CannotEvaluate;
			}
			catch (System.Exception ex)
			{
				// This catch must stay last: being the most general, it would otherwise take the
				// not-connected and tag-not-found cases and report them as Fail.
				TelvarenTrace.TraceWarning("SetupActionButton.InternalExecute():" + ex.Message);
				result = TelvarenValidationStatus.Fail;
			}
			return result;
		}

		#endregion
	}
}
