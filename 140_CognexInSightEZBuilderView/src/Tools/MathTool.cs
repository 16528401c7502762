using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.Framework;
using Cognex.Common;
using Cognex.Explorer;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>
    /// Represents the Math tool in EZBuilder.
    /// </summary>
    public class MathTool : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// MathTool path to the snippet file which defines and displays this tool in EZBuilder.
        /// </summary>
        private static readonly string MathToolSnippetFile = @"EasyBuilder\MathTool.cxd";

        /// <summary>
        /// Create the group of Math tool controls to edit expression.
        /// </summary>
        /// <param name="tool">Tool in EzBuilder</param>
        /// <returns>The controls for the Math tool</returns>
        public override List<Control> GetEditControls(EasyBuilderTool tool)
        {
            List<Control> controls = new List<Control>();
            // One expression editor per editable expression cell; a tool with none gets an empty
            // list.
            foreach (var loc in tool.EditExpressionCells)
            {
                MathToolControl control = new MathToolControl();

                control.Init(EZSystem, tool, loc);
                control.Text = EZSystem.GetEditCellLabel(loc, false);
                controls.Add(control);
            }
            return controls;
        }

        /// <summary>
        /// Gets a value indicating whether the current assembly supports this tool through GUIDs, snippet files, etc.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the tool is supported, <c>false</c> otherwise.
        /// </value>
        public override bool IsSupported
        {
            get
            {
                // Both at least one tool GUID must be enabled and the snippet file must exist.
                return AreAnyGuidsEnabled(Guids) && SnippetFileExists(MathToolSnippetFile);
            }
        }
        /// <summary>
        /// Gets the sort order ID of the easy builder tool within the category. Lower numbers appear closer to the top.
        /// </summary>
        /// <value>
        /// The sort order.
        /// </value>
        public override int SortId
        {
            get
            {
                return 14000;
            }
        }
        /// <summary>
        /// Gets a value indicating whether the tool help instructions are displayed in the RHS panel.
        /// </summary>
        /// <value>
        ///   <c>true</c> if instructions should be shown, false if not. False if the tool automatically adds instructions.
        /// </value>
        public override bool ShowInstructions
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Gets the tool helper instructions that are shown in the RHS panel.
        /// </summary>
        /// <value>
        /// The instruction text.
        /// </value>
        /// <remarks>
        /// Text is obtained from a language-specific resource file.
        /// The full tool instructions are available on-line by clicking the (?) Help button in the RHS panel toolbar.
        /// </remarks>
        public override string Instructions
        {
            get
            {
                return "";
            }
        }
        /// <summary>
        /// Gets the verbose tool description that is shown in the RHS panel.
        /// </summary>
        /// <value>
        /// The description text.
        /// </value>
        /// <remarks>
        /// Text is obtained from a language-specific resource file.
        /// The description is available on-line by clicking the (?) Help button in the RHS panel toolbar.
        /// </remarks>
        public override string Description
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.MathToolDescription;
            }
        }
        /// <summary>
        /// Adds the tool into Easy Builder
        /// </summary>
        public override void AddTool()
        {
            // With EnglishOnlyTags the tool name stays fixed at "Math" whatever the UI language.
            string name = EZSystem.EnglishOnlyTags ? "Math" : EZBuilderView.Resources.EZBuilderView.Math;
            // Added through the undo system; InitPlotNameLocation runs as an add-tool action to
            // place the label.
            EZSystem.AddUndo(new UndoToolAdd(EZSystem, MathToolSnippetFile, name) { SetRangeLimits = false, AddToolActions = new EasyBuilderAddToolActions(InitPlotNameLocation) });
            FireEditComplete();
        }
        public static void InitPlotNameLocation(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            SolmetorCellLocation loc = tool.FindTaggedLocation("PlotNameLocation");
            if (loc.IsValid)
            {
                SolmetorCellCollection cells = system.InSight.Results.Cells;
                SolmetorCellEditPoint plotPoint = cells[loc] as SolmetorCellEditPoint;
                if (plotPoint != null)
                {
                    // Results are refreshed first so the edit points and image size read below are
                    // current.
                    system.UpdateResults();
                    // get these from InSight results, calc how many mathtools fit across the image
                    var height = system.InSight.Sensor.ProcessorConstants.ImageHeight - 20;
                    var width = system.InSight.Sensor.ProcessorConstants.ImageWidth - 150;

                    int maxRow = height / 20;
                    int maxCol = width / 150;
                    int arraySize = maxRow * maxCol;
                    // An image smaller than one slot gives zero slots, and the label then stays
                    // where it is.
                    bool[] graphicLocation = new bool[arraySize];
                    foreach (EasyBuilderTool testTool in system.Tools)
                    {
                        if (testTool != tool)
                        {
                            loc = testTool.FindTaggedLocation("PlotNameLocation");
                            if (loc.IsValid)
                            {
                                SolmetorCellEditPoint testPoint = cells[loc] as SolmetorCellEditPoint;
                                if (testPoint != null)
                                {
                                    SolmetorImageLocation imgLoc = testPoint.GraphicLocation;
                                    int col = ((int)imgLoc.Column - 10) / 150;
                                    int row = ((int)imgLoc.Row - 10) / 20;
                                    // Slots are numbered down each column first: index = row + col
                                    // * maxRow.
                                    int index = row + col * maxRow;
                                    // Labels outside the grid, or left of or above the margin,
                                    // give an out-of-range index and are ignored.
                                    if ((int)imgLoc.Column >= 10 && (int)imgLoc.Row >= 10 && row < maxRow && index >= 0 && index < graphicLocation.Length)
                                    {
                                        graphicLocation[index] = true;
                                    }
                                }
                            }
                        }
                    }
                    for (int i = 0; i < graphicLocation.Length; i++)
                    {
                        if (!graphicLocation[i])
                        {
                            // Reverses the column-major index; with 23 rows, slot 25 is column 1,
                            // row 2, at pixel (x=160, y=50).
                            int x = i / maxRow;
                            int y = i % maxRow;
                            SolmetorGraphicPoint graphic = new SolmetorGraphicPoint(plotPoint.Location, new SolmetorImageLocation(y * 20 + 10, x * 150 + 10), "");
                            system.InSight.SetEditGraphic(graphic);
                            // Only the first free slot is used; if every slot is taken the label
                            // is not moved.
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Gets the name of the EasyBuilder tool group(s).
        /// </summary>
        /// <value>
        /// Array of group names.
        /// </value>
        public override string[] Groups
        {
            get { return new string[] { EZBuilderView.Resources.EZBuilderView.MathAndLogicTools }; }
        }
        /// <summary>
        /// Gets the stored tool name, displayed in the LHS tree, and used to identify the tool in the EZ Comment Spreadsheet.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public override string Name
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.Math;
            }
        }
        /// <summary>
        /// Gets the name of the EasyBuilder tool displayed when browsing tools.
        /// </summary>
        /// <value>
        /// The browse name.
        /// </value>
        public override string BrowseName
        {
            get
            {
                // The text before the bar names the browse category, after it the tool.
                return "Math & Logic Tools|Math";
            }
        }
        /// <summary>
        /// Gets the GUIDs of the tool in InSight.
        /// </summary>
        /// <value>
        /// The GUIDs of the tool.
        /// </value>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.MathLogic.Math;
            }
        }
        /// <summary>
        /// Gets the enumerated index of the EasyBuilder tool; used for lookup and persistence.
        /// </summary>
        /// <value>
        /// The index of the EasyBuilder tool.
        /// </value>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.MathTool; }
        }
        /// <summary>
        /// Gets the bitmap for the tool.
        /// </summary>
        /// <param name="large">if set to <c>true</c> [large will be 32-bit; else 16-bit].</param>
        /// <returns>An EZBuilder bitmap</returns>
        public override System.Drawing.Bitmap GetBitmap(bool large)
        {
            return large ? IconResources.ezbv_mthtl_32 : IconResources.ezbv_mthtl_16;
        }
        /// <summary>
        /// Gets the bitmap for the group to which this tool belongs.
        /// </summary>
        /// <param name="large">if set to <c>true</c> [large will be 32-bit; else 16-bit].</param>
        /// <returns>An EZBuilder bitmap</returns>
        public override System.Drawing.Bitmap GetGroupBitmap(bool large)
        {
            // The large group bitmap comes from the base class; only the small one is specific to
            // this group.
            return large ? base.GetGroupBitmap(true) : IconResources.ezbv_mthlgc_16;
        }
        /// <summary>
        /// Creates a backup of this tool.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, MathToolSnippetFile);
        }
    }
}
