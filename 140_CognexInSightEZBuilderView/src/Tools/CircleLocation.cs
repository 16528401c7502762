using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Behaviors;
using Cognex.InSight.EZBuilderView.Resources;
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
    using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
    /// <summary>
    /// This class defines a specific tool that finds the location of a feature.
    /// It derives from the EasyBuilderSetupBehaviorToolMgr class, which defines all of the characteristics
    /// of the tool that wil be exposed to the user to configure and interact with
    /// this tool via the EasyView and Easy Builder Packs.
    ///
    /// Look at the EasyBuilderSetupBehaviorToolMgr class and CheckToolMgr
    /// classes to understand how to create a new tool.
    /// </summary>
    public class CircleLocation : EasyBuilderSetupBehaviorToolMgr, IEasyBuilderToolMgrConvert
    {
        private readonly Lazy<GraphicSelectionBehavior> mSetupBehavior;

        /// <summary>
        /// Constructor; initializes the Lazy wrappers. 
        /// </summary>
        public CircleLocation()
        {
            // Only the factory is stored here, so building this tool never constructs a behavior;
            // the first read of SetupBehavior does.
            mSetupBehavior = new Lazy<GraphicSelectionBehavior>(CreateBehavior);
        }

        /// <summary>
        /// Creates the behaviors used during setup and runtime. 
        /// Behaviors are instantiated lazily (i.e. when needed, when user actually interacts with the EasyBuilder), and getting this
        /// tool should _not_ instantiate the behaviors. 
        /// </summary>
        GraphicSelectionBehavior CreateBehavior()
        {
            // The choice is made once, on first use, and the same behavior instance is returned
            // for the rest of this tool's life.
            if (EZSystem.IsLiteUISupported)
                return new SmartFeaturesCircleBehavior(this);
            return new ManualCircleBehavior(this);
        }

        /// <summary>
        /// Behavior(s) used during setup.
        /// </summary>
        protected override GraphicSelectionBehavior SetupBehavior
        {
            get { return mSetupBehavior.Value; }
        }

        /// <summary>
        /// Returns true if this tool manager is supported.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // All four checks must pass. The tool is hidden when its GUID is disabled, either
                // required vision tool is missing, the ExtractCalibration function is absent, or
                // the snippet file cannot be found.
                return AreAnyGuidsEnabled(Guids)
                    && AreToolsSupported(
                        SolmetorSupportedTools.Search,
                        SolmetorSupportedTools.LineMax)
                    && FunctionExists("ExtractCalibration")
                    && SnippetFileExists(CircleLocationSnippetFile)
                    ;
            }
        }

        /// <summary>
        /// Returns the classification of whether this is a "location tool."
        /// </summary>
        public override bool IsLocateTool
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Is this an "inspection tool"
        /// </summary>
        public override bool IsInspectTool
        {
            get { return false; }
        }

        /// <summary>
        /// Returns a description for use in the EasyBuilderView tool list
        /// </summary>
        public override string Description
        {
            get 
            {
                // The null check lets the description be read before a system is attached, and in
                // that case the full description is returned.
                if ((null != EZSystem) && EZSystem.PassFailResultsOnly)
                    return EZBuilderView.CircleLocationDescriptionPassFailOnly;
                else
                    return EZBuilderView.CircleLocationDescription;
            }
        }

        /// <summary>
        /// Returns the sort ID
        /// </summary>
        public override int SortId
        {
            // This is the position in the tool list; a lower value sorts earlier than the counting
            // tool's 7300.
            get { return 1600; }
        }

        /// <summary>
        /// Returns list of tags assocated with this tool.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<string> GetOpcTagList()
        {
            // The tool-specific tags are appended after the base tags, so the base order is kept
            // and duplicates are not removed.
            return base.GetOpcTagList().Concat(sTagList);
        }

        /// <summary>
        /// Returns enumeration of tags.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<string> GetEasyViewTagList()
        {
            return base.GetEasyViewTagList().Concat(sTagList);
        }

        /// <summary>
        /// Returns a list of the supported GUIDs for this tool.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.Location.Circle;
            }
        }

        /// <summary>
        /// Returns the index used by the snippet tool.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.CircleLocation; }
        }

        /// <summary>
        /// Returns instructions for using this tool.
        /// </summary>
        public override string Instructions
        {
            get { return EZBuilderView.CircleLocationInstructions; }
        }

        /// <summary>
        /// Returns name of tool.
        /// </summary>
        public override string Name
        {
            get { return EZBuilderView.Circle; }
        }

        /// <summary>
        /// Returns browse name of tool.
        /// </summary>
        public override string BrowseName
        {
            // The text before the '|' is the browse group and the text after it is the entry name.
            get { return "Location Tools|Circle"; }
        }

        /// <summary>
        /// Returns true if this tool supports image input.
        /// </summary>
        public override bool SupportsImageInput
        {
            get { return true; }
        }

        /// <summary>
        /// Returns the group of tools to which this tool belongs: "Locate Tools".
        /// </summary>
        public override string[] Groups
        {
            get { return new[] { EZBuilderView.LocationTools }; }
        }

        /// <summary>
        /// Returns the icon for this tool.
        /// </summary>
        /// <param name="large"> large icon </param>
        /// <returns>this tool's image</returns>
        public override Bitmap GetBitmap(bool large)
        {
            // Only the small icon is overridden; a large request falls through to the base icon.
            if (!large) return IconResources.ezbv_loccircle_16;

            return base.GetBitmap(large);
        }

        /// <summary>
        /// Returns the icon for the tool bench group to which this tool belongs.
        /// </summary>
        /// <param name="large"> large icon </param>
        /// <returns>image of the tool bench group</returns>
        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large) return IconResources.ezbv_locate_16;

            return base.GetGroupBitmap(large);
        }

        /// <summary>
        /// Creates a backup of this tool, used to restore the tool parameters should the user
        /// hit "cancel."
        /// </summary>
        /// <param name="tool">tool that was backed up.</param>
        /// <returns>backup</returns>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup is tied to the same snippet file that SnippetFilePath returns, so a
            // restore reloads the definition the tool was created from.
            return new EasyBuilderToolBackup(EZSystem, tool, CircleLocationSnippetFile);
        }

        /// <summary>
        /// Path of the .cxd file for this tool.
        /// </summary>
        protected override string SnippetFilePath
        {
            get { return CircleLocationSnippetFile; }
        }

        /// <summary>
        /// Returns the base name of this tool. Note that EasyBuilder will rename the
        /// instance of the tool upon instantiating to something unique, e.g. "Circle1"
        /// </summary>
        protected override string BaseToolName
        {
            get
            {
                // EnglishOnlyTags forces the fixed name "Circle" so tag names stay the same
                // whatever the UI language. Unlike Description, EZSystem is not null-checked here.
                if (EZSystem.EnglishOnlyTags)
                    return "Circle";
                else
                    return EZBuilderView.CircleLocationDefaultName;
            }
        }

        // snippet file for this tool
        private static readonly string CircleLocationSnippetFile = "EasyBuilder\\CircleLocation.cxd";

        //XML tags supported for EasyView and OPC.
        private static readonly string[] sTagList = new string[]
        {
            "Tag:Annulus",
            "Tag:Edge Contrast",
            "Tag:Edge Transition",
            "Tag:Edge Width",
            "Tag:Find By",
            "Tag:Invert",
            "Tag:Normalize Score",
        };
    }
}
