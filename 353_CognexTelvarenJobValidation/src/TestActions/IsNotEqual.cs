using System;
using System.Xml.Serialization;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation.Utilities;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.TestActions
{
	/// <summary>
	/// Class that compares a Tag value to a expected value for NOT EQUAL 
    /// for all types other then floats
	/// </summary>
    public class IsNotEqual : TestActionWithTag
    {
		//Value to compare the tag value to
		private object _expectedTagValue;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public IsNotEqual()
        {
        }

        /// <summary>
        /// Constructor taking tagname, tag and a ITelvarenVisionValidationService instance.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="tag"></param>
        /// <param name="valService"></param>
        public IsNotEqual(string name, string tag, ITelvarenVisionValidationService valService)
            : base ( name, tag, valService )
        {
            // Only scalar tags of a known type seed the expected value from the current value,
            // which starts the test as Fail.
            if(this.TagType != TelvarenValidationTagType.Unknown
                && (this.TagType & TelvarenValidationTagType.Array) != TelvarenValidationTagType.Array)
            {
                try
                {
                    bool error;
                    // The error flag is ignored, so a tag value read while in error can still
                    // become the expected value.
                    this._expectedTagValue = valService.GetValue(tag, out error);
                }
                catch
                {
                    // A failed read leaves null, which Convert turns into zero for float and int
                    // tag comparisons.
                    this._expectedTagValue = null;
                }
            }
        }

        /// <summary>
        /// Returns a test action to check if the tag value is not equal
        /// to an expected value  (whatever type it is)
        /// </summary>
        public override string TestName
        {
            get
            { 
                return Properties.String.IsNotEqual;
            }
        }

        /// <summary>
        /// Gets or sets the expected value tot check tag value for inequality
        /// </summary>
		[XmlIgnore]
		public object ExpectedTagValue
		{
			get
			{
				return this._expectedTagValue;
			}
			set
			{
				this._expectedTagValue = value;
				this.FireChangedEvent();
			}
		}

        #region Public Interface Methods

		/// <summary>
		/// Returns a string representation of the Test action
		/// </summary>
		/// <returns></returns>
		public override string ToString ( ITelvarenVisionValidationService valService )
		{
            return string.Format(Properties.String._0DoesNotEqual1, this.DisplayTag, TelvarenValidationFormatter.FormatValue(valService.GetDisplayValue(this.Tag, _expectedTagValue)));
		}

		/// <summary>
		/// Returns a string representation of the Test action logical complement
		/// (what it would take to make the test Pass)
		/// </summary>
		/// <returns></returns>
		public override string ToNotString  ( ITelvarenVisionValidationService valService )
		{
            return string.Format(Properties.String._0Equals1, this.DisplayTag, TelvarenValidationFormatter.FormatValue(valService.GetDisplayValue(this.Tag, _expectedTagValue)));
		}

		#endregion

        /// <summary>
        /// Checks to see if the tag value differs from the expected value
        /// </summary>
        /// <returns></returns>
        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
			//Attempt to read the tag
			try
			{
				object val = this.ReadTagValue(valService);
				//Check that we were able to read the value and tag was not in an error state
				if(!this.TagError && val != null)
				{
					//Check for float data types
					if(val is float)
					{
						//Attempt to convert the expected value to a float and compare
						float expected = Convert.ToSingle(_expectedTagValue);
						// The expected value is converted because a boxed float equals only
						// another float; the match is exact, without tolerance.
						if(val.Equals(expected))
						{
							return TelvarenValidationStatus.Fail;
						}
						else
						{
							return TelvarenValidationStatus.Pass;
						}
					}
					//Check for integer data types
					else if(val is int)
					{
						//Attempt to convert the expected value to an integer and compare
						int expected = Convert.ToInt32(_expectedTagValue);
						// Conversion lets a stored long or numeric string compare against a boxed
						// int.
						if(val.Equals(expected))
						{
							return TelvarenValidationStatus.Fail;
						}
						else
						{
							return TelvarenValidationStatus.Pass;
						}
					}
					//Exact comparison for all other data types
					else if(val.Equals(_expectedTagValue))
					{
						return TelvarenValidationStatus.Fail;
					}
					else
					{
						return TelvarenValidationStatus.Pass;
					}
				}
			}
            catch (TelvarenSymbolicTagNotFoundException e)
            {
                TelvarenTrace.TraceWarning(String.Format("Test failure for tag {0} : {1}", Tag, e));
                return TelvarenValidationStatus.CannotEvaluate;
            }
			catch(Exception e)
			{
				TelvarenTrace.TraceWarning(string.Format("IsNotEqual.Execute() failure for tag {0} : {1}", Tag, e));
			}
            // A null value, a tag in error, or a conversion failure all count as Fail, not as
            // being unequal.
            return TelvarenValidationStatus.Fail;
        }

		protected override bool InternalRepairable(TelvarenValidationStatus status)
		{
			// Repair is offered only when the values are equal, meaning the test failed.
			return (status == TelvarenValidationStatus.Fail) ? true : false;
		}

		protected override string InternalRepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
		{
			string result = null;
			if(status == TelvarenValidationStatus.Fail)
			{
				object temp = ExpectedTagValue;
				// The expected value is set to the current value and the not-text is returned;
				// hypothetical mode restores the old expected value.
				ExpectedTagValue = currentValue;
				result = GetActionNotText(valService);
				if (hypothetical)
				{
					ExpectedTagValue = temp;
				}
			}
			return result;
		}

		protected override object InternalRepairTagValue(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
		{
			object repairObj = null;

			if (status == TelvarenValidationStatus.Fail)
			{
				// The tag is written with the stored expected value, which is the value the test
				// marks as Fail.
				repairObj = this._expectedTagValue;
				
				if(!hypothetical)
				{
					valService.SetValue(this.Tag, repairObj);
				}
			}

			return repairObj;
		}
    }
}
