/*
 * Defines a palette view of tool permission items that callers can replace wholesale or change one
 * item at a time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Properties;
using Cognex.InSight.Graphic;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.EZBuilderView.UserAccess
{
	public interface IToolPermissionsPaletteView
	{
		/// <summary>
		/// Settable as a whole list, besides the Add, Remove, Insert and Update calls below.
		/// </summary>
		List<ToolPermissionsPaletteItem> Permissions { get; set; }

		Boolean Enabled { get; set; }

		void Add( ToolPermissionsPaletteItem item );

		void Remove( ToolPermissionsPaletteItem item );

		/// <summary>
		/// Takes a position, unlike Add, which has none.
		/// </summary>
		void Insert( Int32 index, ToolPermissionsPaletteItem item );

		/// <summary>
		/// Matches the item by a string uid and sets its permission text, instead of passing an
		/// item object.
		/// </summary>
		void Update( String uid, String permission );

	}
}
