using System;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.TestActions
{
	/// <summary>
	/// Simple test action constrain that checks to see
	/// if a tag is in an error state or not.  Does not require
	/// a Expected value
	/// </summary>
    public class IsError : TestActionWithTag
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public IsError() { }

        /// <summary>
        /// Constructor taking name and tag string.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="tag"></param>
        /// <param name="valService"></param>
        public IsError(string name, string tag, ITelvarenVisionValidationService valService)
            : base ( name, tag, valService )
        {
        }

        /// <summary>
        /// Returns a test action to check if the tag is in an error state
        /// </summary>
        public override string TestName
        {
            get
            { 
                return Properties.String.IsError;
            }
        }

		#region Public Interface Methods

		/// <summary>
		/// Returns a string representation of the Test action
		/// </summary>
		/// <returns></returns>
		public override string ToString ( ITelvarenVisionValidationService valService )
		{
            // No expected value is involved, so the text depends only on the tag name.
            return string.Format(Properties.String._0IsError, this.DisplayTag);
		}

		/// <summary>
		/// Returns a string representation of the Test action logical complement
		/// (what it would take to make the test Pass)
		/// </summary>
		/// <returns></returns>
		public override string ToNotString  ( ITelvarenVisionValidationService valService)
		{
            return string.Format(Properties.String._0IsNotError, this.DisplayTag);
		}

		#endregion

        /// <summary>
        /// Checks to see if the tag is in an error state
        /// </summary>
        /// <returns></returns>
        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
			//Attempt to read the tag value
			try
			{
                // The return value is discarded; the read is needed only because it updates
                // TagError.
                this.ReadTagValue(valService);
				//If the tag has a error then Pass the test else fail
				return this.TagError ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
			}
            catch (TelvarenSymbolicTagNotFoundException e)
            {
                TelvarenTrace.TraceWarning(String.Format("Test failure for tag {0} : {1}", Tag, e));
                // A missing tag counts as CannotEvaluate, not as an error state, so IsError does
                // not pass for it.
                return TelvarenValidationStatus.CannotEvaluate;
            }
			catch(Exception e)
			{
				//Display warning message and continue
				TelvarenTrace.TraceWarning(string.Format("IsEquals.Execute() failure for tag {0} : {1}", Tag, e));
				//Flag this test as failed
				return TelvarenValidationStatus.Fail;
			}
        }
    }
}
