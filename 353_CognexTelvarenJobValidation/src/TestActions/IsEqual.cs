using System;
using System.Xml.Serialization;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation.Utilities;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.TestActions
{
	/// <summary>
	/// Class that compares a Tag value to a expected value for equality
	/// Use for exact string matches or bool or integer values, not for
	/// floating point values.
	/// </summary>
    public class IsEqual : TestActionWithTag
    {
		//Value to compare the tag value to
		private object _expectedTagValue;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public IsEqual()
        {
        }

        /// <summary>
        /// Constructor taking tagname, tag and a ITelvarenVisionValidationService instance.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="tag"></param>
        /// <param name="valService"></param>
        public IsEqual(string name, string tag, ITelvarenVisionValidationService valService)
            : base ( name, tag, valService )
        {
            // Only scalar tags of a known type seed the expected value from the current tag value;
            // array and unknown tags leave it null.
            if(this.TagType != TelvarenValidationTagType.Unknown
                && (this.TagType & TelvarenValidationTagType.Array) != TelvarenValidationTagType.Array)
            {
                try
                {
                    bool error;
                    // The error flag is ignored here, so a tag read while in an error state still
                    // becomes the expected value.
                    this._expectedTagValue = valService.GetValue(tag, out error);
                }
                catch
                {
                    // A failed read leaves the expected value null, which later makes a float or
                    // int comparison use Convert's result for null, zero.
                    this._expectedTagValue = null;
                }
            }
        }

        /// <summary>
        /// Returns a test action to check if the tag value is equal
        /// to an expected value
        /// </summary>
        public override string TestName
        {
            get
            { 
                return Properties.String.IsEqual;
            }
        }

        /// <summary>
        /// Gets or sets the expected value tot check tag value for equality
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
            return string.Format(Properties.String._0Equals1, this.DisplayTag, TelvarenValidationFormatter.FormatValue(valService.GetDisplayValue(this.Tag, _expectedTagValue)));
		}

		/// <summary>
		/// Returns a string representation of the Test action logical complement
		/// (what it would take to make the test Pass)
		/// </summary>
		/// <returns></returns>
		public override string ToNotString ( ITelvarenVisionValidationService valService )
		{
            return string.Format(Properties.String._0DoesNotEqual1, this.DisplayTag, TelvarenValidationFormatter.FormatValue(valService.GetDisplayValue(this.Tag, _expectedTagValue)));
		}

		#endregion

        /// <summary>
        /// Checks to see if the tag value is exactly the same as the expected value
        /// </summary>
        /// <returns></returns>
        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
			//Attempt to read the tag
			try
			{
				// ReadTagValue also sets TagError, so it must run before TagError is checked.
				object val = this.ReadTagValue(valService);
				//Check that we were able to read the value and tag was not in an error state
				if(!this.TagError && val != null && _expectedTagValue != null)
				{
					//Check for float data types
					if(val is float)
					{
						//Attempt to convert the expected value to a float and compare
						float expected = Convert.ToSingle(_expectedTagValue);
						// Boxed float Equals matches only another float, which is why the expected
						// value is converted first; the comparison is still exact, with no
						// tolerance.
						if(val.Equals(expected))
						{
							return TelvarenValidationStatus.Pass;
						}
						else
						{
							return TelvarenValidationStatus.Fail;
						}
					}
					//Check for integer data types
					else if(val is int)
					{
						//Attempt to convert the expected value to an integer and compare
						int expected = Convert.ToInt32(_expectedTagValue);
						// Without the conversion, a stored long or string such as "5" would never
						// equal a boxed int 5.
						if(val.Equals(expected))
						{
							return TelvarenValidationStatus.Pass;
						}
						else
						{
							return TelvarenValidationStatus.Fail;
						}
					}
					//Exact comparison for all other data types
					else if(val.Equals(_expectedTagValue))
					{
						return TelvarenValidationStatus.Pass;
					}
					else
					{
						return TelvarenValidationStatus.Fail;
					}
				}
			}
            catch (TelvarenSymbolicTagNotFoundException e)
            {
                TelvarenTrace.TraceWarning(String.Format("Test failure for tag {0} : {1}", Tag, e));
                // A missing tag is reported as CannotEvaluate rather than Fail so callers can tell
                // it apart from a real mismatch.
                return TelvarenValidationStatus.CannotEvaluate;
            }
			catch(Exception e)
			{
				TelvarenTrace.TraceWarning(string.Format("IsEqual.Execute() failure for tag {0} : {1}", Tag, e));
			}
            // A null value, a tag in error, or a conversion failure such as a non-numeric expected
            // string all end here as Fail.
            return TelvarenValidationStatus.Fail;
        }

		protected override bool InternalRepairable(TelvarenValidationStatus status)
		{
			// Repair is offered only when the test passed, meaning the value is equal and the
			// suggested repair keeps it that way.
			return (status == TelvarenValidationStatus.Pass) ? true : false;
		}

		protected override string InternalRepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
		{
			string result = null;
			if(status == TelvarenValidationStatus.Pass)
			{
				// The old expected value is kept so a hypothetical repair can produce its text and
				// then restore the test unchanged.
				object temp = ExpectedTagValue;
				ExpectedTagValue = currentValue;
				result = GetActionText(valService);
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

			if (status == TelvarenValidationStatus.Pass)
			{
				// The repair value is the expected value itself, with no type conversion, so
				// SetValue receives whatever object was stored.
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
