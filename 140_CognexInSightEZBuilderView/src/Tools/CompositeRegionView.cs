/*
 * Defines the view contract for a composite region editor: a subregion list with selection, focus,
 * operation and shape choices, plus events for insert, delete, move and changes. Most enable flags
 * are set-only, so the view only receives button states. SubregionInsertedEventHandler types the
 * InsertSubregion event.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.EZBuilderView.Tools
{
	internal interface ICompositeRegionView
	{
		void SetItems( List<CompositeRegionListElement> elements );

		event SubregionInsertedEventHandler InsertSubregion;

		event EventHandler DeleteSubregions;

		event EventHandler SelectionChanged;

		event EventHandler MoveSubregionUp;

		event EventHandler MoveSubregionDown;

		event EventHandler OperationChanged;

		/// <summary>
		/// Set-only, like the other enable flags and Title, so callers must track their own state.
		/// </summary>
		Boolean ListEnabled { set; }

		Boolean DeleteEnabled{ set; }

		Boolean OperationEnabled { set; }

		Boolean InsertEnabled { set; }

		String Title { set; }

		Boolean MoveUpEnabled { set; }

		Boolean MoveDownEnabled { set; }

		SolmetorCompositeOperation Operation { get; set; }

		/// <summary>
		/// Both this and TrainButtonText take the button text.
		/// </summary>
		void InsertTrainButton( String text );

		String TrainButtonText { set; }

		Boolean TrainButtonEnabled { set; }

		void FireToolChanged();

		CompositeRegionListElement[] SelectedItems { get; }

		CompositeRegionListElement FocusedItem { get; }

		/// <summary>
		/// Selection and focus are set together; read them back through SelectedItems and
		/// FocusedItem.
		/// </summary>
		void SetSelection( CompositeRegionListElement[] selected, CompositeRegionListElement focused );

		void SetAvailableShapes( CompositeRegionShapeItem[] shapes );

		Boolean ConvertEnabled { set; }

		/// <summary>
		/// Gettable and settable, with SelectedShapeChanged reporting changes made in the view.
		/// </summary>
		CompositeRegionShapeItem SelectedShape{ get; set; }

		event EventHandler SelectedShapeChanged;

	}

	/// <summary>
	/// Used by the InsertSubregion event above.
	/// </summary>
	public delegate void SubregionInsertedEventHandler( object sender, SubregionInsertedEventArgs e );

}
