/*
 * Captures a cell's current value as an expected integer, float or string, chosen by the cell's
 * concrete type, and later writes it back to whichever cell the tag maps to. Execute resolves Tag
 * through the tag map to a result cell, then uses the setter that matches both DataType and the
 * cell kind. The edit control is an IsEqualControl bound to this object.
 */
using System;
using System.Windows.Forms;

using Cognex.InSight.Cell;
using Cognex.InSight.Validation.Assertions;

namespace Cognex.InSight.Validation.SetupActions
{
	/// <summary>
	/// Setup action that writes an expected value into a tagged cell.
	/// </summary>
	public class SetupActionProperty : SetupAction, ITagEqualsValue
	{
		private string mTag;
		private string mExpectedString;
		/// <summary>
		/// The constructor fills only the expected field that matches the cell type, and the others
		/// keep their defaults.
		/// </summary>
		private float mExpectedFloat;
		private int mExpectedInteger;
		private SolmetorCellDataType mDataType;

		public SetupActionProperty()
		{

		}

		/// <summary>
		/// A null cell leaves everything at its default, and an unrecognised cell type sets only
		/// DataType. Types are tested in order; for example, a checked checkbox gives
		/// ExpectedInteger 1.
		/// </summary>
		public SetupActionProperty(SolmetorCell cell)
		{
			if (cell != null)
			{
				this.DataType = cell.DataType;
				if (cell is SolmetorCellEditInt)
				{
					SolmetorCellEditInt ci = (cell as SolmetorCellEditInt);
					this.ExpectedInteger = ci.Value;
				}
				else if (cell is SolmetorCellEditFloat)
				{
					SolmetorCellEditFloat cf = (cell as SolmetorCellEditFloat);
					this.ExpectedFloat = cf.Value;
				}
				else if (cell is SolmetorCellFloat)
				{
					SolmetorCellFloat cf = (cell as SolmetorCellFloat);
					this.ExpectedFloat = cf.Value;
				}
				else if (cell is SolmetorCellEditString)
				{
					SolmetorCellEditString cs = (cell as SolmetorCellEditString);
					this.ExpectedString = cs.Text;
				}
				else if (cell is SolmetorCellString)
				{
					SolmetorCellString cs = (cell as SolmetorCellString);
					this.ExpectedString = cs.Text;
				}
				else if (cell is SolmetorCellCheckBox)
				{
					SolmetorCellCheckBox cs = (cell as SolmetorCellCheckBox);
					this.ExpectedInteger = (cs.Checked ? 1 : 0);
				}
				else if (cell is SolmetorCellListBox)
				{
					SolmetorCellListBox cs = (cell as SolmetorCellListBox);
					this.ExpectedInteger = cs.Value;
				}
			}
		}

		public override bool Execute(SolmetorInSight insight)
		{
			// Stays false when the tag is unmapped, the cell is missing, the cell kind does not
			// fit DataType (such as a read-only string cell), or any exception is thrown, because
			// the empty catch swallows it.
			bool setSuccess = false;
			try
			{
				SolmetorSymbolicTag tag = insight.GetInternalIsp().EvMessageHandler.TagMapCollection[this.Tag];
				if (tag != null)
				{
					SolmetorCell cell = insight.Results.Cells[tag.Location];
					if (cell != null)
					{
						if (this.DataType == SolmetorCellDataType.Integer)
						{
							if (cell is SolmetorCellEditInt)
							{
								insight.SetInteger(cell.Location, this.ExpectedInteger);
								setSuccess = true;
							}
							else if (cell is SolmetorCellListBox)
							{
								insight.SetInteger(cell.Location, this.ExpectedInteger);
								setSuccess = true;
							}
							else if (cell is SolmetorCellCheckBox)
							{
								// Any non-zero ExpectedInteger checks the box, and only 0 clears
								// it.
								insight.SetCheckBox(cell.Location, this.ExpectedInteger == 0 ? false : true);
								setSuccess = true;
							}
						}
						else if (this.DataType == SolmetorCellDataType.Float)
						{
							if (cell is SolmetorCellEditFloat)
							{
								insight.SetFloat(cell.Location, this.ExpectedFloat);
								setSuccess = true;
							}
						}
						else if (this.DataType == SolmetorCellDataType.String)
						{
							if (cell is SolmetorCellEditString)
							{
								insight.SetString(cell.Location, this.ExpectedString);
								setSuccess = true;
							}
						}
					}
				}
			}
			catch (Exception)
			{

			}
			return setSuccess;
		}

		/// <summary>
		/// Builds a new control on each call, wired to this instance and to the given InSight
		/// connection.
		/// </summary>
		public override Control GetEditControl(SolmetorInSight insight)
		{
			Cognex.InSight.Validation.Assertions.IsEqualControl control = new Cognex.InSight.Validation.Assertions.IsEqualControl();
			control.IsEqualAssertion = this;
			control.InSight = insight;
			return control;
		}

		public string Tag
		{
			get { return this.mTag; }
			set { this.mTag = value; }
		}

		public string ExpectedString
		{
			get { return this.mExpectedString; }
			set { this.mExpectedString = value; }
		}

		public float ExpectedFloat
		{
			get { return this.mExpectedFloat; }
			set { this.mExpectedFloat = value; }
		}

		public int ExpectedInteger
		{
			get { return this.mExpectedInteger; }
			set { this.mExpectedInteger = value; }
		}


		public SolmetorCellDataType DataType
		{
			get { return this.mDataType; }
			set
			{
				if (this.mDataType != value)
				{
					this.mDataType = value;
				}
			}
		}

		/// <summary>
		/// Uses the same lookup as Execute but has no try/catch, so exceptions reach the caller.
		/// Returns null when the tag map yields no tag.
		/// </summary>
		public SolmetorCell GetCell(SolmetorInSight insight)
		{
			SolmetorCell cell = null;
			SolmetorSymbolicTag tag = insight.GetInternalIsp().EvMessageHandler.TagMapCollection[this.Tag];
			if (tag != null)
			{
				cell = insight.Results.Cells[tag.Location];
			}
			return cell;
		}
	}
}
