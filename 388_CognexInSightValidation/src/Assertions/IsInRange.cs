/*
 * Checks that a tag's float value lies inside an inclusive minimum and maximum limit. Limits can
 * be given directly or seeded from the sensor's current reading, and each limit setter raises the
 * changed event. Assert reads the live value through GetFloat and reports the limits and actual
 * value when the outcome differs from the one expected.
 */
using System;
using System.Windows.Forms;
namespace Cognex.InSight.Validation.Assertions
{
	public class IsInRange : Assertion
	{
		public IsInRange() : base() { }

		public IsInRange(string name, string tag, float minLimit, float maxLimit)
			: base(name, tag)
		{
			mMinLimit = minLimit;
			mMaxLimit = maxLimit;
		}

		public IsInRange(string name, string tag, SolmetorInSight insight)
			: base(name, tag)
		{
			string details;
			float val = GetFloat(insight, out details);

			if(float.IsNaN(val) == false)
			{
				// The band is five percent of the reading either side, e.g. 20 gives limits 19 and
				// 21; Math.Abs keeps MinLimit below MaxLimit for negative readings such as -20,
				// which gives -21 and -19. A NaN reading leaves both limits at 0.
				float abs = Math.Abs( (val * 0.05f) );
				MinLimit = val - abs;
				MaxLimit = val + abs;
			}
		}

        public override string TestName
        {
            get { return "Is In Range"; }
        }

        public override string ToString()
        {
            string str = string.Format("{0:f3} <= {1} <= {2:f3}", MinLimit, Tag, MaxLimit);
            return str;
        }
		
		private float mMinLimit;
		public float MinLimit
		{
			get { return mMinLimit; }
			set
			{
				mMinLimit = value;
                FireChangedEvent();
			}
		}

		private float mMaxLimit;
		public float MaxLimit
		{
			get { return mMaxLimit; }
			set
			{
				mMaxLimit = value;
                FireChangedEvent();
			}
		}

		override public Control GetEditControl(SolmetorInSight insight)
		{
			IsInRangeControl control = new IsInRangeControl();
			control.InRangeAssertion = this;
			control.InSight = insight;
			return control;
		}

		override public bool Assert(SolmetorInSight insight, bool expected, out string details)
		{
			details = string.Empty;
			bool success = false;

			float val = GetFloat(insight, out details);
			if (float.IsNaN(val) == false)
			{
				// Both ends are inclusive, so a value equal to either limit passes; if MinLimit is
				// above MaxLimit no value can pass.
				bool passed = ((val >= MinLimit) && (val <= MaxLimit));

				success = (passed == expected);
				if (success == false)
				{
					string expectedMsg = string.Empty;
					if (expected == false)
					{
						expectedMsg = string.Format(" {0}", "to fail");
					}

					details = string.Format("{0}: Expected [{1},{2}]{3}, Actual {4}", TestName, MinLimit, MaxLimit, expectedMsg, val);
				}
			}

			return success;
		}
	}
}
