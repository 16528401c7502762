/*
 * Defines four EasyBuilder tool managers, for a plotted point, line, region and string, and a
 * category that supplies the shared plot-tools name and description. Every manager follows one
 * pattern. A private constant names its snippet file. IsSupported gates the tool on its Guid, that
 * file and further capability checks. AddTool inserts the snippet through an undoable UndoToolAdd,
 * and CreateBackup wraps the same file in an EasyBuilderToolBackup. GetEditControls builds one
 * MathToolControl per editable expression cell of an existing tool; the managers differ only in
 * file, names, icons, sort value, Guid, index and extra support checks.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Sensor;
using Cognex.InSight.Internal;
using Cognex.Explorer;

#endregion

namespace Cognex.InSight.EZBuilderView.Tools
{
    using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
	#region PlotPoint Tool

	///
	/// <summary>Class for creating a plot point EasyBuilder tool.</summary>
	/// 
	public class PlotPoint : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
	{
		/// <summary>
		/// Relative snippet path shared by IsSupported, AddTool and CreateBackup, so changing it
		/// here moves all three together; the backslash is escaped in the literal.
		/// </summary>
		private const string PlotPointSnippetFile = "EasyBuilder\\PlotPoint.cxd";

		///
		/// <see cref="EasyBuilderToolMgr"/>
		/// 
		public override List<Control> GetEditControls(EasyBuilderTool tool)
		{
			// A new list is built on each call; when the tool has no edit expression cells it is
			// returned empty.
			List<Control> editControls = new List<Control>();

			foreach (SolmetorCellLocation location in tool.EditExpressionCells)
			{
				// One control per cell, in the order EditExpressionCells enumerates them; Init
				// receives the system, the tool and the cell before Text is set.
				MathToolControl parameterControl = new MathToolControl();
				parameterControl.Init(EZSystem, tool, location);
				// The label comes from GetEditCellLabel with its second argument false, the same
				// call used by every manager in this file.
				parameterControl.Text = EZSystem.GetEditCellLabel(location, false);
				editControls.Add(parameterControl);
			}
			return editControls;
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override bool IsSupported
		{
			get
			{
				// The && operators short-circuit left to right: if no Guid is enabled, neither the
				// snippet file nor the ExtractCalibration function is checked, and all three must
				// pass for the tool to be supported.
				return AreAnyGuidsEnabled(Guids) && SnippetFileExists(PlotPointSnippetFile) && FunctionExists("ExtractCalibration");
			}
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override int SortId
		{
			get { return 16400; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override bool ShowInstructions
		{
			// All four managers return false here, while Instructions still returns a resource
			// string.
			get { return false; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override string Instructions
		{
			get { return EZBuilderView.PlotPointInstructions; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override string Description
		{
			get { return EZBuilderView.PlotPointDescription; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override void AddTool()
		{
			// With EnglishOnlyTags set, the fixed English word "Point" becomes the default name;
			// otherwise the localized PlotPoint resource, the same string Name returns.
			string defaultName = EZSystem.EnglishOnlyTags ? "Point" : EZBuilderView.PlotPoint;
			UndoToolAdd undoAdd = new UndoToolAdd(EZSystem, PlotPointSnippetFile, defaultName);
			// Range limits are switched off for this insert; every plot manager in this file does
			// the same.
			undoAdd.SetRangeLimits = false;
			// The callback is MathTool.InitPlotNameLocation wrapped as an AfterInsertSnippetAction
			// delegate; all four managers register this same method.
			undoAdd.AddToolActions = new EasyBuilderAddToolActions(
				new EasyBuilderAddToolActions.AfterInsertSnippetAction(MathTool.InitPlotNameLocation));
			// The undo object is fully configured before AddUndo receives it, and FireEditComplete
			// runs only after AddUndo returns without throwing.
			EZSystem.AddUndo(undoAdd);
			FireEditComplete();
		}

		///
		/// <see cref="EasyBuilderToolMgr"/>
		/// 
		public override string[] Groups
		{
			// A new one-element array is built on each read, so callers never share one instance;
			// its entry is the same PlotTools resource the category returns as its name.
			get { return new string[] { EZBuilderView.PlotTools }; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override string Name
		{
			get { return EZBuilderView.PlotPoint; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override string BrowseName
		{
			// Unlike Name, this path is a fixed English literal, with a pipe separating the group
			// from the tool.
			get { return "Plot Tools|Point"; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		protected override IEnumerable<Guid> Guids
		{
			get
			{
				// Iterator yielding exactly one Guid, the one IsSupported passes to
				// AreAnyGuidsEnabled.
				yield return EzToolGuids.Plot.Point;
			}
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		protected override EasyBuilderSnippetMgrIndex Index
		{
			// Each of the four managers returns its own member of EasyBuilderSnippetMgrIndex.
			get { return EasyBuilderSnippetMgrIndex.PlotPoint; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override bool SupportsImageInput
		{
			get { return true; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override Bitmap GetBitmap(bool large)
		{
			// false selects the 16-pixel icon, true the 32-pixel one.
			if (!large)
				return IconResources.controls_xDrawShape_16; 
			else
				return IconResources.controls_xDrawShape_32;
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override Bitmap GetGroupBitmap(bool large)
		{
			// The group icon is identical in all four managers, matching their shared group name.
			if (!large)
				return IconResources.visiontools_Graphics_16;
			else
				return IconResources.visiontools_Graphics_32;
		}

		///
		/// <see cref="IEasyBuilderToolMgrConvert"/>
		/// 
		public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
		{
			// Uses the same snippet constant as AddTool, so a backup refers to the file this tool
			// type is inserted from.
			return new EasyBuilderToolBackup(EZSystem, tool, PlotPointSnippetFile);
		}
	}

	#endregion

	#region PlotLine Tool

	///
	/// <summary>Class for creating a plot line EasyBuilder tool.</summary>
	/// 
	public class PlotLine : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
	{
		/// <summary>
		/// The line tool's snippet is ComputeLine.cxd rather than a Plot-prefixed name; the region
		/// and string tools use the same Compute naming.
		/// </summary>
		private const string PlotLineSnippetFile = "EasyBuilder\\ComputeLine.cxd";

		///
		/// <see cref="EasyBuilderToolMgr"/>
		/// 
		public override List<Control> GetEditControls(EasyBuilderTool tool)
		{
			// Same construction as the point tool: one MathToolControl per edit expression cell,
			// and an empty list when there are none.
			List<Control> editControls = new List<Control>();

			foreach (SolmetorCellLocation location in tool.EditExpressionCells)
			{
				MathToolControl parameterControl = new MathToolControl();
				parameterControl.Init(EZSystem, tool, location);
				parameterControl.Text = EZSystem.GetEditCellLabel(location, false);
				editControls.Add(parameterControl);
			}
			return editControls;
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override bool IsSupported
		{
			get
			{
				// Same three short-circuited checks as the point tool, applied to this class's own
				// Guid and snippet file.
				return AreAnyGuidsEnabled(Guids) && SnippetFileExists(PlotLineSnippetFile) && FunctionExists("ExtractCalibration");
			}
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override int SortId
		{
			// Lowest sort value of the four plot tools.
			get { return 16300; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override bool ShowInstructions
		{
			get { return false; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override string Instructions
		{
			get { return EZBuilderView.PlotLineInstructions; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override string Description
		{
			get { return EZBuilderView.PlotLineDescription; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override void AddTool()
		{
			// Default name is the literal "Line" when EnglishOnlyTags is set, else the localized
			// PlotLine string.
			string defaultName = EZSystem.EnglishOnlyTags ? "Line" : EZBuilderView.PlotLine;
			UndoToolAdd undoAdd = new UndoToolAdd(EZSystem, PlotLineSnippetFile, defaultName);
			undoAdd.SetRangeLimits = false;
			undoAdd.AddToolActions = new EasyBuilderAddToolActions(
				new EasyBuilderAddToolActions.AfterInsertSnippetAction(MathTool.InitPlotNameLocation));
			// Configured exactly like the point tool's insert before AddUndo receives it,
			// including the shared name-location callback.
			EZSystem.AddUndo(undoAdd);
			FireEditComplete();
		}

		///
		/// <see cref="EasyBuilderToolMgr"/>
		/// 
		public override string[] Groups
		{
			get { return new string[] { EZBuilderView.PlotTools }; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override string Name
		{
			get { return EZBuilderView.PlotLine; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override string BrowseName
		{
			// Fixed English browse path, independent of the localized Name.
			get { return "Plot Tools|Line"; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		protected override IEnumerable<Guid> Guids
		{
			get
			{
				// Single Guid that both IsSupported and the other Guid-based base-class checks see
				// for the line tool.
				yield return EzToolGuids.Plot.Line;
			}
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		protected override EasyBuilderSnippetMgrIndex Index
		{
			get { return EasyBuilderSnippetMgrIndex.PlotLine; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override bool SupportsImageInput
		{
			get { return true; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override Bitmap GetBitmap(bool large)
		{
			// Line icons for the small and large sizes.
			if (!large)
				return IconResources.controls_xDrawLine_16; 
			else
				return IconResources.controls_xDrawLine_32;
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override Bitmap GetGroupBitmap(bool large)
		{
			if (!large)
				return IconResources.visiontools_Graphics_16;
			else
				return IconResources.visiontools_Graphics_32;
		}

		///
		/// <see cref="IEasyBuilderToolMgrConvert"/>
		/// 
		public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
		{
			// Backup and AddTool both use ComputeLine.cxd through the same constant.
			return new EasyBuilderToolBackup(EZSystem, tool, PlotLineSnippetFile);
		}
	}

	#endregion

	#region PlotRegion Tool

	///
	/// <summary>Class for creating a plot region EasyBuilder tool.</summary>
	/// 
	public class PlotRegion : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
	{
		/// <summary>
		/// Snippet file for the region tool, shared by its support check, insert and backup.
		/// </summary>
		private const string PlotRegionSnippetFile = "EasyBuilder\\ComputeRegion.cxd";

		///
		/// <see cref="EasyBuilderToolMgr"/>
		/// 
		public override List<Control> GetEditControls(EasyBuilderTool tool)
		{
			List<Control> editControls = new List<Control>();

			// Same per-cell control construction as the other plot managers.
			foreach (SolmetorCellLocation location in tool.EditExpressionCells)
			{
				MathToolControl parameterControl = new MathToolControl();
				parameterControl.Init(EZSystem, tool, location);
				parameterControl.Text = EZSystem.GetEditCellLabel(location, false);
				editControls.Add(parameterControl);
			}
			return editControls;
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override bool IsSupported
		{
			get
			{
				// Adds a requirement the other plot tools lack: AreToolsSupported must accept
				// MultiSearchRectangle, checked after the snippet file and before
				// ExtractCalibration, so a false result there skips the function check.
				return AreAnyGuidsEnabled(Guids) && SnippetFileExists(PlotRegionSnippetFile) && AreToolsSupported(SolmetorSupportedTools.MultiSearchRectangle) && FunctionExists("ExtractCalibration");
			}
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override int SortId
		{
			// Sort value between the point tool's 16400 and the string tool's 16600.
			get { return 16500; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override bool ShowInstructions
		{
			get { return false; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override string Instructions
		{
			get { return EZBuilderView.PlotRegionInstructions; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override string Description
		{
			get { return EZBuilderView.PlotRegionDescription; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override void AddTool()
		{
			// Default name is the literal "Region" under EnglishOnlyTags, else the localized
			// PlotRegion string.
			string defaultName = EZSystem.EnglishOnlyTags ? "Region" : EZBuilderView.PlotRegion;
			UndoToolAdd undoAdd = new UndoToolAdd(EZSystem, PlotRegionSnippetFile, defaultName);
			undoAdd.SetRangeLimits = false;
			undoAdd.AddToolActions = new EasyBuilderAddToolActions(
				new EasyBuilderAddToolActions.AfterInsertSnippetAction(MathTool.InitPlotNameLocation));
			// Pushed to AddUndo only after range limits are disabled and the callback is attached,
			// as in the other managers.
			EZSystem.AddUndo(undoAdd);
			FireEditComplete();
		}

		///
		/// <see cref="EasyBuilderToolMgr"/>
		/// 
		public override string[] Groups
		{
			get { return new string[] { EZBuilderView.PlotTools }; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override string Name
		{
			get { return EZBuilderView.PlotRegion; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override string BrowseName
		{
			// Fixed English browse path for the region tool.
			get { return "Plot Tools|Region"; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		protected override IEnumerable<Guid> Guids
		{
			get
			{
				yield return EzToolGuids.Plot.Region;
			}
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		protected override EasyBuilderSnippetMgrIndex Index
		{
			get { return EasyBuilderSnippetMgrIndex.PlotRegion; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override bool SupportsImageInput
		{
			get { return true; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override Bitmap GetBitmap(bool large)
		{
			// Square icons represent the region tool in both sizes.
			if (!large)
				return IconResources.controls_xDrawSquare_16; 
			else
				return IconResources.controls_xDrawSquare_32;
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override Bitmap GetGroupBitmap(bool large)
		{
			if (!large)
				return IconResources.visiontools_Graphics_16;
			else
				return IconResources.visiontools_Graphics_32;
		}

		///
		/// <see cref="IEasyBuilderToolMgrConvert"/>
		/// 
		public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
		{
			// Backup uses ComputeRegion.cxd, the same file AddTool inserts.
			return new EasyBuilderToolBackup(EZSystem, tool, PlotRegionSnippetFile);
		}
	}

	#endregion

	#region PlotText Tool

	///
	/// <summary>Class for creating a plot text EasyBuilder tool.</summary>
	/// 
	public class PlotString : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
	{
		/// <summary>
		/// Snippet file for the string tool, shared by its support check, insert and backup.
		/// </summary>
		private const string PlotStringSnippetFile = "EasyBuilder\\ComputeString.cxd";

		///
		/// <see cref="EasyBuilderToolMgr"/>
		/// 
		public override List<Control> GetEditControls(EasyBuilderTool tool)
		{
			List<Control> editControls = new List<Control>();

			// Same per-cell control construction as the other plot managers.
			foreach (SolmetorCellLocation location in tool.EditExpressionCells)
			{
				MathToolControl parameterControl = new MathToolControl();
				parameterControl.Init(EZSystem, tool, location);
				parameterControl.Text = EZSystem.GetEditCellLabel(location, false);
				editControls.Add(parameterControl);
			}
			return editControls;
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override bool IsSupported
		{
			get
			{
				// Only two checks here: unlike the other three managers there is no
				// ExtractCalibration function test, so this tool can be supported where the others
				// are not.
				return AreAnyGuidsEnabled(Guids) && SnippetFileExists(PlotStringSnippetFile);
			}
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override int SortId
		{
			// Highest sort value of the four plot tools.
			get { return 16600; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override bool ShowInstructions
		{
			get { return false; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override string Instructions
		{
			get { return EZBuilderView.PlotStringInstructions; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override string Description
		{
			get { return EZBuilderView.PlotStringDescription; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override void AddTool()
		{
			// Default name is the literal "String" under EnglishOnlyTags, else the localized
			// PlotString string.
			string defaultName = EZSystem.EnglishOnlyTags ? "String" : EZBuilderView.PlotString;
			UndoToolAdd undoAdd = new UndoToolAdd(EZSystem, PlotStringSnippetFile, defaultName);
			undoAdd.SetRangeLimits = false;
			undoAdd.AddToolActions = new EasyBuilderAddToolActions(
				new EasyBuilderAddToolActions.AfterInsertSnippetAction(MathTool.InitPlotNameLocation));
			// Configured like the other plot inserts before AddUndo, with range limits off and the
			// same callback.
			EZSystem.AddUndo(undoAdd);
			FireEditComplete();
		}

		///
		/// <see cref="EasyBuilderToolMgr"/>
		/// 
		public override string[] Groups
		{
			get { return new string[] { EZBuilderView.PlotTools }; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override string Name
		{
			get { return EZBuilderView.PlotString; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override string BrowseName
		{
			// Fixed English browse path for the string tool.
			get { return "Plot Tools|String"; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		protected override IEnumerable<Guid> Guids
		{
			get
			{
				yield return EzToolGuids.Plot.String;
			}
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		protected override EasyBuilderSnippetMgrIndex Index
		{
			get { return EasyBuilderSnippetMgrIndex.PlotString; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override bool SupportsImageInput
		{
			get { return true; }
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override Bitmap GetBitmap(bool large)
		{
			// Text icons represent the string tool in both sizes.
			if (!large)
				return IconResources.controls_xDrawText_16; 
			else
				return IconResources.controls_xDrawText_32;
		}

		///
		/// <see cref="EasyBuilderSnippetMgr"/>
		/// 
		public override Bitmap GetGroupBitmap(bool large)
		{
			if (!large)
				return IconResources.visiontools_Graphics_16;
			else
				return IconResources.visiontools_Graphics_32;
		}

		///
		/// <see cref="IEasyBuilderToolMgrConvert"/>
		/// 
		public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
		{
			// Backup uses ComputeString.cxd, the same file AddTool inserts.
			return new EasyBuilderToolBackup(EZSystem, tool, PlotStringSnippetFile);
		}
	}

	#endregion

	#region Category

	///
	/// <summary>Category for all the plot tools</summary>
	/// 
	public class PlotToolsCategory : EasyBuilderToolCategory
	{
		///
		/// <see cref="EasyBuilderToolCategory"/>
		/// 
		public override string CategoryName
		{
			// Same resource that every plot manager returns from Groups, so the category name and
			// the managers' group string always match.
			get { return EZBuilderView.PlotTools; }
		}

		///
		/// <see cref="EasyBuilderToolCategory"/>
		/// 
		public override string Description
		{
			// Localized description for the category, separate from each manager's own Description
			// resource.
			get { return EZBuilderView.PlotToolsDescription; }
		}
	}

	#endregion
}
