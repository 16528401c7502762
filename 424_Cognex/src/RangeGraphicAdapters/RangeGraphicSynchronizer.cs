/*
 * Keeps a display range graphic and a RangeGraphicModel in step both ways: HandlePropertyChange
 * pushes the model's minimum, maximum and orientation onto the graphic, and SyncGraphicToSource
 * copies the graphic's values back, unless the _inSync flag is set.
 */
using Cognex.Designer.Profiler.Display.Graphics;
using System;

namespace RangeGraphicAdapters
{
	internal class RangeGraphicSynchronizer : GraphicBase2<Cognex.Designer.Profiler.Display.Graphics.RangeGraphic>
	{
		private readonly RangeGraphicModel _rangeGraphic;

		private bool _inSync;

		private void HandlePropertyChange(object sender, EventArgs e)
		{
			// Raised first so that SyncGraphicToSource returns early while these assignments run,
			// rather than writing values back into the model being read.
			_inSync = true;
			Graphic.SetMinMax(_rangeGraphic.GetMinimum(), _rangeGraphic.GetMaximum());
			Graphic.Orientation = _rangeGraphic.Orientation;
			_inSync = false;
		}

		protected override void SyncGraphicToSource()
		{
			if (_inSync)
			{
				return;
			}
			base.SyncGraphicToSource();
			_rangeGraphic.SetMinimum(Graphic.Minimum);
			_rangeGraphic.SetMaximum(Graphic.Maximum);
			_rangeGraphic.SetGap(Graphic.Gap);
			_rangeGraphic.SetLimitsOptions(Graphic.LimitsOptions);
			_rangeGraphic.SetLowerLimit(Graphic.LowerLimit);
			_rangeGraphic.SetUpperLimit(Graphic.UpperLimit);
			_rangeGraphic.Orientation = Graphic.Orientation;
			_rangeGraphic.SetShowHandlesOnly(Graphic.ShowHandlesOnly);
		}
	}
}
