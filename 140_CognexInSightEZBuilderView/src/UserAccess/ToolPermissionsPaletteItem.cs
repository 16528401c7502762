using System;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.EZBuilderView.UserAccess
{
	/// <summary>
	/// Defines a tool/privilege pair.
	/// </summary>
	public class ToolPermissionsPaletteItem : IComparable<ToolPermissionsPaletteItem>
	{
		public string Permission { get; set; }
		public string Name { get; set; }
		public SolmetorCellLocation Location { get; set; }
		public EasyBuilderTool Tool { get; set; }
		public string UID { get; set; }

		/// <summary>
		/// Sorts items by tool privilege before sorting by tool name.
		/// </summary>
		public int CompareTo(ToolPermissionsPaletteItem other)
		{
			// Culture-sensitive comparison in which null sorts first. Equal permissions fall back
			// to Name, e.g. ("A","Blob") sorts before ("A","Caliper"). other must not be null.
			int comparison = String.Compare(Permission, other.Permission);
			if (comparison == 0)
				comparison = String.Compare(Name, other.Name);

			return comparison;
		}
	}
}
