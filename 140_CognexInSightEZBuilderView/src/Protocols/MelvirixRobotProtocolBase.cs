/*
 * Base class for protocols whose snippet carries a cell tag naming a controller-type restriction.
 * The constructor reads the restriction's GUID once from the tagged cell, under IdKey, and
 * resolves it through ControllerTypeRestrictionIds. IsControllerTypeValid then filters controller
 * types against that restriction.
 */
using System;

using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Protocols;

using E = Cognex.Extensions.EnumExtensions;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	public abstract class MelvirixRobotProtocolBase : EasyBuilderProtocol
	{
		/// <summary>
		/// The manager base writes the GUID under this same key, so both classes must use it
		/// unchanged.
		/// </summary>
		internal const string IdKey = "MelvirixRobotProtocolBase.ControllerTypeRestrictionId";

		/// <summary>
		/// Controller type restriction, read once from the snippet's cell tag
		/// so we don't have to query each snippet.
		/// </summary>
		private readonly ControllerTypeRestrictionId mControllerRestriction;
		
		public MelvirixRobotProtocolBase(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid) : base(easyBuilderSystem, cellRange, guid)
		{
			string guidString = String.Empty;
			var cell = FindTaggedLocation("ControllerTypeRestrictionId");
			if(cell.IsValid)
			{
				var tag = easyBuilderSystem.ExtractCellTag(cell);
				// A missing or non-string value gives null, which FromGuid maps to None, meaning
				// no restriction.
				guidString = tag[IdKey] as string;
			}
			mControllerRestriction = ControllerTypeRestrictionIds.FromGuid(guidString);

		}

		#region Protected Members

		/// <summary>
		/// For example, under Robots only CR800DSeries passes, and under NonRobots every other type
		/// passes. Any other restriction accepts all types.
		/// </summary>
		protected bool IsControllerTypeValid(SolmetorMCProtocolScannerControllerType type)
		{
			switch(mControllerRestriction)
			{
				case ControllerTypeRestrictionId.NonRobots:
					return type != SolmetorMCProtocolScannerControllerType.CR800DSeries;

				case ControllerTypeRestrictionId.Robots:
					return type == SolmetorMCProtocolScannerControllerType.CR800DSeries;

				default: // all types valid
					return true;
			}
		}
		#endregion
	}
}
