/*
 * Base for pattern tools that lets the user draw a model region and a search region and then
 * records the result as an undoable tool-add action. The constructor puts both region collections
 * and their constraints into one RegionSetupManager. Setting EZSystem subscribes to
 * InSightChanged, so the allowed shapes are recomputed whenever the sensor changes; the sensor
 * version decides between composite shapes and a plain region. DefineRegion must run after
 * EZSystem has a display: it stores the snippet names and starts editing, and EditCompleted later
 * reads those names to build the undo action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Sensor;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Tools {
  public abstract class PatMaxToolMgr : EasyBuilderToolMgr {
    //--------------------------------------------------------------------
    #region Constructors

    protected PatMaxToolMgr() {
      mSearchRegionGraphics = new EasyAddGraphicCollection(EZBuilderView.Resources.EZBuilderView.Search);
      mModelRegionGraphics = new EasyAddGraphicCollection(EZBuilderView.Resources.EZBuilderView.Model);

      mSetupManager = new RegionSetupManager();
      mSetupManager.AddRegion(mModelRegionGraphics, mModelRegionGraphics.GraphicsLabel);
      mSetupManager.AddRegion(mSearchRegionGraphics, mSearchRegionGraphics.GraphicsLabel);
      mSetupManager.AddConstraint(new ImageContraint());
      // The second constraint gets both collections, model first, so it can relate the two regions
      // to each other.
      mSetupManager.AddConstraint(new ModelRegionConstraint(mModelRegionGraphics, mSearchRegionGraphics));
    }

    #endregion
    //--------------------------------------------------------------------
    #region Template Methods

    // Provides access to the easy builder system object that is used to access
    // the sensor and the various objects used in communication with other objects
    public override EasyBuilderSystem EZSystem {
      get { return base.EZSystem; }
      set {
        // The old handler is removed before the new system is stored, so a replaced system stops
        // refreshing this manager, and reassigning the same system leaves one subscription, not
        // two.
        if (base.EZSystem != null) base.EZSystem.InSightChanged -= EzSystemInSightChanged;
        base.EZSystem = value;
        if (base.EZSystem != null) base.EZSystem.InSightChanged += EzSystemInSightChanged;
        // Refresh right away, because the incoming system may already have a sensor and would
        // raise no change event for it.
        UpdateSupportedGraphicTypes();
      }
    }

    // Called when the user selects the Parameters button from the Easy Builder page
    public override List<Control> GetEditControls(EasyBuilderTool tool) {
      var controls = new List<Control>();

      // The index counts only composite edit cells, so for cells [composite, other, composite] the
      // controls get indexes 0 and 1.
      var index = 0;
      foreach (var cell in tool.EditShapeCells) {
        if (cell is SolmetorCellEditComposite) {
          var control = new CompositeRegionControl();
          control.Initialize(EZSystem, tool, index++);
          controls.Add(control);
        }
      }

      return controls;
    }

    #endregion
    //--------------------------------------------------------------------
    #region Overrides

    public override IEasyBuilderToolSetupOption[] SetupOptions {
      // Setup options exist only for sensors that support composites; older sensors get null.
      get { return SensorSupportsComposites ? mSetupManager.SetupOptions : null; }
    }

    public override bool SupportsImageInput {
      get { return true; }
    }

    protected override void OnSourceImageChanged() {
      base.OnSourceImageChanged();

      // The base call runs first so that EditBounds is already updated for the new image when it
      // is copied to the setup manager.
      mSetupManager.EditBounds = EditBounds;
    }

    protected override bool ShouldToolBeVisible {
      get {
        if (IsSupported) {
          return true;
        }

        // If we don't know what sensor we're on, just make the tool visible.
        if (EZSystem == null || EZSystem.InSight == null || EZSystem.InSight.Sensor == null) {
          return true;
        }

        // On a known sensor where the tool is unsupported, it stays visible only off the 2000
        // series and only when FindPatternsPlus is not supported.
        return !EZSystem.InSight.Sensor.Is2000Series && !SupportsFindPatternsPlus();
      }
    }

    #endregion
    //--------------------------------------------------------------------
    #region Inherited methods

    // Called to define a region, like the button on the PatMAX easy builder view
    protected void DefineRegion(string snippetFileName, string baseName) {
      // Kept in fields because EditCompleted runs later as a callback and needs them to build the
      // undo action.
      mSnippetFileName = snippetFileName;
      mBaseName = baseName;

      // Define graphics to track when we're editing graphics that were added by the user.
      mSetupManager.BeginEditGraphics(EZSystem.Display, EditCompleted);
    }

    private void EditCompleted(object sender, SolmetorEditEventArgs args) {
      try {
        // A cancelled edit records nothing, but the finally block still signals completion.
        if (!args.Accept) return;

        // Get the new graphics
        var graphics = new SolmetorGraphic[2];

        // Slot 0 always holds the model region and slot 1 the search region. With composites, each
        // selected shape becomes a one-subregion composite with the Add operation.
        if (SensorSupportsComposites) {
          var modelRegion = mModelRegionGraphics.SelectedGraphic.CreateSubregion(SolmetorCompositeOperation.Add);
          var searchRegion = mSearchRegionGraphics.SelectedGraphic.CreateSubregion(SolmetorCompositeOperation.Add);

          graphics[0] = new SolmetorGraphicComposite(new[] { modelRegion });
          graphics[1] = new SolmetorGraphicComposite(new[] { searchRegion });
        }
        else {
          var modelGraphics = mModelRegionGraphics.CreateInSightGraphics();
          var searchRegionGraphics = mSearchRegionGraphics.CreateInSightGraphics();

          // We're guaranteed to have one of each region
          graphics[0] = modelGraphics[0];
          graphics[1] = searchRegionGraphics[0];
        }

        // Add an undo action to be able to undo this easy builder action
        var action = new UndoToolAdd(EZSystem, mSnippetFileName, mBaseName) {
          SourceImageCellLocation = SourceImageCellLocation,
          Graphics = graphics,
          AddToolActions = this,
        };

        EZSystem.AddUndo(action);
      }
      finally {
        // Runs on accept, cancel or exception, so listeners waiting for the edit always get
        // notified.
        FireEditComplete();
      }
    }

    //--------------------------------------------------------------------

    protected bool SensorSupportsComposites {
      get {
        // With no sensor known, composites are treated as unsupported and only the plain region is
        // offered.
        if (EZSystem == null || EZSystem.InSight == null || EZSystem.InSight.Sensor == null) return false;
        // A result of zero or more means the sensor version is at least 4.5.0.1.103.
        return EZSystem.InSight.Sensor.Version.CompareTo(4, 5, 0, 1, 103) >= 0;
      }
    }

    //--------------------------------------------------------------------

    protected Rectangle DefaultSearchArea {
      get {
        // Returns Rectangle.Empty when there is no InSight, no result set or no image.
        if (EZSystem.InSight == null) return Rectangle.Empty;

        SolmetorResultSet results = EZSystem.InSight.Results;
        if (results == null) return Rectangle.Empty;

        SolmetorImage img = results.Image;
        if (img == null) return Rectangle.Empty;

        // Insets the cropped region by 20 pixels on each side. For example, a 640x480 region at
        // (0,0) gives (20,20) with size 600x440. A side shorter than 40 gives a negative size.
        var pt = new Point {
          X = img.CroppedRegion.Left + 20,
          Y = img.CroppedRegion.Top + 20
        };

        var s = new Size {
          Width = img.CroppedRegion.Width - 40,
          Height = img.CroppedRegion.Height - 40
        };

        return new Rectangle(pt, s);
      }
    }

    #endregion
    //--------------------------------------------------------------------
    #region Private methods

    private void UpdateSupportedGraphicTypes() {
      // Until a sensor is known, the collections keep whatever shapes they already had.
      if (EZSystem == null || EZSystem.InSight == null || EZSystem.InSight.Sensor == null) return;

      if (SensorSupportsComposites) {
        mSearchRegionGraphics.SupportedGraphics = new EasyAddGraphic[] {
          new EasyAddRegion(this, EZBuilderView.Resources.EZBuilderView.Rectangle),
          new EasyAddCircle(this), new EasyAddAnnulus(this), new EasyAddPolygon(this)
        };
        mModelRegionGraphics.SupportedGraphics = new EasyAddGraphic[] {
          new EasyAddRegion(this, EZBuilderView.Resources.EZBuilderView.Rectangle),
          new EasyAddCircle(this), new EasyAddAnnulus(this), new EasyAddPolygon(this)
        };
      }
      else {
        mSearchRegionGraphics.SupportedGraphics = new EasyAddGraphic[] { new EasyAddRegion(this) };
        mModelRegionGraphics.SupportedGraphics = new EasyAddGraphic[] { new EasyAddRegion(this) };
      }

      // Only the search shapes get a starting location and size; the model shapes keep their own
      // defaults. An Empty search area starts them at (0,0) with zero size.
      var searchRegion = DefaultSearchArea;
      foreach (var gr in mSearchRegionGraphics.SupportedGraphics) {
        // SolmetorImageLocation takes the row before the column, so Y is passed first.
        gr.InitialLocation = new SolmetorImageLocation(searchRegion.Y, searchRegion.X);
        gr.InitialSize = searchRegion.Size;
      }
    }

    //--------------------------------------------------------------------

    private void EzSystemInSightChanged(object sender, EventArgs e) {
      // Fires on every sensor change, because the version may differ and the set of supported
      // shapes must follow it.
      UpdateSupportedGraphicTypes();
    }

    #endregion
    //--------------------------------------------------------------------
    #region Data Members

    private string mSnippetFileName;
    /// <summary>
    /// Set by DefineRegion and read by EditCompleted when it creates the UndoToolAdd.
    /// </summary>
    private string mBaseName;
    /// <summary>
    /// Created once in the constructor and shared by the setup manager, EditCompleted and
    /// UpdateSupportedGraphicTypes.
    /// </summary>
    readonly EasyAddGraphicCollection mSearchRegionGraphics;
    readonly EasyAddGraphicCollection mModelRegionGraphics;
    readonly RegionSetupManager mSetupManager;

    #endregion
    //--------------------------------------------------------------------

  }

}
