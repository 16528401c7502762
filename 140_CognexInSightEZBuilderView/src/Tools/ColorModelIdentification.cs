using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;

namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>
    /// <see cref="EasyBuilderToolMgr"/> derived class that contains all of the methods
    /// and properties required to train and modify a Telvaren Color Classifier tool
    /// </summary>
    public class ColorModelIdentification : ExtractColorToolMgr, IEasyBuilderToolMgrConvert
    {
        #region Overrides
        /// <summary>
        /// Overrides the IsSupported method to check the sensor version
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // Adds a check that the currently selected snippet variant exists on top of the
                // base class's checks.
                return base.IsSupported &&
                    SnippetFileExists(SnippetFile);
            }
        }
        /// <summary>
        /// <see cref="EasyBuilderToolMgr.SortId"/>.
        /// </summary>
        public override int SortId
        {
            // Sorts after ColorIdentification (9700).
            get { return 9750; }
        }

        /// <summary>
        /// <see cref="EasyBuilderSnippetMgr.Guids"/>.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.Identification.Color.Model;
            }
        }

        /// <summary>
        /// <see cref="EazyBuilderToolMgr.Index"/>.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ColorModelIdentification; }
        }

        /// <summary>
        /// Tool is locate with no output and is not locate with output.
        /// </summary>
        public override bool IsLocateTool
        {
            get { return false; }
        }

        /// <summary>
        /// Tool is inspect with output, no location and no scores.
        /// </summary>
        public override bool IsInspectTool
        {
            get { return true; }
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.Description"/>.
        /// </summary>
        public override String Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.ColorModelIdDescription; }
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.Instructions"/>.
        /// </summary>
        public override string Instructions
        {
            get
            {
                // Keyed on the same flag as SnippetFile, so the instructions match the snippet
                // AddTool inserts.
                if (UseBackwardsCompatibleSnippet)
                    return EZBuilderView.Resources.EZBuilderView.ColorModelIdInstructions;
                else
                    return EZBuilderView.Resources.EZBuilderView.ColorModelIdModelRegionInstructions;
            }
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.Name"/>.
        /// </summary>
        public override String Name
        {
            get { return EZBuilderView.Resources.EZBuilderView.ColorModelId; }
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.BrowseName"/>.
        /// </summary>
        public override string BrowseName
        {
            // A separate "Color Model" browse entry, unlike the "Color" entry shared by the other
            // two colour tools.
            get { return "Identification Tools|Color Model"; }
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.AddTool"/>.
        /// </summary>
        public override void AddTool()
        {
            // With English-only tags the fixed name "ColorModelIdentification" is used instead of
            // the localised default.
            DefineRegion(SnippetFile, (EZSystem.EnglishOnlyTags) ? "ColorModelIdentification" : EZBuilderView.Resources.EZBuilderView.ColorModelIdDefaultName);
        }

        /// <summary>
        /// See <see cref="EasyBuilderSnippetMgr.Groups"/>.
        /// </summary>
        public override string[] Groups
        {
            get { return new string[] { EZBuilderView.Resources.EZBuilderView.IdentificationTools }; }
        }
        #endregion

        #region Icon loading
        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.GetBitmap"/>.
        /// </summary>
        public override System.Drawing.Bitmap GetBitmap(bool large)
        {
            return large ? IconResources.ezbv_IdClrModel_32 : IconResources.ezbv_IdClrModel_16;
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.GetGroupBitmap"/>.
        /// </summary>        
        public override System.Drawing.Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(true) : IconResources.ezbv_Ident_16;
        }
        #endregion

        #region IEasyBuilderToolMgrConvert

        string SnippetFile
        {
            get
            {
                // IsSupported, AddTool and CreateBackup all read this, so all three follow
                // UseBackwardsCompatibleSnippet as it stands at call time.
                return UseBackwardsCompatibleSnippet ?
                    "EasyBuilder\\ColorModelIdentification.cxd" :
                    "EasyBuilder\\ColorModelIdentification4_5.cxd";
            }
        }
        /// <summary>
        /// Creates a backup of the specified <see cref="EasyBuilderTool"/>. This backup may be
        /// used to revert the tool via <see cref="EasyBuilderToolMgr.RestoreBackup"/>.
        /// </summary>
        /// <param name="tool"><see cref="EasyBuilderTool"/>.</param>
        /// <returns><see cref="IEasyBuilderToolRestore"/>.</returns>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup records the snippet variant selected when the backup is made.
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }

        #endregion

    }
}
