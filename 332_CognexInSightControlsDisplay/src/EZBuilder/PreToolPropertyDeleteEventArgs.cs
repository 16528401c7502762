/*
 * Event data carrying a tool and a list of its property cell locations. Unlike a range check,
 * Contains matches only the listed cells.
 */
using Cognex.InSight;
using Cognex.InSight.Cell;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
	public class PreToolPropertyDeleteEventArgs : EventArgs, IEasyBuilderDeleteArgs
	{
		private readonly EasyBuilderTool mTool;
		private readonly List<SolmetorCellLocation> mPropertyLocations;

		internal PreToolPropertyDeleteEventArgs(EasyBuilderTool tool, List<SolmetorCellLocation> propertyLocations)
		{
			this.mTool = tool;
			// The caller's list is stored, not copied, so later changes to that list show through
			// both PropertyLocations and Contains.
			this.mPropertyLocations = propertyLocations;
		}

		public EasyBuilderTool Tool
		{
			get
			{
				return this.mTool;
			}
		}

		public List<SolmetorCellLocation> PropertyLocations
		{
			get
			{
				return this.mPropertyLocations;
			}
		}

		public bool Contains(Cognex.InSight.SolmetorCellLocation loc)
		{
			// This is a linear search that uses the location type's equality.
			return this.mPropertyLocations.Contains(loc);
		}
	}
}
