/*
 * Abstract base for managing the extract color tool in EasyBuilder. It declares rectangle, circle,
 * annulus and annulus-arc as compatibility graphics. It reports support only when the tool guids
 * are enabled, color tools are supported and the SetExtClrColorModelState function exists. The
 * edit panel is built from a blob table, an extract color control and a composite region control.
 * Around snippet insertion it loads shared color resources when the system uses the shared color
 * library, then enables every extract color group on the inserted tool.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.Extensions;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Extensions;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Tools
{
	/// <summary>
	/// EasyBuilder management of the extract color tool.
	/// </summary>
	public abstract class ExtractColorToolMgr : CompositeRegionToolMgrWithBackCompat,
		IEasyBuilderToolMgrOutputImageFilter
	{
		protected ExtractColorToolMgr()
		{
			CompatibilityGraphics = new EasyAddGraphic[]
			{
				new EasyAddRegion(this, Resources.EZBuilderView.Rectangle),
				new EasyAddCircle(this),
				new EasyAddAnnulus(this),
				new EasyAddAnnulusArc(this)
			};
		}

		public override bool IsSupportedFamily(EasyBuilderFamily family)
		{
			return (family != EasyBuilderFamily.Presence) && (family != EasyBuilderFamily.Measurement);
		}

		public override bool IsSupported
		{
			get
			{
				return AreAnyGuidsEnabled(Guids) &&
					AreToolsSupported(SolmetorSupportedTools.Color) &&
					FunctionExists("SetExtClrColorModelState");
			}
		}

		public override bool SupportsImageInput
		{
			get { return false; }
		}

		public override List<Control> GetEditControls(EasyBuilderTool tool)
		{
			var controls = new List<Control>();
			// Each factory returns null when its control does not apply, such as for a null tool
			// or missing tags.
			controls.AddIff(CreateTableControl(tool));
			controls.AddIff(CreateExtractColorControl(tool));
			controls.AddIff(CreateCompositeRegionControl(tool));
			return controls;
		}

		protected override void OnBeforeInsertSnippet(EasyBuilderSystem system)
		{
			base.OnBeforeInsertSnippet(system);

			if (system.UseSharedColorLibrary(this))
			{
				system.LoadSharedColorResources();
			}
		}

		protected override void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
		{
			base.OnAfterInsertSnippet(system, tool);

			tool.EnableAllExtractColorGroups(system);
		}

		bool IEasyBuilderToolMgrOutputImageFilter.IsAllowed(SolmetorCellLocation location)
		{
			// The location is not consulted; the answer depends only on the image filter tool
			// being enabled, and is false when no system is attached.
			return EZSystem?.IsEzToolEnabled(EzToolGuids.ImageFilter.Filter) ?? false;
		}

		private Control CreateExtractColorControl(EasyBuilderTool tool)
		{
			ExtractColorControl control = null;
			if (tool != null)
			{
				control = new ExtractColorControl();
				control.Initialize(EZSystem, tool);
			}
			return control;
		}

		private Control CreateTableControl(EasyBuilderTool tool)
		{
			SecondaryTable table = null;
			if (tool != null)
			{
				var start = tool.FindTaggedLocation("BlobListStart");
				var end = tool.FindTaggedLocation("BlobListEnd");
				// The table is created only when both tags are found, and it spans the cells
				// between them.
				if (start.IsValid && end.IsValid)
				{
					table = new SecondaryTable();
					table.Initialize(EZSystem, tool, new SolmetorCellRange(start, end));
					table.InsertIndexColumn = true;
					table.UseCellDecimalPlaces = true;
				}
			}
			return table;
		}

		private Control CreateCompositeRegionControl(EasyBuilderTool tool)
		{
			CompositeRegionControl control = null;
			if (SnippetUsesCompositeRegion(tool))
			{
				control = new CompositeRegionControl();
				control.Initialize(EZSystem, tool, 0);
			}
			return control;
		}
	}
}
