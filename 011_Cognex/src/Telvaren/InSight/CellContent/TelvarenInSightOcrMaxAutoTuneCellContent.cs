/*
 * Handles clicks on an auto-tune button cell. When the cell is not in error, it sends
 * SendOcrMaxAutoTuneClickEvent for the cell's location through the internal In-Sight interface.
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
	internal class TelvarenInSightOcrMaxAutoTuneCellContent : TelvarenInSightButtonContent
	{
		internal TelvarenInSightOcrMaxAutoTuneCellContent(TelvarenInSightCell cell) : base(cell)
		{
		}
		public override void OnClick(object sender, EventArgs e)
		{
			// An errored cell ignores the click, so nothing is sent and nothing is traced.
			if (base.Cell.SolmetorCell.Error)
			{
				return;
			}
			base.InSight.GetInternalIsp().SendOcrMaxAutoTuneClickEvent(this.SolmetorCellProperty.Value.Location);
		}
	}
}
