using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>
    /// <see cref="EasyBuilderToolMgr"/> derived class that contains all of the methods
    /// and properties required to train and modify a Telvaren Color Classifier tool
    /// </summary>
    public class ColorIdentification : CompositeRegionToolMgrWithBackCompat, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// Creates a new EasyBuilder to manage Match Color Identify.
        /// </summary>
        public ColorIdentification()
        {
            // Region shapes handed to the base class: rectangle, circle, annulus and annulus arc.
            CompatibilityGraphics = new EasyAddGraphic[]
            {
                new EasyAddRegion(this, EZBuilderView.Resources.EZBuilderView.Rectangle),
                new EasyAddCircle(this),
                new EasyAddAnnulus(this),
                new EasyAddAnnulusArc(this)
            };
        }

        /// <summary>
        /// Overrides the IsSupported method to check the sensor version
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // All four checks must pass. SnippetFile depends on UseBackwardsCompatibleSnippet,
                // so the file checked here is the one AddTool would insert.
                return
                    base.AreAnyGuidsEnabled(Guids) &&
                    base.AreToolsSupported(SolmetorSupportedTools.Color) &&                    
                    base.FunctionExists("TrainMatchColor") &&  // sanity check
                    base.SnippetFileExists(SnippetFile);       //make sure the file exists
            }
        }

        /// <summary>
        /// Checks if tool should be visible in the available tools drop down list for a sensor family
        /// </summary>
        /// <param name="family">The sensor family</param>
        /// <returns></returns>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // On L-family sensors the tool is offered only for colour sensors; D never gets it,
            // and every other family always does.
            if (family == EasyBuilderFamily.InSightL)
            {
                return EZSystem.InSight.Sensor.IsColor;
            }
            else
            {
                return family != EasyBuilderFamily.InSightD;
            }
        }

        /// <summary>
        /// <see cref="EasyBuilderToolMgr.Visible"/>.
        /// </summary>
        public override bool Visible
        {
            // Complements ColorClassifier.Visible, which requires a version below 4.4.0. The base
            // class's own visibility rule must also hold.
            get { return EZSystem.InSight.Sensor.Version.CompareTo(4, 4, 0) >= 0 && base.Visible; }
        }

        /// <summary>
        /// <see cref="EasyBuilderToolMgr.SortId"/>.
        /// </summary>
        public override int SortId
        {
            get { return 9700; }
        }

        /// <summary>
        /// <see cref="EasyBuilderSnippetMgr.Guids"/>.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.Identification.Color.Identification;
            }
        }

        /// <summary>
        /// <see cref="EazyBuilderToolMgr.Index"/>.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ColorIdentification; }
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
        /// The tool does not support image input nodes in "Show Node Map." 
        /// </summary>
        public override bool SupportsImageInput
        {
            get { return false; }
        }

        /// <summary>
        /// Updates tool spreadsheet values from the edit controls
        /// </summary>
        /// <param name="tool">Tool being managed</param>
        /// <returns>List of Windows Controls for training settings</returns>
        public override List<Control> GetEditControls(EasyBuilderTool tool)
        {
            // The match-colour control is always first. The composite region control is added only
            // when the tool's snippet uses a composite region.
            List<Control> controls = new List<Control>();

            MatchColorControl matchColorControl = new MatchColorControl();
            matchColorControl.Initialize(EZSystem, tool);
            controls.Add(matchColorControl);

            if (SnippetUsesCompositeRegion(tool))
            {
                CompositeRegionControl regionControl = new CompositeRegionControl();
                regionControl.Initialize(EZSystem, tool, 0);
                controls.Add(regionControl);
            }

            return controls;
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.Description"/>.
        /// </summary>
        public override String Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.ColorIdentificationDescription; }
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.Instructions"/>.
        /// </summary>
        public override string Instructions
        {
            get 
            {
                // Keyed on the same flag as SnippetFile, so the instructions describe the snippet
                // that will be inserted.
                if (UseBackwardsCompatibleSnippet)
                    return EZBuilderView.Resources.EZBuilderView.ColorIdentificationInstructions;
                else
                    return EZBuilderView.Resources.EZBuilderView.ColorIdentificationModelRegionInstructions; 
            }
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.Name"/>.
        /// </summary>
        public override String Name
        {
            get { return EZBuilderView.Resources.EZBuilderView.ColorIdentification; }
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.BrowseName"/>.
        /// </summary>
        public override string BrowseName
        {
            get { return "Identification Tools|Color"; }
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.AddTool"/>.
        /// </summary>
        public override void AddTool()
        {
            // With English-only tags the fixed name "ColorIdentification" is used instead of the
            // localised default.
            DefineRegion(SnippetFile, (EZSystem.EnglishOnlyTags) ? "ColorIdentification" : EZBuilderView.Resources.EZBuilderView.ColorIdentificationDefaultName);
        }

        /// <summary>
        /// See <see cref="EasyBuilderSnippetMgr.Groups"/>.
        /// </summary>
        public override string[] Groups
        {
            get { return new string[] { EZBuilderView.Resources.EZBuilderView.IdentificationTools }; }
        }

        #region Icon loading

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.GetBitmap"/>.
        /// </summary>
        public override System.Drawing.Bitmap GetBitmap(bool large)
        {
            return large ? IconResources.ezbv_IdClr_32 : IconResources.ezbv_IdClr_16;
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.GetGroupBitmap"/>.
        /// </summary>        
        public override System.Drawing.Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(true) : IconResources.ezbv_Ident_16;
        }
        #endregion

        private string SnippetFile
        {
            get
            {
                // IsSupported, AddTool and CreateBackup all read this, so the flag's value at the
                // time of each call decides which snippet they use.
                return UseBackwardsCompatibleSnippet ?
                    "EasyBuilder\\ColorIdentification.cxd":
                    "EasyBuilder\\ColorIdentification4_5.cxd";
            }
        }

        #region override button trigger methods
        /// <summary>
        /// <see cref="EasyBuilderToolMgr.OnBeforeInsertSnippet"/>.
        /// </summary>
        /// <param name="system"><see cref="EasyBuilderSystem"/>.</param>
        protected override void OnBeforeInsertSnippet(EasyBuilderSystem system)
        {
            // Base handling runs first. Shared colour resources are loaded before the snippet goes
            // in, and only when the system reports that this tool uses the shared colour library.
            base.OnBeforeInsertSnippet(system);
            if (system.UseSharedColorLibrary(this))
            {
                system.LoadSharedColorResources();
            }
        }

        /// <summary>
        /// Calls <see cref="MatchColorToolExtensions.EnableAllMatchColorModels"/> method with the tool and the snippet just inserted.
        /// </summary>
        /// <param name="system"></param>
        /// <param name="tool"></param>
        protected override void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // Base handling runs first; all match-colour models on the newly inserted tool are
            // then enabled.
            base.OnAfterInsertSnippet(system, tool);

            tool.EnableAllMatchColorModels(system);
        }
        #endregion
        #region IEasyBuilderToolMgrConvert

        /// <summary>
        /// Creates a backup of the specified <see cref="EasyBuilderTool"/>. This backup may be
        /// used to revert the tool via <see cref="EasyBuilderToolMgr.RestoreBackup"/>.
        /// </summary>
        /// <param name="tool"><see cref="EasyBuilderTool"/>.</param>
        /// <returns><see cref="IEasyBuilderToolRestore"/>.</returns>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup records whichever snippet variant the flag selects when the backup is
            // made.
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }

        #endregion
    }
}
