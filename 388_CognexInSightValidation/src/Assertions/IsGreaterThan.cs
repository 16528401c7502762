using System.Windows.Forms;
namespace Cognex.InSight.Validation.Assertions
{
	/// <summary>
	/// An assertion class that evaluates if the value of a tag is greater then the value of a specified limit.
	/// </summary>
	public class IsGreaterThan : Assertion
	{
		public IsGreaterThan() : base() { }

		public IsGreaterThan(string name, string tag, float limit)
			: base(name, tag)
		{
			mLimit = limit;
		}

        public override string ToString()
        {
            string str = string.Format("{0} > {1:f3}", Tag, Limit);
            return str;
        }

        #region Assertion overrides
		/// <summary>
		/// Gets the name of the test this assertion performs.
		/// </summary>
		override public string TestName
		{
			get { return "Is Greater"; }
		}
        #endregion

		private float mLimit;
		/// <summary>
		/// Gets or sets value of the limit used when evaluating if the tag value is greater then it.
		/// </summary>
		public float Limit
		{
			get { return mLimit; }
			set
			{
				mLimit = value;
                FireChangedEvent();
			}
		}

        #region IsGreaterThan Virtual Methods
		override public Control GetEditControl(SolmetorInSight insight)
		{
			IsGreaterThanControl control = new IsGreaterThanControl();
			control.GreaterThanAssertion = this;
			control.InSight = insight;
			return control;
		}

		override public bool Assert(SolmetorInSight insight, bool expected, out string details)
		{
			details = string.Empty;
			bool success = false;

			float val = GetFloat(insight, out details);
			// NaN means the read failed; the result is false and details keeps GetFloat's reason
			// even if a failure was expected.
			if (float.IsNaN(val) == false)
			{
				// Strict comparison: a value equal to Limit does not pass.
				bool passed = (val > Limit);
				// With a failure expected, a value at or below Limit counts as success.
				success = (passed == expected);
				if (success == false)
				{
					string expectedMsg = string.Empty;
					if (expected == false)
					{
						expectedMsg = string.Format(" {0}", "to fail");
					}

					details = string.Format("{0}: Expected > {1}{2}, Actual {3}", TestName, Limit, expectedMsg, val);
				}
			}

			return success;
		}
        #endregion
	}
}
