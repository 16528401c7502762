/*
 * Presents a list box cell as an editable option list whose value is the selected index.
 * ComputeValue reads the index from the cell's SolmetorCellListBox and clears the cached option
 * array, so the next read of Options rebuilds it from the cell's selections. Writes send the index
 * to the In-Sight connection through SetListBoxIndex. SelectedOption looks the index up in Options
 * and returns null when that lookup throws.
 */
using Cognex.InSight;
using System;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.InSight.Cell;
using System.Runtime.CompilerServices;
namespace Cognex.Telvaren.InSight.CellContent
{
	internal class TelvarenInSightListBoxContent : TelvarenInSightButtonContent, ITelvarenEditableOptionList, ITelvarenDynamicValue<int>, ITelvarenDynamicValue, ITelvarenNamedItem
	{
		private string[] _options;
		public string SelectedOption
		{
			get
			{
				try
				{
					return this.Options[this.Value];
				}
				catch
				{
				}
				// This is reached for an index of -1 or one past the end, or when building Options
				// fails.
				return null;
			}
		}
		public string[] Options
		{
			get
			{
				if (this._options == null)
				{
					SolmetorCellListBox solmetorCellListBox = ((ITelvarenDynamicValue)this.SolmetorCellProperty).GetValue() as SolmetorCellListBox;
					int num = solmetorCellListBox.NumSelections;
					int num2 = 0;
					this._options = new string[num];
					// One string is read per selection, from index 0 to NumSelections - 1; a count
					// of zero gives an empty array.
					for (; num2 < num; num2++)
					{
						this._options[num2] = solmetorCellListBox.GetSelection(num2);
					}
				}
				return this._options;
			}
		}
		public int Value
		{
			get
			{
				return Convert.ToInt32(base.GetValue());
			}
			set
			{
				base.SetValue(value);
			}
		}
		protected override bool CellTypeIsReadOnly
		{
			get
			{
				return false;
			}
		}
		public override Type PropertyType
		{
			get
			{
				return typeof(int);
			}
		}
		internal TelvarenInSightListBoxContent(TelvarenInSightCell cell) : base(cell)
		{
		}
		protected override object ComputeValue()
		{
			// The cache is dropped on every recompute, so Options reflects the cell as it is read
			// after that point.
			this._options = null;
			SolmetorCellListBox solmetorCellListBox = (SolmetorCellListBox)this.SolmetorCellProperty.Value;
			return solmetorCellListBox.Value;
		}
		protected override void InternalSetValue(object value)
		{
			SolmetorCellListBox solmetorCellListBox = (SolmetorCellListBox)this.SolmetorCellProperty.Value;
			base.InSight.SetListBoxIndex(solmetorCellListBox.Location, Convert.ToInt32(value));
		}
	}
}
