/*
 * Defines the view contract for a fixture list: it receives items via SetItems, exposes the
 * selected index and toggles the add, remove and move buttons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Properties;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	public interface IFormatRobotStringView
	{
		void SetItems( List<FixtureItem> fixtures );

		/// <summary>
		/// Typed as Int32, so an index with no item can be represented.
		/// </summary>
		Int32 SelectedItemIndex { get; set; }

		Boolean AddEnabled { get; set; }

		Boolean RemoveEnabled { get; set; }

		Boolean MoveUpEnabled { get; set; }

		Boolean MoveDownEnabled { get; set; }

	}
}
