/*
 * Exposes an EasyBuilderSystem and a per-tool transparent color lookup.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using System.Drawing;

namespace Cognex.InSight.EZBuilderView.Tools
{
	internal interface IColorMapColorTable
	{
		EasyBuilderSystem EasyBuilderSystem { get; }

		Color GetTransparentColor( EasyBuilderTool tool );
	}
}
