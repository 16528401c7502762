/*
 * Manages a pixel-count tool on a composite region, choosing its snippet file from Lite UI
 * support, sensor functions, firmware level and the backward-compatibility flag. After a snippet
 * is inserted on a Lite UI system, it selects the first polarity entry, attaches color-map and
 * offset tags to the result image, and switches the threshold mode to manual while keeping the
 * current thresholds. A single CountPixelsImageModifier serves as the display graphics modifier,
 * and the EZSystem setter keeps its system in step. The static helpers read and write sensor cells
 * by tagged location and skip the work when the sensor is null or offline or the location is
 * invalid.
 */
using System;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;
using System.Collections.Generic;
using System.Linq;
using iez = Cognex.InSight.Internal.EzToolGuids;
using ez = Cognex.InSight.Sensor.SolmetorSupportedTools;
using r = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
using System.ComponentModel;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using System.Drawing;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class CountPixels : Cognex.InSight.Controls.Display.EZBuilder.CompositeRegionToolMgrWithBackCompat, IEasyBuilderToolMgrSetRangeLimits, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// These are positions in the threshold-mode and polarity list boxes. The code below also
        /// writes a literal 0 in two places, which matches the manual mode and black polarity
        /// positions.
        /// </summary>
        private const int mManualThresholdModeIndex = 0;
        private const int mAutoThresholdModeIndex = 1;
        private const int mBlackPolarityIndex = 0;
        private const int mWhitePolarityIndex = 1;
        /// <summary>
        /// Created once in the constructor; it gets its system only through the EZSystem setter and
        /// is returned by GraphicsModifier.
        /// </summary>
        private readonly CountPixelsImageModifier mModifier;

        public CountPixels()
        {
            mModifier = new CountPixelsImageModifier();
        }

        internal static int ManualThresholdModeIndex { get { return mManualThresholdModeIndex; } }

        internal static int AutoThresholdModeIndex { get { return mAutoThresholdModeIndex; } }

        internal static int BlackPolarityIndex { get { return mBlackPolarityIndex; } }

        internal static int WhitePolarityIndex { get { return mWhitePolarityIndex; } }


        override public bool IsSupported
        {
            get
            {
                // Both the Blob and the Caliper tools must be supported, along with an enabled
                // guid and an existing snippet file.
                return AreAnyGuidsEnabled(Guids) && AreToolsSupported(new SolmetorSupportedTools[] { ez.Blob, ez.Caliper }) && SnippetFileExists(SnippetFile);
            }
        }

        override public bool IsSupportedFamily(Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderFamily family)
        {
            return (family != EasyBuilderFamily.Altair);
        }

        private string SnippetFile
        {
            get
            {
                string snippetFile;
                // The Lite branch takes priority: when the Lite UI is supported and the
                // AreaIsChanged function exists, UseBackwardsCompatibleSnippet is never consulted,
                // and only the 5.8.1 firmware check picks between the two Lite snippets.
                if (EZSystem.IsLiteUISupported && FunctionExists("AreaIsChanged"))
                {
                    if (FirmwareCheck(5, 8, 1, AboveOrEqual))
                    {
                        snippetFile = "CountPixelsLite5_8_1";
                    }
                    else
                    {
                        snippetFile = "CountPixelsLite";
                    }
                }
                else
                {
                    // In the regular branch the backward-compatibility flag wins over every
                    // firmware check. After that come firmware 5.8.1 or later, then whether the
                    // Filter function exists, and finally the 4_5 snippet.
                    if (UseBackwardsCompatibleSnippet)
                    {
                        snippetFile = "CountPixels";
                    }
                    else if (FirmwareCheck(5, 8, 1, AboveOrEqual))
                    {
                        snippetFile = "CountPixels5_8_1";
                    }
                    else if (FunctionExists("Filter"))
                    {
                        snippetFile = "CountPixels5_1";
                    }
                    else
                    {
                        snippetFile = "CountPixels4_5";
                    }
                }
                // The chosen base name is wrapped into a relative path; for example
                // "CountPixels5_1" becomes EasyBuilder\CountPixels5_1.cxd.
                return string.Format("EasyBuilder\\{0}.cxd", snippetFile);
            }
        }

        override public string Description { get { return r.CountPixelsDescription; } }

        override public int SortId { get { return 3400; } }

        override public bool HasLiteUI { get { return true; } }

        override public IEnumerable<string> GetOpcTagList()
        {
            // The tool's own tags are appended after the base class tags.
            return base.GetOpcTagList().Concat(sOpcTagList);
        }

        override public IEnumerable<string> GetEasyViewTagList()
        {
            return base.GetEasyViewTagList().Concat(sEasyViewTagList);
        }

        private static readonly string[] sOpcTagList = { "Tag:Composite_Region", "Tag:High Threshold", "Tag:Invert", "Tag:Low Threshold", "Tag:Maximum", "Tag:Minimum", "Tag:Polarity", "ShowDetails", "Tag:Threshold Mode" };
        /// <summary>
        /// The EasyView list matches the OPC list plus "Tag:Pixels".
        /// </summary>
        private static readonly string[] sEasyViewTagList = { "Tag:Composite_Region", "Tag:High Threshold", "Tag:Invert", "Tag:Low Threshold", "Tag:Maximum", "Tag:Minimum", "Tag:Pixels", "Tag:Polarity", "ShowDetails", "Tag:Threshold Mode" };

        override protected IEnumerable<Guid> Guids
        {
            get
            {
                yield return iez.Presence.PixelCount;
            }
        }

        override protected EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.CountPixels;
            }
        }

        override public string Instructions
        {
            get
            {
                // The backward-compatible snippet gets the plain instructions; every other snippet
                // gets the model-region instructions.
                return (UseBackwardsCompatibleSnippet) ? r.CountPixelsInstructions : r.CountPixelsModelRegionInstructions;
            }
        }

        override public String Name
        {
            get { return r.PixelCount; }
        }

        override public String BrowseName
        {
            get
            {
                return "Presence/Absence Tools|Pixel Count";
            }
        }

        override public void AddTool()
        {
            DefineRegion(SnippetFile, (EZSystem.EnglishOnlyTags) ? "Pixels" : r.CountPixelsDefaultName);
        }

        override public string[] Groups
        {
            get { return new string[] { r.PresenceAbsenceTools }; }
        }

        override public System.Drawing.Bitmap GetBitmap(bool large)
        {
            return large ? base.GetBitmap(large) : global::Cognex.Explorer.IconResources.ezbv_PAPxl_16;
        }

        override public System.Drawing.Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(large) : global::Cognex.Explorer.IconResources.ezbv_PAtools_16;
        }

        override protected void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // Base insertion handling runs before the Lite UI adjustments below.
            base.OnAfterInsertSnippet(system, tool);

            if (system.IsLiteUISupported)
            {
                var polarityCell = GetPolarityCell(system, tool);
                if (polarityCell != null)
                {
                    // Index 0 is the black-polarity entry. The color map is attached only when a
                    // polarity cell is found, but the threshold update below runs either way.
                    system.InSight.SetListBoxIndex(polarityCell.Location, 0);
                    InsertColorMap(polarityCell, system, tool);
                }
                SetThresholdModeToManualAndUpdateManualThresholdValuesForLiteUI(system, tool);
            }
        }

        /// <summary>
        /// Builds two color maps that each turn one color transparent and paint the other in the
        /// highlight color, and puts them into a color-map array tag. The first map makes white
        /// transparent, which matches GetTransparentColor returning White for polarity 0. The tag's
        /// index is the offset from the result image cell to the polarity cell, which ties the map
        /// choice to that cell.
        /// </summary>
        private void InsertColorMap(SolmetorCellListBox cell, EasyBuilderSystem system, EasyBuilderTool tool)
        {
            var resultImageLocation = tool.FindTaggedLocation("ResultImage");
            var regionLocation = tool.FindTaggedLocation("Tag:Composite_Region");

            var whitecolorMap = new SolmetorColorMap();
            whitecolorMap.Add(Color.White, Color.Transparent);
            whitecolorMap.Add(Color.Black, LiteUIConstants.PixelCountToolHighlightColor);

            var blackcolorMap = new SolmetorColorMap();
            blackcolorMap.Add(Color.Black, Color.Transparent);
            blackcolorMap.Add(Color.White, LiteUIConstants.PixelCountToolHighlightColor);

            var tag = new SolmetorColorMapArrayTag();
            tag.AddColorMap(whitecolorMap);
            tag.AddColorMap(blackcolorMap);

            var offset = new SolmetorCellLocationOffset(resultImageLocation, cell.Location);
            tag.Index = offset;

            const string id = "mask";

            // The second tag, with ID "mask", stores the offset from the result image cell to the
            // composite region cell.
            var offsetTag = new SolmetorCellLocationOffsetTag();
            offsetTag.ID = id;
            offsetTag.Offset = new SolmetorCellLocationOffset(resultImageLocation, regionLocation);

            var sensor = system.InSight;
            // Both tags are merged into the tag already on the result image cell and sent
            // together, and the call then fetches new results.
            var currentTag = sensor.Results.CellTags.ExtractCellTag(resultImageLocation);
            SolmetorColorMapArrayTag.ToTag(currentTag, tag);
            SolmetorCellLocationOffsetTag.ToTag(currentTag, offsetTag);

            sensor.GetInternalIsp().TagHandler.SendTagAndGetNewResults(currentTag);
        }

        override public EasyBuilderSystem EZSystem
        {
            get
            {
                return base.EZSystem;
            }
            set
            {
                // The base system is set first, and then the modifier gets the same system so its
                // graphics use the current sensor.
                base.EZSystem = value;
                mModifier.EasyBuilderSystem = value;
            }
        }

        override public IModifyDisplayGraphics GraphicsModifier
        {
            get { return mModifier; }
        }

        /// <summary>
        /// Returns White when the polarity is 0 and Black for any other value, including 1. It
        /// returns Color.Empty when the Lite UI is unsupported or no polarity cell is found.
        /// </summary>
        internal static Color GetTransparentColor(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            var polarityCell = GetPolarityCell(system, tool);
            if (system.IsLiteUISupported && polarityCell != null)
            {
                if (polarityCell.Value == mBlackPolarityIndex)
                {
                    return Color.White;
                }

                return Color.Black;
            }

            return Color.Empty;
        }

        internal static void SetThresholdModeToManualAndUpdateManualThresholdValuesForLiteUI(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // Chart cells 0 and 1 are read as the low and high thresholds before the mode switches
            // to manual, so the manual values take the thresholds shown before the switch. A cell
            // that can't be read gives 0.
            var lowThresholdLocation = tool.ChartCells[0];
            var lowThreshold = GetFloatCellValue(system, lowThresholdLocation);
            var highThresholdLocation = tool.ChartCells[1];
            var highThreshold = GetFloatCellValue(system, highThresholdLocation);

            UpdateThresholdModeIndex(system, tool, 0);

            var lowThresholdCellLocation = tool.FindTaggedLocation("Tag:Low Threshold");
            // The cast truncates; for example a threshold of 127.8 is written as 127. Values
            // outside the cell's range are dropped by UpdateEditInt.
            UpdateEditInt(system, lowThresholdCellLocation, (int)lowThreshold);

            var highThresholdCellLocation = tool.FindTaggedLocation("Tag:High Threshold");
            UpdateEditInt(system, highThresholdCellLocation, (int)highThreshold);
        }

        internal static void UpdateThresholdModeIndex(EasyBuilderSystem system, EasyBuilderTool tool, int newIndex)
        {
            var thresholdModeLocation = tool.FindTaggedLocation("Tag:Threshold Mode");
            // Nothing is written when there is no sensor, the sensor is offline, the tag has no
            // valid location, or the cell there is not a list box.
            if (system.InSight != null && (SolmetorInSightState.Offline != system.InSight.State)
                && thresholdModeLocation.IsValid)
            {
                var threshold = system.InSight.Results.Cells[thresholdModeLocation];
                if (threshold != null && threshold is SolmetorCellListBox)
                {
                    system.InSight.SetListBoxIndex(thresholdModeLocation, newIndex);
                }
            }
                
        }

        private static SolmetorCellListBox GetPolarityCell(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            var polarityLocation = tool.FindTaggedLocation("Tag:Polarity");
            // Returns null when the polarity tag has no valid location or the cell there is not a
            // list box.
            if (polarityLocation.IsValid)
            {
                var cell = system.InSight.Results.Cells[polarityLocation] as SolmetorCellListBox;
                if (cell != null)
                {
                    return cell;
                }
            }
            return null;
        }

        private static float GetFloatCellValue(EasyBuilderSystem system, SolmetorCellLocation cellLocation)
        {
            // Returns 0 whenever the sensor is missing or offline, the location is invalid, or the
            // cell is not a float cell, so callers can't tell these cases from a real 0.
            float value = 0.0f;
            if (system.InSight != null && (SolmetorInSightState.Offline != system.InSight.State) && cellLocation.IsValid)
            {
                var cell = system.InSight.Results.Cells[cellLocation];
                if (cell != null)
                {
                    var floatCell = cell as SolmetorCellFloat;
                    if (floatCell != null)
                    {
                        value = floatCell.Value;
                    }
                }
            }
            return value;
        }

        private static void UpdateEditInt(EasyBuilderSystem system, SolmetorCellLocation cellLocation, int newValue)
        {
            if (system.InSight != null && (SolmetorInSightState.Offline != system.InSight.State) && cellLocation.IsValid)
            {

                var cell = system.InSight.Results.Cells[cellLocation];
                if (cell != null)
                {
                    var editIntCell = cell as SolmetorCellEditInt;
                    if (editIntCell != null)
                    {
                        // The range check is inclusive, and an out-of-range value is dropped
                        // without notice; for example, with limits 0 to 255 a value of 300 leaves
                        // the cell unchanged.
                        if (newValue >= editIntCell.MinValue && newValue <= editIntCell.MaxValue)
                        {
                            system.InSight.SetInteger(cellLocation, newValue);
                        }
                    }
                }
            }
        }

        public void SetRangeLimits(EasyBuilderTool tool)
        {
            tool.SetRangeLimits(0.05, true);
        }

        public bool IsSetRangeLimitsEnabled(EasyBuilderTool tool)
        {
            return tool.SetRangeLimitsEnabled;
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup records the snippet path that SnippetFile selects when the backup is
            // made.
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
    }
}
