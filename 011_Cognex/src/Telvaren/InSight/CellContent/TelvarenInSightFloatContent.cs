/*
 * Shows a float cell as text in a format taken from the cell's tag. The constructor subscribes
 * UpdateNumericFormat to changes of CellTagProperty and runs it once, so the format string and
 * TextProperty are set from the start; Dispose removes that handler. Each update turns the tag
 * into a SolmetorCellFormat, falls back to "f3" when none results, and rewrites TextProperty from
 * ToString. ToString prints "#ERR" for an errored cell, otherwise the value in that format under
 * the application culture.
 */
using Cognex.InSight.Internal;
using System;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using System.Runtime.CompilerServices;
namespace Cognex.Telvaren.InSight.CellContent
{
	internal class TelvarenInSightFloatContent : TelvarenInSightCellContent
	{
		private static readonly Cognex.Telvaren.Drawing.TelvarenStringFormat __defaultStringFormat = new Cognex.Telvaren.Drawing.TelvarenStringFormat(Cognex.Telvaren.Drawing.TelvarenHorizontalAlignment.Right, Cognex.Telvaren.Drawing.TelvarenVerticalAlignment.Center, Cognex.Telvaren.Drawing.TelvarenStringFormatFlags.None);
		/// <summary>
		/// Fixed-point with three decimals, so 2.5 shows as 2.500 in a culture that uses a period
		/// as the decimal separator.
		/// </summary>
		private string _numericFormatString = "f3";
		protected override Cognex.Telvaren.Drawing.TelvarenStringFormat DefaultStringFormat
		{
			get
			{
				return __defaultStringFormat;
			}
		}
		internal Cognex.InSight.Cell.SolmetorCellFloat Result
		{
			get
			{
				return (Cognex.InSight.Cell.SolmetorCellFloat)this.SolmetorCellProperty.Value;
			}
		}
		internal TelvarenInSightFloatContent(TelvarenInSightCell cell) : base(cell)
		{
			((ITelvarenDynamicValue)this.CellTagProperty).ValueChanged += new EventHandler(this.UpdateNumericFormat);
			// Null sender and arguments are fine because the handler reads neither.
			this.UpdateNumericFormat(null, null);
		}
		public override void Dispose()
		{
			((ITelvarenDynamicValue)this.CellTagProperty).ValueChanged -= new EventHandler(this.UpdateNumericFormat);
			base.Dispose();
		}
		protected override object ComputeValue()
		{
			Cognex.InSight.Cell.SolmetorCellFloat result = this.Result;
			return result.Value;
		}
		public override Type PropertyType
		{
			get
			{
				return typeof(float);
			}
		}
		private void UpdateNumericFormat(object sender, EventArgs e)
		{
			SolmetorCellFormat solmetorCellFormat = SolmetorCellFormat.FromTag(this.CellTagProperty.Value);
			if (solmetorCellFormat != null)
			{
				this._numericFormatString = solmetorCellFormat.NumericFormatString;
			}
			else
			{
				this._numericFormatString = "f3";
			}
			// Refreshing TextProperty here makes a format change take effect on the displayed text
			// without waiting for a new value.
			this.TextProperty.Value = this.ToString();
		}
		public override string ToString()
		{
			Cognex.InSight.Cell.SolmetorCellFloat result = this.Result;
			if (result.Error)
			{
				return "#ERR";
			}
			Cognex.InSight.Cell.SolmetorCellFloat result2 = this.Result;
			return result2.Value.ToString(this._numericFormatString, TelvarenApplication.Culture);
		}
	}
}
