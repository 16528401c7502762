using System;
using System.Xml.Serialization;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation.Utilities;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.TestActions
{
	/// <summary>
	/// Test action class to check if test tag value is less
	/// than a compare value.
	/// </summary>
    public class IsLessThan : TestActionWithTag
    {
		/// <summary>
		/// Value to use in less than check
		/// </summary>
		private float _limit = float.NaN;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public IsLessThan()
        {
        }

        /// <summary>
        /// Constructor taking name and tag; the limit is taken from the current tag value.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="tag"></param>
        /// <param name="valService"></param>
        public IsLessThan(string name, string tag, ITelvarenVisionValidationService valService)
            : base(name, tag, valService) 
        {
            // Only scalar tags of a known type seed the limit; otherwise it stays NaN and every
            // comparison fails.
            if(this.TagType != TelvarenValidationTagType.Unknown
                && (this.TagType & TelvarenValidationTagType.Array) != TelvarenValidationTagType.Array)
            {
                try
                {
                    bool error;
                    object curVal = valService.GetValue(tag, out error);
                    // A null or errored value keeps the NaN limit, and conversion errors are
                    // swallowed below.
                    if(curVal != null && !error)
                    {
                        _limit = Convert.ToSingle(curVal);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Constructor taking the comparison limit value.
        /// </summary>
        /// <param name="limit"></param>
        public IsLessThan(string name, string tag, float limit, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            _limit = limit;
        }

        /// <summary>
        /// Name of test action
        /// </summary>
        public override string TestName
        {
            get
            { 
                return Properties.String.IsLess;
            }
        }

        /// <summary>
        /// Gets or sets the limit to test the tag value against 
        /// this limit should be greater than the value.
        /// </summary>
		[XmlElement("Limit")]
		public float Limit
		{
			get
			{
				return this._limit;
			}
			set
			{
				this._limit = value;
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
            return string.Format("{0} < {1}", this.DisplayTag, TelvarenValidationFormatter.FormatValue(Limit)); 
		}

		/// <summary>
		/// Returns a string representation of the Test action logical complement
		/// (what it would take to make the test Pass)
		/// </summary>
		/// <returns></returns>
		public override string ToNotString  ( ITelvarenVisionValidationService valService )
		{
            return string.Format("{0} >= {1}", this.DisplayTag, TelvarenValidationFormatter.FormatValue(Limit));
		}

		#endregion

        /// <summary>
        /// Checks to see if the tag value is less than the 
        /// limit.
        /// </summary>
        /// <returns></returns>
        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
			//Attempt to get the tag float value
			try
			{
				//Check value to make sure it is a valid float and tag had no error
				float temp = GetFloat(valService);
				// A NaN value, or a tag in error, falls through to Fail rather than being
				// compared.
				if(!float.IsNaN(temp) && !this.TagError) 
				{
					//Test to see if the current value is less than the expected value
					return (temp < Limit) ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
				}
			}
            catch (TelvarenSymbolicTagNotFoundException e)
            {
                TelvarenTrace.TraceWarning(String.Format("Test failure for tag {0} : {1}", Tag, e));
                return TelvarenValidationStatus.CannotEvaluate;
            }
			catch(Exception e)
			{
				TelvarenTrace.TraceWarning("Test Execution failed: "+e);				
			}
			//Flag this test as failed
			return TelvarenValidationStatus.Fail;
        }

		protected override bool InternalRepairable(TelvarenValidationStatus status)
		{
			// Only a failing test, where the value is at or above the limit, is offered a repair.
			return status == TelvarenValidationStatus.Fail;
		}

		protected override string InternalRepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
		{
			string result=null;
			float temp = Limit;
			try
			{
				if (status == TelvarenValidationStatus.Fail)
				{
					float expected = Convert.ToSingle(currentValue);
					// Taking the smaller of value and limit only ever lowers the limit, e.g. value
					// 12, limit 10 keeps 10; value 8, limit 10 gives 8.
					Limit = Math.Min(expected, temp);
					// The not-text is returned because the adjusted limit describes the value as
					// lying at or above it.
					result = GetActionNotText(valService);
					if (hypothetical)
					{
						Limit = temp;
					}
				}
			}
			catch
			{
				result = null;
			}
			return result;
		}

		protected override object InternalRepairTagValue(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
		{
			object repairObj = null;
			try
			{
				if (status == TelvarenValidationStatus.Fail)
				{
					float expected = Convert.ToSingle(currentValue);
					// Taking the larger of value and limit is converted back to the tag's own type
					// before it is written.
					repairObj = CreateRepairObject(Math.Max(expected, Limit), currentValue.GetType());
					if (!hypothetical)
					{
						valService.SetValue(Tag, repairObj);

					}
				}
			}
			catch
			{
				// A conversion failure or null current value yields a null repair rather than an
				// exception.
				repairObj = null;
			}
            
			return repairObj;
		}
    }
}
