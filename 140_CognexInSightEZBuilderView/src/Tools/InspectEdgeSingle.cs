#pragma warning disable 1591
#pragma warning disable 0419

namespace Cognex.InSight.EZBuilderView.Tools
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;

    using Cognex.Explorer;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.ExplorerPlugin;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Sensor;
    using Cognex.InSight.Graphic;

    using EZBuilderViewResources = Resources.EZBuilderView;

    /// <summary>
    /// Defines the region for the single edge inspection and creates the tool.
    /// </summary>
    [Localizable(false)]
    public class InspectEdgeSingle : InspectEdgeToolMgr, IEasyBuilderToolMgrConvert
    {
        #region Protected

        /// <summary>
        /// Gets EasyBuilder tool guids.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.DefectDetection.Edge;
            }
        }

        /// <summary>
        /// Gets the Snippet Index value.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.InspectEdgeSingle;
            }
        }

        /// <summary>
        /// The snippet file depends on the connected sensor's version, so it is evaluated on every
        /// access and can change when a different sensor is connected.
        /// </summary>
        private string SnippetFile
        {
            get
            {
                if (this.EZSystem.InSight.Sensor.Version.CompareTo(new SolmetorHostVersion(4, 6, 0, 0, 0)) >= 0)
                {
                    return "EasyBuilder\\InspectEdge4_6.cxd";
                }

                return "EasyBuilder\\InspectEdge.cxd";
            }
        }
        #endregion Protected

        #region Public

        /// <summary>
        /// Adds DefectDetectio/Edge tool.
        /// </summary>
        public override void AddTool()
        {
            // Region drawing and tool creation go through the base class, and the base name seeds
            // the tool's cell tags.
            this.DefineRegion(SnippetFile, EZBuilderViewResources.InspectSingleEdgeBaseName);
        }

        /// <summary>
        /// Returns a IEasyBuilderToolRestore based on tool passed in.
        /// </summary>
        /// <param name="tool">Easy builder toll</param>
        /// <returns>An IEasyBuilderToolRestore based on the passed in tool.</returns>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup is tied to the snippet selected for the sensor connected at call time, so
            // it matches what AddTool would use now.
            return new EasyBuilderToolBackup(this.EZSystem, tool, SnippetFile);
        }

        /// <summary>
        /// Gets a value indicating whether Defect Detection tools are supported by the connected system.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // All three conditions must hold: a matching tool guid is enabled, edge inspection
                // tools are supported, and the version-selected snippet file exists on disk.
                return this.AreAnyGuidsEnabled(this.Guids)
                    && InspectEdgeToolsSupported
                    && this.SnippetFileExists(SnippetFile);
            }
        }

        /// <summary>
        /// Determines whether the specified family is supported.
        /// </summary>
        /// <param name="family">The family to check for support.</param>
        /// <returns>True if the family is supported; otherwise false.</returns>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family except In7005 and In5600 is accepted, so a newly added family is
            // supported by default.
            return family != EasyBuilderFamily.In7005 && family != EasyBuilderFamily.In5600;
        }

        /// <summary>
        /// Gets the setup instructions for the tool.
        /// </summary>
        public override string Instructions
        {
            get
            {
                return EZBuilderViewResources.InspectSingleEdgeInstructions;
            }
        }

        /// <summary>
        /// Gets a localized string containing the description of the tool.
        /// </summary>
        public override string Description
        {
            get { return EZBuilderViewResources.InspectSingleEdgeDescription; }
        }

        /// <summary>
        /// Returns an array of localized strings which allow a tool to be assigned to multiple
        /// categories.
        /// </summary>
        public override string[] Groups
        {
            get { return new string[] { EZBuilderViewResources.DefectDetectionCategory }; }
        }

        /// <summary>
        /// Gets a bitmap for the easy builder tool, in either large or small size
        /// </summary>
        /// <param name="large">True for a large option, false for a small option.</param>
        /// <returns>Returns a bitmap for the easy builder tool, in either large or small size.</returns>
        [ExcludeFromCodeCoverage]
        public override Bitmap GetBitmap(bool large)
        {
            return large ? IconResources.ezbv_edgeinspect_32 : IconResources.ezbv_edgeinspect_16;
        }

        /// <summary>
        /// Gets a bitmap for the easy builder tool category, in either large or small size
        /// </summary>
        /// <param name="large">True for a large option, false for a small option.</param>
        /// <returns>Returns a bitmap for the easy builder tool, in either large or small size.</returns>
        [ExcludeFromCodeCoverage]
        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? IconResources.ezbv_defecttools_32 : IconResources.ezbv_defecttools_16;
        }

        /// <summary>
        /// Gets a localized string containing the name of the tool.
        /// </summary>
        public override string Name
        {
            get { return EZBuilderViewResources.InspectSingleEdgeName; }
        }

        /// <summary>
        /// Gets a localized string containing the names of the easy builder tool groups 
        /// representing this tool in the EasyBuilder Browser.
        /// </summary>
        public override string BrowseName
        {
            // The pipe separates the browser group from the entry inside it.
            get { return "Defect Detection Tools|Edge"; }
        }

        /// <summary>
        /// Gets the sort order of this Easy Builder Tool
        /// </summary>
        public override int SortId
        {
            // The sort position places this tool before Edge Width, which uses 20300.
            get { return 20000; }
        }

        #endregion Public
    }
}
