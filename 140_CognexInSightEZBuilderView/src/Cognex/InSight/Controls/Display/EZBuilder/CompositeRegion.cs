/*
 * Coordinates interactive editing of region graphics for composite-region tools, and chooses
 * between composite and backward-compatible region snippets. RegionSetupManager holds graphic
 * collections, each paired with a setup option, plus constraints that are applied to whichever
 * graphic is selected. BeginEditGraphics hands the selected graphics to the display. The display's
 * change and completion callbacks then run the constraints, and completion resets every
 * collection. CompositeRegionToolMgrWithBackCompat tracks the attached system's sensor: below
 * version 4.5.0 it offers a single legacy region graphic instead of the composite shapes and
 * builds the snippet from the collection's own graphics.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    #region RegionSetupManager

    /// <summary>
    /// The edit session lives in mDisplay and mEditCompleteHandler, which are set by
    /// BeginEditGraphics; EditGraphicsCompleted clears mDisplay. While mDisplay is null, selection
    /// changes are not pushed to the display.
    /// </summary>
    internal class RegionSetupManager
    {
        #region Fields

        /// <summary>
        /// Pairs a graphic collection with the setup option built for it, so a selection change
        /// made through the option is tied to its collection.
        /// </summary>
        private struct SetupRegion
        {
            public EasyAddGraphicCollection GraphicCollection;
            public RegionSetupOption SetupOption;
        }
        private readonly List<SetupRegion> mRegions = new List<SetupRegion>();
        private readonly List<IRegionSetupConstraint> mRegionConstraints = new List<IRegionSetupConstraint>();

        private SolmetorEditEventHandler mEditCompleteHandler;
        private SolmetorInSightDisplay mDisplay;
        /// <summary>
        /// Set only around the FocusGraphicChanged call in GraphicChanged, so the change
        /// notification it triggers is ignored instead of running the constraints again.
        /// </summary>
        private bool mFocusGraphicChangedContext;

        #endregion

        #region Inputs
        public void AddRegion(EasyAddGraphicCollection graphicCollection, string name)
        {
            // Every region added here reacts to selection changes through
            // SelectedGraphicChangedHandler, even before editing begins; in that case the handler
            // returns early.
            RegionSetupOption regionSetupOption = new RegionSetupOption(graphicCollection, name);
            regionSetupOption.SelectedValueChanged += SelectedGraphicChangedHandler;

            mRegions.Add(new SetupRegion { GraphicCollection = graphicCollection, SetupOption = regionSetupOption });
        }

        public void AddRegion(EasyAddGraphicCollection graphicCollection)
        {
            // Uses the localized Shape resource string as the option name.
            AddRegion(graphicCollection, Cognex.InSight.EZBuilderView.Resources.EZBuilderView.Shape);
        }

        public void AddConstraint(IRegionSetupConstraint constraint)
        {
            // Constraints run in the order they were added, and each one is applied to every
            // region's selected graphic.
            mRegionConstraints.Add(constraint);
        }
        #endregion

        #region Outputs
        public IEasyBuilderToolSetupOption[] SetupOptions
        {
            get
            {
                // Builds a new array on each read, in the order the regions were added; a manager
                // with no regions yields an empty array.
                IEasyBuilderToolSetupOption[] options = new IEasyBuilderToolSetupOption[mRegions.Count];
                for (int i = 0; i < mRegions.Count; i++)
                {
                    options[i] = mRegions[i].SetupOption;
                }
                return options;
            }
        }
        #endregion

        #region Region Setup

        public RectangleF EditBounds
        {
            set
            {
                // All collections receive the new bounds first, and only then does every
                // constraint run on every collection's selected graphic, so the constraints see
                // the updated bounds. For example, two regions and one constraint give two
                // Constrain calls.
                foreach (SetupRegion setupRegion in mRegions)
                {
                    setupRegion.GraphicCollection.SetGraphicEditBounds(value);
                }
                foreach (SetupRegion setupRegion in mRegions)
                {
                    foreach (var regionConstraint in mRegionConstraints)
                    {
                        regionConstraint.Constrain(setupRegion.GraphicCollection.SelectedGraphic);
                    }
                }
            }
        }

        public void BeginEditGraphics(SolmetorInSightDisplay display, SolmetorEditEventHandler editComplete)
        {
            // The handler and display are stored before editing starts so that the display
            // callbacks and the selection handler can reach them.
            mEditCompleteHandler = editComplete;
            mDisplay = display;

            // Allow grabbing of graphics directly on the Display.

            List<SolmetorEditableDisplayGraphic> graphics = new List<SolmetorEditableDisplayGraphic>();
            // Collects the editable graphic of each region's selection, skipping regions that have
            // no selection or whose selection has no graphic.
            foreach (SetupRegion setupRegion in mRegions)
            {
                if (setupRegion.GraphicCollection.SelectedGraphic != null)
                {
                    SolmetorEditableDisplayGraphic graphic = setupRegion.GraphicCollection.SelectedGraphic.Graphic;
                    if (graphic != null)
                    {
                        graphics.Add(graphic);
                    }
                }
            }

            if (graphics.Count > 0)
            {
                // The first collected graphic is passed as the initial focus. When nothing was
                // collected, no display edit is started.
                display.EditInternalGraphics(graphics, graphics[0], GraphicChanged, EditGraphicsCompleted);
            }
        }


        private void SelectedGraphicChangedHandler(object newValue, object previousValue)
        {
            EasyAddGraphic newGraphic = newValue as EasyAddGraphic;
            EasyAddGraphic previousGraphic = previousValue as EasyAddGraphic;

            // The same reference, including both being null, means there is nothing to swap.
            if (newGraphic == previousGraphic)
            {
                return;
            }

            if (mDisplay == null)
            {
                // Continue if we are not currently in buffer edit mode
                return;
            }

            // Graphics are swapped only while the display is in its internal edit state.
            if (mDisplay.State != SolmetorDisplayState.EditInternal)
            {
                return;
            }

            if (previousGraphic != null)
            {
                // The previous graphic is removed from the display's edit set only if its instance
                // was created; the new graphic is then added and constrained.
                if (previousGraphic.InstanceCreated)
                {
                    SolmetorEditableDisplayGraphic graphic = previousGraphic.Graphic;
                    if (graphic != null)
                    {
                        mDisplay.InteractiveGraphics.EditGraphicRemove(graphic, false);
                    }
                }
            }

            SolmetorEditableDisplayGraphic newEditableGraphic = (newGraphic == null) ? null : newGraphic.Graphic;
            if (newEditableGraphic != null)
            {
                mDisplay.InteractiveGraphics.EditGraphicAdd(newEditableGraphic, true);
                foreach (var regionConstraint in mRegionConstraints)
                {
                    regionConstraint.Constrain(newValue as EasyAddGraphic);
                }
            }

            // Called even when the new selection is null, so the display refreshes its focus after
            // the removal.
            mDisplay.InteractiveGraphics.FocusGraphicChanged();
        }

        private void GraphicChanged(object sender, SolmetorEditEventArgs e)
        {
            // Ignore re-entrancy caused by FocusGraphicChanged()
            if (mFocusGraphicChangedContext)
            {
                return;
            }

            // Only editable display graphics can be mapped back to a region.
            if (!(e.Value is SolmetorEditableDisplayGraphic graphic))
            { return; }

            // the graphic could have changed via mouse movement or handle adjustment so
            // we need to figure out which graphic collection was related to the graphic that changed
            EasyAddGraphic easyGraphic = null;
            // The graphic may have moved by mouse or handle, so regions are searched in insertion
            // order and the first collection that owns it wins.
            foreach (SetupRegion setupRegion in mRegions)
            {
                easyGraphic = setupRegion.GraphicCollection.GetEasyAddGraphic(graphic);
                if (easyGraphic != null)
                {
                    break;
                }
            }

            if (easyGraphic == null)
            { return; }

            bool repaint = false;

            // Every constraint runs even after one reports a change; repaint ends up true if any
            // of them returned true.
            foreach (var regionConstraint in mRegionConstraints)
            {
                repaint |= regionConstraint.Constrain(easyGraphic);
            }

            if (repaint)
            {
                if (mDisplay != null)
                {
                    mFocusGraphicChangedContext = true;
                    mDisplay.InteractiveGraphics.FocusGraphicChanged();
                    mFocusGraphicChangedContext = false;
                }
            }
        }

        private void EditGraphicsCompleted(object sender, SolmetorEditEventArgs e)
        {
            // The finally block ends the session and resets the collections even if the completion
            // handler throws.
            try
            {
                if (mEditCompleteHandler != null)
                {
                    mEditCompleteHandler(sender, e); // record action with EVS                    
                }
            }
            finally
            {
                // Clearing mDisplay makes later selection changes return early until the next
                // BeginEditGraphics call.
                mDisplay = null;
                foreach (SetupRegion setupRegion in mRegions)
                {
                    setupRegion.GraphicCollection.Reset();
                }
            }
        }
        #endregion


    }

    #endregion

    /// <summary>
    /// The graphic set is re-evaluated whenever EZSystem is assigned and whenever the assigned
    /// system raises InSightChanged.
    /// </summary>
    public abstract class CompositeRegionToolMgrWithBackCompat : CompositeRegionToolMgr
    {
        #region Constructors and Dispose


        /// <summary>
        /// Constructor
        /// </summary>
        protected CompositeRegionToolMgrWithBackCompat()
        {
            // A single region graphic from the one-argument constructor, which becomes the whole
            // supported set in compatibility mode.
            CompatibilityGraphics = new EasyAddGraphic[] { new EasyAddRegion(this) }; //only used by classes that require backwards compatibility
        }

        #endregion
        #region Properties
        internal EasyAddGraphic[] CompatibilityGraphics { get; set; }

        #endregion

        #region EasyBuilderToolMgr Overrides

        /// <summary>
        /// EasyBuilder attaches the tool manager to its own system
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public override EasyBuilderSystem EZSystem
        {
            get
            {
                return base.EZSystem;
            }
            set
            {
                // Unhooks from the old system before replacing it, so events from a detached
                // system no longer update this manager.
                if (base.EZSystem != null)
                {
                    base.EZSystem.InSightChanged -= EzSystemInSightChanged;
                }

                base.EZSystem = value;

                if (base.EZSystem != null)
                {
                    base.EZSystem.InSightChanged += EzSystemInSightChanged;
                }

                // Runs even when value is null; UpdateSupportedGraphicTypes then returns without
                // touching the set.
                UpdateSupportedGraphicTypes();
            }
        }


        /// <summary>
        /// Return the available setup options for a tool.  Used by manual setup dialog in PolledResultsTable.
        /// Tools should override this property to return the user accessible setup and properties.
        /// </summary>
        /// <value></value>
        /// <returns>An array of setup options</returns>
        public override IEasyBuilderToolSetupOption[] SetupOptions
        {
            get
            {
                IEasyBuilderToolSetupOption[] options = base.SetupOptions;
                if (options is null || options.Length < 1)
                {
                    return null;
                }

                // Also hides the options when the first option has fewer than two values, because
                // a single value leaves nothing to choose.
                if ((options[0].Values).Length < 2)
                {
                    return null;
                }

                return options;
            }
        }
        #endregion
        #region Inherited Event Handling

        private void EzSystemInSightChanged(object sender, EventArgs e)
        {
            UpdateSupportedGraphicTypes();
        }
        private void UpdateSupportedGraphicTypes()
        {
            if (EZSystem == null || EZSystem.InSight == null || EZSystem.InSight.Sensor == null)
            {
                return;
            }

            // Replaces the collection's supported graphics; CompositeGraphics builds fresh
            // instances on each read.
            GraphicCollection.SupportedGraphics = UseBackwardsCompatibleSnippet ? CompatibilityGraphics : CompositeGraphics;
        }
        #endregion

        #region Internals
        protected virtual bool UseBackwardsCompatibleSnippet
        {
            get
            {
                if (EZSystem == null || EZSystem.InSight == null || EZSystem.InSight.Sensor == null)
                {
                    return false;
                }

                // A sensor at 4.4.x compares below 4.5.0, so the compatibility snippet is used;
                // 4.5.0 or later uses the composite one. Without a system, device or sensor, this
                // returns false.
                return EZSystem.InSight.Sensor.Version.CompareTo(4, 5, 0) < 0;
            }
        }

        protected override SolmetorGraphic[] CreateSnippetGraphics()
        {
            if (UseBackwardsCompatibleSnippet)
            {
                // Compatibility mode builds the snippet from the collection's own graphics rather
                // than from one composite subregion.
                return GraphicCollection.CreateInSightGraphics();
            }
            return base.CreateSnippetGraphics();
        }

        protected override void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            base.OnAfterInsertSnippet(system, tool);

            if (UseBackwardsCompatibleSnippet)
            {
                // restore with the EasyBuilder Region Type listbox showing the correct graphic
                if (tool.RegionTypeSelectLocation.IsValid)
                {
                    // The selected graphic's position in the supported set becomes the list box
                    // index. IndexOf gives -1 if the selection is not in the set.
                    int index = Array.IndexOf(GraphicCollection.SupportedGraphics, GraphicCollection.SelectedGraphic);
                    system.InSight.SetListBoxIndex(tool.RegionTypeSelectLocation, index);
                }
            }
        }
        #endregion

    }
}
