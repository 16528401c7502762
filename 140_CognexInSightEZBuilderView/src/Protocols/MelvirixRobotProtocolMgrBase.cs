/*
 * Stamps each new snippet with the controller-type restriction that matches the device it is
 * created for. The restriction is stored as a GUID in the cell tag that MelvirixRobotProtocolBase
 * reads back.
 */
using System;

using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Protocols;
using Cognex.Explorer.Diagnostics;

using E = Cognex.Extensions.EnumExtensions;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	public abstract class MelvirixRobotProtocolMgrBase : NetworkProtocolMgrBase
	{
		#region Public Members

		/// <summary>
		/// A MelvirixRobot device maps to Robots and every other device to NonRobots. The GUID is
		/// written into every cell in the range that carries the ControllerTypeRestrictionId easy
		/// tag.
		/// </summary>
		public override void InitializeSnippet(SolmetorCellRange range, EasyBuilderDevice device)
		{
			// Get controller type and map to restriction
			// These are the only types we support right now.
			var type = device is MelvirixRobot
					? ControllerTypeRestrictionId.Robots
					: ControllerTypeRestrictionId.NonRobots; 
			string id = ControllerTypeRestrictionIds.FromId(type);

			var conf = EZSystem;
			foreach(SolmetorCellLocation current in range)
			{
				var list = conf.GetSplitEasyTags(current);
				if(list.Contains("ControllerTypeRestrictionId"))
				{
					try
					{
						var snippetTag = conf.ExtractCellTag(current);
						snippetTag[MelvirixRobotProtocolBase.IdKey] = id;
						conf.SendCellTag(snippetTag);
					}
					catch(Exception ex)
					{
						// A failure is traced and the loop moves on, so one bad cell doesn't stop
						// the remaining cells being tagged.
						SolmetorTrace.TraceException(ex, "InitializeSnippet");
					}
				}
			}
		}
		#endregion
	}
}
