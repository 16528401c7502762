/*
 * Registers two measurement entries for the tool palette, plus a category for them.
 * MeasureDiameter hands interactive setup to a circle-selection behavior that it builds once and
 * exposes through SetupBehavior. It adds nine fixed tags after the base OPC and EasyView tag
 * lists. MeasureRadius runs its own edit session: AddTool places a starting region on the display
 * and refits it after every change. When the edit is accepted, it queues an undoable tool add from
 * the curve snippet file, using the region's final geometry. Both entries are unavailable on the
 * InSight1000 family and need the Find and Caliper tools, an ExtractCalibration function and their
 * snippet file.
 */
using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Behaviors;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.EZBuilderView.Tools;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Tools
{
	public class MeasureDiameter : EasyBuilderSetupBehaviorToolMgr, IEasyBuilderToolMgrConvert
	{
		/// <summary>
		/// One path serves IsSupported, SnippetFilePath and CreateBackup, so availability, tool
		/// creation and backup all refer to the same snippet.
		/// </summary>
		private static readonly string CircleDiameterSnippetFile = "EasyBuilder\\CircleDiameter.cxd";
		private readonly SmartFeaturesCircleBehavior mBehavior;
		/// <summary>
		/// These names are appended after the base class tags in both tag lists; they are fixed and
		/// not localized.
		/// </summary>
		private static readonly string[] sTagList = new string[9]
		{
			"Tag:Annulus",
			"Tag:Edge Contrast",
			"Tag:Edge Transition",
			"Tag:Edge Width",
			"Tag:Find By",
			"Tag:Invert",
			"Tag:Maximum",
			"Tag:Minimum",
			"Tag:Normalize Score"
		};
		public MeasureDiameter()
		{
			// The behavior receives this manager and is returned unchanged by SetupBehavior for
			// the life of the instance.
			mBehavior = new SmartFeaturesCircleBehavior(this);
		}
		protected override GraphicSelectionBehavior SetupBehavior
		{
			get
			{
				return mBehavior;
			}
		}
		public override bool IsSupported
		{
			get
			{
				// All four checks must pass, and && stops at the first failure, so the snippet
				// file is only looked up once the earlier checks succeed.
				return AreAnyGuidsEnabled(Guids) && AreToolsSupported(SolmetorSupportedTools.Find, SolmetorSupportedTools.Caliper) && FunctionExists("ExtractCalibration") && SnippetFileExists(CircleDiameterSnippetFile);
			}
		}
		public override bool IsSupportedFamily(EasyBuilderFamily family)
		{
			return family != EasyBuilderFamily.InSight1000;
		}
		public override bool IsLocateTool
		{
			get
			{
				return false;
			}
		}
		public override bool IsInspectTool
		{
			get
			{
				return true;
			}
		}
		public override int SortId
		{
			get
			{
				return 5300;
			}
		}
		public override string Instructions
		{
			get
			{
				return EZBuilderView.Resources.EZBuilderView.MeasureDiameterInstructions;
			}
		}
		public override string Description
		{
			get
			{
				return EZBuilderView.Resources.EZBuilderView.MeasureDiameterDescription;
			}
		}
		public override string[] Groups
		{
			get
			{
				return new string[1]
				{
					EZBuilderView.Resources.EZBuilderView.MeasurementTools
				};
			}
		}
		public override string Name
		{
			get
			{
				return EZBuilderView.Resources.EZBuilderView.CircleDiameter;
			}
		}
		public override string BrowseName
		{
			get
			{
				return "Measurement Tools|Circle Diameter";
			}
		}
		public override bool SupportsImageInput
		{
			get
			{
				return true;
			}
		}
		public override IEnumerable<string> GetOpcTagList()
		{
			// Concat is lazy and keeps order: base tags come first, then the nine above, with no
			// duplicate removal.
			return base.GetOpcTagList().Concat(sTagList);
		}
		public override IEnumerable<string> GetEasyViewTagList()
		{
			return base.GetEasyViewTagList().Concat(sTagList);
		}
		protected override IEnumerable<Guid> Guids
		{
			get
			{
				yield return EzToolGuids.Measurement.CircleDiameter;
			}
		}
		protected override EasyBuilderSnippetMgrIndex Index
		{
			get
			{
				return EasyBuilderSnippetMgrIndex.MeasureDiameter;
			}
		}
		public override Bitmap GetBitmap(bool large)
		{
			// Only the small icon is specific to this tool; the large one comes from the base
			// class.
			if (!large)
			{
				return IconResources.ezbv_MsCrDiam_16;
			}
			return base.GetBitmap(large);
		}
		public override Bitmap GetGroupBitmap(bool large)
		{
			if (!large)
			{
				return IconResources.ezbv_measure_16;
			}
			return base.GetGroupBitmap(large);
		}
		public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
		{
			return new EasyBuilderToolBackup(EZSystem, tool, CircleDiameterSnippetFile);
		}
		protected override string SnippetFilePath
		{
			get
			{
				return CircleDiameterSnippetFile;
			}
		}
		protected override string BaseToolName
		{
			get
			{
				// With English-only tags the default name is the fixed word; otherwise it comes
				// from localized resources.
				if (!EZSystem.EnglishOnlyTags)
				{
					return EZBuilderView.Resources.EZBuilderView.CircleDiameterDefaultName;
				}
				return "Diameter";
			}
		}
	}
	/// <summary>
	/// Supplies the localized name and description for the group that both tools list in Groups.
	/// </summary>
	public class MeasurementToolsCategory : EasyBuilderToolCategory
	{
		public override string CategoryName
		{
			get
			{
				return EZBuilderView.Resources.EZBuilderView.MeasurementTools;
			}
		}
		public override string Description
		{
			get
			{
				return EZBuilderView.Resources.EZBuilderView.MeasurementToolsDescription;
			}
		}
	}
	/// <summary>
	/// Unlike MeasureDiameter, this derives from the plain tool manager, so it drives graphic
	/// editing itself through AddTool and the two edit callbacks.
	/// </summary>
	public class MeasureRadius : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
	{
		private static readonly string FindCurveSnippetFile = "EasyBuilder\\FindCurve.cxd";
		/// <summary>
		/// Stays null until AddTool runs; OnSourceImageChanged checks for that before refitting.
		/// </summary>
		private SolmetorDisplayableRegion mDisplayableRegion;
		public override bool IsSupported
		{
			get
			{
				return AreAnyGuidsEnabled(Guids) && AreToolsSupported(SolmetorSupportedTools.Find, SolmetorSupportedTools.Caliper) && FunctionExists("ExtractCalibration") && SnippetFileExists(FindCurveSnippetFile);
			}
		}
		public override bool IsSupportedFamily(EasyBuilderFamily family)
		{
			return family != EasyBuilderFamily.InSight1000;
		}
		public override int SortId
		{
			get
			{
				return 11900;
			}
		}
		protected override IEnumerable<Guid> Guids
		{
			get
			{
				yield return EzToolGuids.Measurement.MeasureRadius;
			}
		}
		protected override EasyBuilderSnippetMgrIndex Index
		{
			get
			{
				return EasyBuilderSnippetMgrIndex.MeasureRadius;
			}
		}
		public override string Description
		{
			get
			{
				return EZBuilderView.Resources.EZBuilderView.FindCurveDescription;
			}
		}
		public override string Instructions
		{
			get
			{
				return EZBuilderView.Resources.EZBuilderView.FindCurveInstructions;
			}
		}
		public override string Name
		{
			get
			{
				return EZBuilderView.Resources.EZBuilderView.MeasureRadius;
			}
		}
		public override string BrowseName
		{
			get
			{
				return "Measurement Tools|Measure Radius";
			}
		}
		public override bool SupportsImageInput
		{
			get
			{
				return true;
			}
		}
		protected override void OnSourceImageChanged()
		{
			base.OnSourceImageChanged();
			// When the image changes, the edit bounds are refreshed first so that FitRegion
			// constrains the region to the new bounds rather than the old ones.
			if (mDisplayableRegion != null)
			{
				((SolmetorEditableDisplayGraphic)mDisplayableRegion).EditBounds = EditBounds;
				EasyEditRegion.FitRegion(mDisplayableRegion);
			}
		}
		public override void AddTool()
		{
			SolmetorResultSet results = EZSystem.InSight.Results;
			// Without a result set, AddTool starts no edit session, so neither callback nor
			// FireEditComplete runs.
			if (results != null)
			{
				List<SolmetorEditableDisplayGraphic> list = new List<SolmetorEditableDisplayGraphic>();
				// The argument order matches the copy in DefineCurveCompleted: location (100,
				// 100), height 20, width 100, angle 90, curve 90. The cell location is invalid and
				// the string is empty.
				SolmetorGraphicRegion region = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(100f, 100f), 20f, 100f, 90f, 90f, string.Empty);
				mDisplayableRegion = new SolmetorDisplayableRegion(region);
				((SolmetorEditableDisplayGraphic)mDisplayableRegion).EditFlags = SolmetorEditFlags.All;
				((SolmetorDisplayableGraphic)mDisplayableRegion).Color = UnselectedColor;
				((SolmetorDisplayableGraphic)mDisplayableRegion).SelectedColor = SelectedColor;
				((SolmetorEditableDisplayGraphic)mDisplayableRegion).EditBounds = EditBounds;
				// The list holds just this one graphic, which is also passed as the graphic being
				// edited, so inserting at 0 is the same as adding.
				list.Insert(0, (SolmetorEditableDisplayGraphic)mDisplayableRegion);
				// The display calls DefineCurveChanged while the user drags and
				// DefineCurveCompleted when the edit ends, whether it is accepted or cancelled.
				EZSystem.Display.EditInternalGraphics(list, (SolmetorEditableDisplayGraphic)mDisplayableRegion, DefineCurveChanged, DefineCurveCompleted);
			}
		}
		private void DefineCurveChanged(object sender, SolmetorEditEventArgs e)
		{
			// Only region edits are refit; any other value passes through untouched.
			if (e.Value is SolmetorDisplayableRegion)
			{
				SolmetorDisplayableRegion region = e.Value as SolmetorDisplayableRegion;
				EasyEditRegion.FitRegion(region);
			}
		}
		private void DefineCurveCompleted(object sender, SolmetorEditEventArgs e)
		{
			// A cancelled edit, or a value that is not a graphic array, adds nothing, but
			// FireEditComplete below still runs.
			if (e.Accept && e.Value is ISolmetorEditableDisplayGraphic[])
			{
				ISolmetorEditableDisplayGraphic[] array = e.Value as ISolmetorEditableDisplayGraphic[];
				if (array.Length != 0)
				{
					ISolmetorEditableDisplayGraphic[] array2 = array;
					foreach (ISolmetorEditableDisplayGraphic iSolmetorEditableDisplayGraphic in array2)
					{
						if (iSolmetorEditableDisplayGraphic is SolmetorDisplayableRegion)
						{
							SolmetorDisplayableRegion solmetorDisplayableRegion = iSolmetorEditableDisplayGraphic as SolmetorDisplayableRegion;
							// The geometry is copied into a new region with an invalid cell
							// location, so the undo entry holds its own graphic rather than the
							// one shown on the display.
							SolmetorGraphicRegion solmetorGraphicRegion = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, solmetorDisplayableRegion.Region.Location, solmetorDisplayableRegion.Region.Height, solmetorDisplayableRegion.Region.Width, solmetorDisplayableRegion.Region.Angle, solmetorDisplayableRegion.Region.Curve, string.Empty);
							SolmetorGraphic[] graphics = new SolmetorGraphic[1]
							{
								solmetorGraphicRegion
							};
							// The tool name follows the same English-only rule as
							// MeasureDiameter's BaseToolName.
							string value = EZSystem.EnglishOnlyTags ? "Curve" : EZBuilderView.Resources.EZBuilderView.Curve;
							// Each region in the accepted array gets its own undo entry; a single
							// edited region yields exactly one tool add, bound to the current
							// source image cell.
							EZSystem.AddUndo(new UndoToolAdd(EZSystem, FindCurveSnippetFile, value)
							{
								SourceImageCellLocation = SourceImageCellLocation,
								Graphics = graphics
							});
						}
					}
				}
			}
			// Called on every path so that listeners learn the edit session is over, even when
			// nothing was added.
			FireEditComplete();
		}
		public override string[] Groups
		{
			get
			{
				return new string[1]
				{
					EZBuilderView.Resources.EZBuilderView.MeasurementTools
				};
			}
		}
		/// <summary>
		/// Both sizes come from this tool's own resources, unlike MeasureDiameter, which falls back
		/// to the base for large icons.
		/// </summary>
		public override Bitmap GetBitmap(bool large)
		{
			if (!large)
			{
				return IconResources.ezbv_MsRadius_16;
			}
			return IconResources.ezbv_MsRadius_32;
		}
		public override Bitmap GetGroupBitmap(bool large)
		{
			if (!large)
			{
				return IconResources.visiontools_Geometry_16;
			}
			return IconResources.visiontools_Geometry_32;
		}
		public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
		{
			// The backup uses the same curve snippet that DefineCurveCompleted adds.
			return new EasyBuilderToolBackup(EZSystem, tool, FindCurveSnippetFile);
		}
	}
}
