using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Behaviors;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>
    /// Implements the EasyBuilder Find Circle Tool.
    /// </summary>
    public class FindCircle : EasyBuilderSetupBehaviorToolMgr, IEasyBuilderToolMgrConvert
    {
        #region Private Member Variables (5)

        /// <summary>
        /// The behavior is built on first use, not in the constructor, so the EZSystem check in
        /// CreateBehavior runs only once the tool manager is in use.
        /// </summary>
        private readonly Lazy<GraphicSelectionBehavior> mSetupBehavior;
        /// <summary>
        /// This path is used both for the support check and for backups, so all three places always
        /// name the same snippet.
        /// </summary>
        private static readonly string FindCircleSnippetFile = @"EasyBuilder\FindCircle.cxd";
        /// <summary>
        /// These tags are appended to the base tag lists for both EasyView and OPC, so any tag
        /// added here shows up in both.
        /// </summary>
        private static readonly string[] sTagList = { "Tag:Annulus", "Tag:Edge Contrast", "Tag:Edge Transition", "Tag:Edge Width", "Tag:Find By", "Tag:Invert", "Tag:Normalize Score" };

        #endregion

        #region Constructors (1)

        public FindCircle()
        {
            mSetupBehavior = new Lazy<GraphicSelectionBehavior>(CreateBehavior);
        }

        #endregion

        #region Private Methods (1)

        /// <summary>
        /// Picks the interactive setup style from the system's capability. Because the result is
        /// cached by the Lazy field, the choice is made once per tool manager.
        /// </summary>
        private GraphicSelectionBehavior CreateBehavior()
        {
            if (EZSystem.IsLiteUISupported)
            {
                return new SmartFeaturesCircleBehavior(this);
            }
            else
            {
                return new ManualCircleBehavior(this);
            }
        }

        #endregion

        #region Protected Properties (3)

        /// <summary>
        /// BrowseName is used to define where the tool is located in Guided Setup's list of tools.
        /// Categories or groupings have a / in the name like 'Inspection/Blob'.
        /// </summary>
        public override string BrowseName
        {
            get
            {
                // The text before the bar is the list group and the text after it is the tool
                // name. It is a fixed English string that does not come from resources.
                return "Presence/Absence Tools|Circle";
            }
        }

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.Presence.Circle;
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.FindCircle;
            }
        }

        #endregion

        #region Protected Override Methods (2)

        protected override string SnippetFilePath
        {
            get
            {
                return FindCircleSnippetFile;
            }
        }

        protected override string BaseToolName
        {
            get
            {
                // When tags must be English only, a fixed name is used in place of the localized
                // default.
                if (!EZSystem.EnglishOnlyTags)
                    return EZBuilderView.Resources.EZBuilderView.CircleLocationDefaultName;
                return "Circle";
            }
        }

        protected override GraphicSelectionBehavior SetupBehavior
        {
            get
            {
                return mSetupBehavior.Value;
            }
        }

        // Defines how a particular easybuilder tool is shown in easybuilder plugins view
        public override int SortId
        {
            // Tools are ordered by this value. The image filters use 18200, 18300 and 19000, so
            // 3700 places this tool before them.
            get { return 3700; }
        }

        #endregion

        #region Public Override Methods (4)

        public override System.Collections.Generic.IEnumerable<string> GetEasyViewTagList()
        {
            return base.GetEasyViewTagList().Concat(sTagList);
        }

        public override System.Collections.Generic.IEnumerable<string> GetOpcTagList()
        {
            return base.GetOpcTagList().Concat(sTagList);
        }

        public override bool IsSupported
        {
            get
            {
                // All four checks must pass. The && operators short-circuit, so the snippet file
                // is looked up only if the guid, tool and function checks succeed.
                return AreAnyGuidsEnabled(Guids) &&
                       AreToolsSupported(SolmetorSupportedTools.Circle, SolmetorSupportedTools.FixedFrameGrabber) &&
                       FunctionExists("ExtractCalibration") &&
                       SnippetFileExists(FindCircleSnippetFile);
            }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family is allowed except the 7400.
            return family != EasyBuilderFamily.SolmetorInSight7400;
        }

        public override string Instructions
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.FindCircleInstructions;
            }
        }

        #endregion

        #region Public Properties (7)

        public override bool SupportsImageInput
        {
            get { return true; }
        }

        /// <summary>
        /// Description is used in the tooltips for easybuilder tools.  Additionally, KnowledgeBase.cs uses
        /// the description as one of the search strings for the Tool help dialog.  Please write the description
        /// to express the fundamental capabilities of the tool.
        /// </summary>
        public override string Description
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.FindCircleDescription;
            }
        }

        /// <summary>
        /// This controls where the tool groupings are located in the easybuilder tool palette.
        /// If specified it will override the group determined by Category.
        /// </summary>
        public override string[] Groups
        {
            get
            {
                return new string[] { EZBuilderView.Resources.EZBuilderView.PresenceAbsenceTools };
            }
        }

        /// <summary>
        /// This is the tool name.
        /// </summary>
        public override string Name
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.Circle;
            }
        }

        #endregion

        #region Public Methods (5)

        // Returns the bitmap to represent the tool mgr in EasyBuilder.
        public override System.Drawing.Bitmap GetBitmap(bool large)
        {
            // Only the small icon is specific to this tool. For the large size the base icon is
            // used.
            if (!large)
                return IconResources.ezbv_PACircle_16;
            return base.GetBitmap(large);
        }

        // Returns the bitmap to represent the group specified by Groups in EasyBuilder.
        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
                return IconResources.ezbv_PAtools_16;
            return base.GetGroupBitmap(large);
        }
        /// <summary>
        /// The backup is tied to the same snippet file that the tool is inserted from.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, FindCircleSnippetFile);
        }

        #endregion
    }
}
