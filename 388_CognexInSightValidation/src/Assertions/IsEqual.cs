/*
 * Checks that a tag's current value on an In-Sight sensor equals a stored expected value of type
 * integer, float or string. The constructor that takes a sensor reads the tag's cell and copies
 * its data type and current value as the expected value, so a new assertion starts out matching
 * the live result. Each setter raises the changed event so editors and views can refresh. Assert
 * reads the live value with the base class's typed getters and compares it with the stored
 * expected value for the current DataType.
 */
using System;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Validation.Assertions
{
	/// <summary>
	/// An assertion class that evaluates if the value of a tag is equal to a specified value.
	/// </summary>
    public class IsEqual : Assertion, ITagEqualsValue
    {
		public IsEqual() : base() { }

		/// <summary>
		/// Create a new IsEqual assertion for the specified tag.
		/// </summary>
		/// <param name="name">The name of this assertion.</param>
		/// <param name="tag">The tag to evaluate.</param>
		/// <param name="insight">The insight sensor that supplies the data type and the current value of the tag.</param>
		public IsEqual(string name, string tag, SolmetorInSight insight)
			: base(name, tag)
		{
			// The tag is mapped to a symbol whose Location is used to index the results cells; the
			// null checks below leave DataType as Unknown when either lookup finds nothing.
			SolmetorSymbolicTag symbol = insight.GetInternalIsp().EvMessageHandler.TagMapCollection[tag];

			if (symbol != null)
			{
				SolmetorCell cell = insight.Results.Cells[symbol.Location] as SolmetorCell;

				if (cell != null)
				{
					DataType = cell.DataType;

					// Only the first matching cell type sets an expected value; a cell type not
					// listed keeps its DataType but leaves all expected values at their defaults.
					if (cell is SolmetorCellEditInt)
					{
						SolmetorCellEditInt editIntCell = cell as SolmetorCellEditInt;
						ExpectedInteger = editIntCell.Value;
					}
					else if (cell is SolmetorCellEditFloat)
					{
						SolmetorCellEditFloat editFloatCell = cell as SolmetorCellEditFloat;
						ExpectedFloat = editFloatCell.Value;
					}
					else if (cell is SolmetorCellFloat)
					{
						SolmetorCellFloat floatCell = cell as SolmetorCellFloat;
						ExpectedFloat = floatCell.Value;
					}
					else if (cell is SolmetorCellEditString)
					{
						SolmetorCellEditString editStringCell = cell as SolmetorCellEditString;
						ExpectedString = editStringCell.Text;
					}
					else if (cell is SolmetorCellString)
					{
						SolmetorCellString stringCell = cell as SolmetorCellString;
						ExpectedString = stringCell.Text;
					}
					else if (cell is SolmetorCellCheckBox)
					{
						SolmetorCellCheckBox checkBoxCell = cell as SolmetorCellCheckBox;
						// A check box is stored as an integer, 1 for checked and 0 for unchecked,
						// so it is compared through the Integer branch of Assert.
						ExpectedInteger = checkBoxCell.Checked ? 1 : 0;
					}
					else if (cell is SolmetorCellListBox)
					{
						SolmetorCellListBox listBoxCell = cell as SolmetorCellListBox;
						ExpectedInteger = listBoxCell.Value;
					}
				}
			}
		}

        #region Assertion Overrides

		/// <summary>
		/// Gets the name of the test this assertion performs.
		/// </summary>
		override public string TestName
		{
			get { return "Is Equal"; }
		}

        #endregion

        #region IsEqual Properties

		/// <summary>
		/// The data type of the value to use to compare.
		/// </summary>
        private SolmetorCellDataType mDataType = SolmetorCellDataType.Unknown;
        public SolmetorCellDataType DataType
        {
            get { return mDataType; }
            set
            {
                // The changed event fires only when the type really changes, whereas the
                // expected-value setters fire on every assignment.
                if (this.mDataType != value)
                {
                    this.mDataType = value;
                    FireChangedEvent();
                }
            }
        }

        public override string ToString()
        {
            string expString = string.Empty;
            // For Unknown or any other type, expString stays empty, giving text such as "Tag
            // equals ".
            switch (DataType)
            {
                case SolmetorCellDataType.Integer:
                    expString = string.Format("{0}", ExpectedInteger);
                    break;
                case SolmetorCellDataType.Float:
                    expString = string.Format("{0:f3}", ExpectedFloat);
                    break;
                case SolmetorCellDataType.String:
                    expString = ExpectedString;
                    break;
            }

            string str = string.Format("{0} equals {1}", Tag, expString);

            return str;
        }

		private string mExpectedString;
		/// <summary>
		/// Gets or sets the expected string value of this assertion.
		/// </summary>
		public string ExpectedString
		{
			get { return mExpectedString; }
			set
			{
				mExpectedString = value;
				FireChangedEvent();
			}
		}

		private float mExpectedFloat;
		/// <summary>
		/// Gets or sets the expected floating point value of this assertion.
		/// </summary>
		public float ExpectedFloat
		{
			get { return mExpectedFloat; }
			set
			{
				mExpectedFloat = value;
				FireChangedEvent();
			}
		}

		private int mExpectedInteger;
		/// <summary>
		/// Gets or sets the expected integer value of this assertion.
		/// </summary>
		public int ExpectedInteger
		{
			get { return mExpectedInteger; }
			set
			{
				mExpectedInteger = value;
				FireChangedEvent();
			}
		}

        #endregion

        #region Assertion Virtual Methods
		override public Control GetEditControl(SolmetorInSight insight)
		{
			IsEqualControl control = new IsEqualControl();
			control.IsEqualAssertion = this;
			control.InSight = insight;
			return control;
		}

		override public bool Assert(SolmetorInSight insight, bool expected, out string details)
		{
			details = string.Empty;
			bool success = false;

			string expectedMsg = string.Empty;
			// The suffix is added only to failure messages when the assertion is expected to fail.
			if (expected == false)
			{
				expectedMsg = string.Format(" {0}", "to fail");
			}

			switch (DataType)
			{
				case SolmetorCellDataType.Float:
					{
						float val = GetFloat(insight, out details);
						// A NaN reading skips the comparison, so success stays false and details
						// keeps whatever GetFloat wrote.
						if (float.IsNaN(val) == false)
						{
							string expValue = string.Format("{0:f3}", val);
							string actValue = string.Format("{0:f3}", ExpectedFloat);
							// Floats are compared after rounding both to three decimals as text,
							// e.g. 2.0004 and 2.0001 both become "2.000" and count as equal.
							bool areEqual = expValue.Equals(actValue);
							// Equality is matched against the expected outcome, so with expected
							// false the assertion succeeds only when the values differ.
							success = (areEqual == expected);
							if (success == false)
							{
								details = string.Format("{0}: Expected = {1}{2}, Actual {3}", TestName, ExpectedFloat, expectedMsg, val);
							}
						}
					}
					break;

				case SolmetorCellDataType.Integer:
					{
						int val = GetInteger(insight, out details);
						// int.MaxValue is treated as "no value read", so an actual reading of
						// exactly int.MaxValue can never be compared.
						if (val != int.MaxValue)
						{
							bool areEqual = val.Equals(ExpectedInteger);
							success = (areEqual == expected);
							if (success == false)
							{
								details = string.Format("{0}: Expected = {1}{2}, Actual {3}", TestName, ExpectedInteger, expectedMsg, val);
							}
						}
					}
					break;

				case SolmetorCellDataType.String:
					{
						string val = GetString(insight, out details);
						// A null string skips the comparison; an empty string is still compared
						// normally.
						if (val != null)
						{
							bool areEqual = val.Equals(ExpectedString);
							success = (areEqual == expected);
							if (success == false)
							{
								details = string.Format("{0}: Expected = {1}{2}, Actual {3}", TestName, ExpectedString, expectedMsg, val);
							}
						}
					}
					break;

				default:
					// Reached when DataType is Unknown, for example when the constructor could not
					// find the tag's cell.
					details = string.Format("{0}: Unsupported data type", TestName);
					break;
			}

			return success;
		}
        #endregion
	}
}
