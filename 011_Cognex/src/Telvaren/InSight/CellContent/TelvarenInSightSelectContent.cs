/*
 * Handles clicks on a select cell by calling ClickSelect at the cell's location, but only while
 * IsWritable is true. Any exception from the click is caught and traced as an error, so it does
 * not reach the caller.
 */
using Cognex.InSight;
using System;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Drawing;
using Cognex.InSight.Cell;
using System.Runtime.CompilerServices;
namespace Cognex.Telvaren.InSight.CellContent
{
	internal class TelvarenInSightSelectContent : TelvarenInSightButtonContent
	{
		private Cognex.InSight.Cell.SolmetorCellSelect Result
		{
			get
			{
				return (Cognex.InSight.Cell.SolmetorCellSelect)this.SolmetorCellProperty.Value;
			}
		}
		internal TelvarenInSightSelectContent(TelvarenInSightCell cell) : base(cell)
		{
		}
		public override void OnClick(object sender, EventArgs e)
		{
			try
			{
				// When the content is not writable, the click does nothing and leaves no trace
				// entry.
				if (this.IsWritable)
				{
					base.InSight.ClickSelect(this.Result.Location);
				}
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceError("Exception while clicking an In-Sight select button.\n" + ex.ToString());
			}
		}
	}
}
