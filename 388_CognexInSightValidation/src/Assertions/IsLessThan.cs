/*
 * An assertion that passes when the float read for its tag compares below Limit in the way the
 * caller expects, and that can build the spinner control used to edit it.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Validation.Assertions;
using Cognex.InSight;
using System.Xml.Serialization;

namespace Cognex.InSight.Validation.Assertions
{
	public class IsLessThan : Assertion
	{
		private float mLimit;

		public IsLessThan()
		{
		}

		public IsLessThan(string name, string tag, float limit)
			: base(name, tag)
		{
			mLimit = limit;
		}

		public override string ToString()
		{
			// Example: a Limit of 5 prints as "Tag < 5.000".
			string s = String.Format("{0} < {1:f3}", Tag, Limit);
			return s;
		}

		public override string TestName
		{
			get { return "Is Less"; }
		}

		public float Limit
		{
			get
			{
				return mLimit;
			}
			set
			{
				// Every assignment calls FireChangedEvent, even when the new value equals the old
				// one.
				mLimit = value;
				FireChangedEvent();
			}
		}

		public override Control GetEditControl(SolmetorInSight insight)
		{
			IsLessThanControl ctl = new IsLessThanControl();
			ctl.LessThanAssertion = this;
			ctl.InSight = insight;
			return ctl;
		}

		public override bool Assert(SolmetorInSight insight, bool expected, out string details)
		{
			details = string.Empty;
			bool isAssert = false;
			//see if we can find the item
			float val = GetFloat(insight, out details);
			// A NaN from GetFloat means the value could not be read, and the assertion then fails
			// with GetFloat's details. Example: value 4.2, Limit 5, expected false gives lessThan
			// true, so isAssert is false and details reads "Is Less: Expected < 5 to fail, Actual
			// 4.2".
			if (!float.IsNaN(val))
			{
				bool lessThan = (val < Limit);
				isAssert = (lessThan == expected);
				if (!isAssert)
				{
					string expectedStr = string.Empty;
					if (!expected)
					{
						//we expect this to fail
						expectedStr = string.Format(" {0}", "to fail");
					}
					details = string.Format("{0}: Expected < {1}{2}, Actual {3}", TestName, Limit, expectedStr, val);
				}
			}
			return isAssert;
		}
	}
}
