using System;
using System.Xml.Serialization;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation.Utilities;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.TestActions
{
	/// <summary>
	/// Test action class to check if test tag value is greater
	/// than a compare value.
	/// </summary>
    public class IsGreaterThan : TestActionWithTag
    {
		/// <summary>
		/// Value to use in greater than check
		/// </summary>
		private float _limit=float.NaN;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public IsGreaterThan()
        {
        }

        /// <summary>
        /// Constructor taking name and tag; the limit is taken from the current tag value.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="tag"></param>
        /// <param name="valService"></param>
        public IsGreaterThan(string name, string tag, ITelvarenVisionValidationService valService)
            : base ( name, tag, valService ) 
        {
            // Only scalar tags of a known type seed the limit; otherwise it stays NaN, and since
            // every comparison with NaN is false, the test then always fails.
            if(this.TagType != TelvarenValidationTagType.Unknown
                && (this.TagType & TelvarenValidationTagType.Array) != TelvarenValidationTagType.Array)
            {
                try
                {
                    bool error;
                    object curVal = valService.GetValue(tag, out error);
                    // A null or errored current value also leaves the limit at NaN.
                    if(curVal != null && !error)
                    {
                        // Convert.ToSingle rejects non-numeric values; the empty catch keeps the
                        // NaN limit in that case.
                        _limit = Convert.ToSingle(curVal);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Constructor taking name, tag and the comparison limit value.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="tag"></param>
        /// <param name="limit"></param>
        public IsGreaterThan(string name, string tag, float limit, ITelvarenVisionValidationService valService)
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
                return Properties.String.IsGreater;
            }
        }

        /// <summary>
        /// Gets or sets the limit to test the tag value against 
        /// this limit should be less than the value.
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
            return string.Format("{0} > {1}", this.DisplayTag, TelvarenValidationFormatter.FormatValue(Limit));
		}

		/// <summary>
		/// Returns a string representation of the Test action logical complement
		/// (what it would take to make the test Pass)
		/// </summary>
		/// <returns></returns>
		public override string ToNotString ( ITelvarenVisionValidationService valService )
		{
            return string.Format("{0} <= {1}", this.DisplayTag, TelvarenValidationFormatter.FormatValue(Limit));
		}

		#endregion

        /// <summary>
        /// Checks to see if the tag value is greater than the 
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
				// GetFloat may return NaN for an unreadable value, and a NaN value is treated as
				// Fail rather than compared.
				if(!float.IsNaN(temp) && !this.TagError) 
				{
					//Test to see if the current value is greater than the expected value
					return (temp > Limit) ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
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
			// Only a failing test, where the value is at or below the limit, is offered a repair.
			return status == TelvarenValidationStatus.Fail;
		}

		protected override string InternalRepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
		{
			string result = null;
			float temp = Limit;
			try
			{
				if (status == TelvarenValidationStatus.Fail)
				{
					float expected = Convert.ToSingle(currentValue);
					// Taking the larger of value and limit only ever raises the limit, e.g. value
					// 8, limit 10 keeps 10; value 12, limit 10 gives 12.
					Limit = Math.Max(expected, temp);
					// The not-text is returned because the repaired limit describes the value as
					// lying at or below it.
					result = GetActionNotText(valService);
					if(hypothetical)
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
					// Taking the smaller of value and limit is passed to CreateRepairObject with
					// the tag's own type so SetValue gets a matching type.
					repairObj = CreateRepairObject(Math.Min(expected, Limit), currentValue.GetType());
					if (!hypothetical)
					{
						valService.SetValue(Tag, repairObj);
					}
				}
			}
			catch
			{
				// A failed conversion, including a null current value, yields no repair instead of
				// an exception.
				repairObj = null;
			}
            
			return repairObj;
		}
    }
}
