using System;
using System.Xml.Serialization;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation.Utilities;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.TestActions
{
	/// <summary>
	/// Test action class to check if test tag value lies
	/// outside a minimum and maximum limit.
	/// </summary>
    public class IsOutOfRange : TestActionWithTag
    {
		/// <summary>
		/// Limits to use in the range check
		/// </summary>
		private float _minLimit;
		private float _maxLimit;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public IsOutOfRange()
        {
        }

        /// <summary>
        /// Constructor taking name and tag; the limits are derived from the current tag value.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="tag"></param>
        /// <param name="valService"></param>
        public IsOutOfRange(string name, string tag, ITelvarenVisionValidationService valService)
            : base ( name, tag, valService ) 
        {
            // Only TelvarenSymbolicTagNotFoundException is caught; other GetFloat failures
            // propagate from the constructor.
            try
            {
                float temp = GetFloat(valService);
                if (!float.IsNaN(temp))
                {
                    //Default tolerance, take 5% of initial value as tolerance
                    float tolerance = Math.Abs(temp * 0.05f);
                    MinLimit = temp - tolerance;
                    MaxLimit = temp + tolerance;
                }
            }
            catch (TelvarenSymbolicTagNotFoundException)
            {
                //do nothing, leave test in initial state
            }
        }

        /// <summary>
        /// Constructor taking a relative tolerance around the current tag value.
        /// </summary>
        /// <param name="tolerance"></param>
        public IsOutOfRange(string name, string tag, float tolerance, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            try
            {
                float temp = GetFloat(valService);
                if (!float.IsNaN(temp))
                {
                    //Take the given fraction of the initial value as tolerance
                    float deltaVal = Math.Abs(temp * tolerance);
                    MinLimit = temp - deltaVal;
                    MaxLimit = temp + deltaVal;
                }
            }
            catch (TelvarenSymbolicTagNotFoundException)
            {
                //do nothing, leave test in initial state
            }
        }

        /// <summary>
        /// The limits are stored unchecked; with minLimit greater than maxLimit, every value counts
        /// as out of range.
        /// </summary>
        public IsOutOfRange(string name, string tag, float minLimit, float maxLimit, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            _minLimit = minLimit;
            _maxLimit = maxLimit;
        }

        /// <summary>
        /// Name of test action
        /// </summary>
        public override string TestName
        {
            get
            { 
                return Properties.String.IsNotInRange;
            }
        }

        /// <summary>
        /// Gets or sets the lower limit of the range.
        /// </summary>
		[XmlElement("MinLimit")]
		public float MinLimit
		{
			get
			{
				return this._minLimit;
			}
			set
			{
				this._minLimit = value;
				this.FireChangedEvent();
			}
		}

        [XmlElement("MaxLimit")]
        public float MaxLimit
        {
            get
            {
                return this._maxLimit;
            }
            set
            {
                this._maxLimit = value;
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
            string result = string.Empty;
            // Equal limits are shown as a single "does not equal" text.
            if (MinLimit == MaxLimit)
            {
                result = string.Format(Properties.String._0DoesNotEqual1, this.DisplayTag, TelvarenValidationFormatter.FormatValue(valService.GetDisplayValue(this.Tag, MinLimit)));
            }
            else
            {
                result = string.Format(Properties.String._10Or12, TelvarenValidationFormatter.FormatValue(MinLimit), this.DisplayTag, TelvarenValidationFormatter.FormatValue(MaxLimit));
            }
			return result;
		}

		/// <summary>
		/// Returns a string representation of the Test action logical complement
		/// (what it would take to make the test Pass)
		/// </summary>
		/// <returns></returns>
		public override string ToNotString ( ITelvarenVisionValidationService valService )
		{
            string result = string.Empty;
            if (MinLimit == MaxLimit)
            {
                result = string.Format(Properties.String._0Equals1, this.DisplayTag, TelvarenValidationFormatter.FormatValue(valService.GetDisplayValue(this.Tag, MinLimit)));
            }
            else
            {
                result = string.Format("{0} <= {1} <= {2}", TelvarenValidationFormatter.FormatValue(MinLimit), this.DisplayTag, TelvarenValidationFormatter.FormatValue(MaxLimit));
            }
			return result;;
		}

		#endregion

        /// <summary>
        /// Checks to see if the tag value lies outside the
        /// limits.
        /// </summary>
        /// <returns></returns>
        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
			//Attempt to get the tag float value
			try
			{
				//Check value to make sure it is a valid float and tag had no error
				float temp = GetFloat(valService);
				if(!float.IsNaN(temp) && !this.TagError) 
				{
					//Test to see if the current value lies outside the limits
					return (temp < MinLimit || temp > MaxLimit) ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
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
			// Only a failing test, with the value inside the range, is offered a repair.
			return status == TelvarenValidationStatus.Fail;
		}

		protected override string InternalRepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
		{
			string result = null;
			float tempMin = MinLimit;
			float tempMax = MaxLimit;
			try
			{
				if (status == TelvarenValidationStatus.Fail)
				{
					float expected = Convert.ToSingle(currentValue);
					// A failing value lies within the limits, so neither branch normally changes a
					// bound, and the text comes from the unchanged range.
					if (expected < MinLimit)
						MinLimit = expected;
					else if (expected > MaxLimit)
						MaxLimit = expected;
					result = GetActionNotText(valService);
					if(hypothetical)
					{
						MinLimit = tempMin;
						MaxLimit = tempMax;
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
					// Clamping an in-range value leaves it as it is, so the repair writes back the
					// current value, converted to its own type.
					repairObj = CreateRepairObject(Math.Min(Math.Max(expected, MinLimit), MaxLimit), currentValue.GetType());
					if (!hypothetical)
					{
						valService.SetValue(Tag, repairObj);
					}
				}
			}
			catch
			{
				repairObj = null;
			}
            
			return repairObj;
		}
    }
}
