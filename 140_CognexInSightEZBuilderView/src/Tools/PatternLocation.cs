using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;
using ExplorerResources = Cognex.Explorer.IconResources;

namespace Cognex.InSight.EZBuilderView.Tools {
  /// <summary>
  /// Implements the Easy Builder functionality for the Pattern tool.  This wraps the pattern snippet, which invokes the Pattern tool.
  /// </summary>
  public class PatternLocation : PatternToolMgr, IEasyBuilderToolMgrConvert, IEasyBuilderToolSnippetProvider {

    //--------------------------------------------------------------------
    #region Template Methods

    /// <summary>
    /// Since this is a locate tool, this must return true.
    /// </summary>
    public override bool IsLocateTool {
      // This manager always reports itself as a locate tool and never as an inspect tool.
      get { return true; }
    }

    /// <summary>
    /// Since this is a locate tool, this must return false.
    /// </summary>
    public override bool IsInspectTool {
      get { return false; }
    }

    /// <summary>
    /// Determine if this type of snippet (easy builder tool) is supported for the current sensor.
    /// </summary>
    /// <returns>True if supported.</returns>
    public override bool IsSupported {
      get {
        // Every check must pass before the snippet file is looked up: a GUID is enabled,
        // PatMax/PatQuick or Find Patterns Plus is supported, and the ExtractCalibration function
        // exists.
        if (AreAnyGuidsEnabled(Guids)) {
          if (AreToolsSupported(SolmetorSupportedTools.CvtPatmax, SolmetorSupportedTools.PatFind) || SupportsFindPatternsPlus()) {
            if (FunctionExists("ExtractCalibration")) {
              return SnippetFileExists(SnippetFile);
            }
          }
        }

        return false;
      }
    }

    /// <summary>
    /// Returns whether this is supported for a given sensor family.  Pattern is not supported on the InSight In-line
    /// family.
    /// </summary>
    /// <param name="family">The sensor family.</param>
    /// <returns>True if the family is supported.</returns>
    public override bool IsSupportedFamily(EasyBuilderFamily family) {
      // Every family except In-Sight In-line is accepted.
      return family != EasyBuilderFamily.InSightInline;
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

        // This is the reverse of the PatMaxToolMgr rule. When this tool is unsupported, it appears
        // only on sensors that are not 2000 series and do support Find Patterns Plus. This lets
        // each pattern tool take over when the other is hidden.
        return !EZSystem.InSight.Sensor.Is2000Series && SupportsFindPatternsPlus();
      }
    }

    #endregion
    //---------------------------------------------------------------------
    #region Overrides

    /// <summary>
    /// Gets a description for the easy builder tool.  This description will appear in the easy builder tree view on 
    /// the easy builder page.
    /// </summary>
    public override string Description {
      get { return EZBuilderView.Resources.EZBuilderView.PatternsLocationDescription; }
    }

    /// <summary>
    /// Gets a set of instructions to apear in the easy builder page.  Similar to description, but not used in the tree view.
    /// </summary>
    public override string Instructions {
      get { return EZBuilderView.Resources.EZBuilderView.PatternLocationInstructions; }
    }

    /// <summary>
    /// This should return the name of the easy builder tool, suitable for display in some tree view.
    /// </summary>
    public override string Name {
      // With Find Patterns Plus, the singular resource name is shown. Otherwise the plural name is
      // used.
      get { return SupportsFindPatternsPlus() ? EZBuilderView.Resources.EZBuilderView.Pattern : EZBuilderView.Resources.EZBuilderView.Patterns; }
    }

    public override string BrowseName {
      get { return @"Location Tools|Patterns (1-10)"; }
    }

    public override int SortId {
      // This number only orders the tool in lists, and lower numbers sort first.
      get { return 1100; }
    }

    /// <summary>
    /// This gets called to add the easy builder tool (calls "tool define" for the snippet).
    /// </summary>
    public override void AddTool() {
      // This reads InSight without a null check, so EZSystem and its InSight must already be set.
      // If there are no results, no regions are created.
      var results = EZSystem.InSight.Results;

      if (results != null) {
        var editAreas = new List<SolmetorEditableDisplayGraphic>();

        // Model Region: Start this one out as small as we can show it.  This results in a lot of flicker unfortunately
        var graphic = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(100, 100), 100.0f, 100.0f, 0, 0, EZBuilderView.Resources.EZBuilderView.Model);
        // The model and search regions can be moved, resized and rotated.
        mModelRegion = GetDisplayableRegion(graphic, SolmetorEditFlags.Move | SolmetorEditFlags.Resize | SolmetorEditFlags.Rotate);
        editAreas.Add(mModelRegion);

        // Search region:  make a guess at the initial search location; this will be adjusted when
        // the source image changes (see OnSourceImageChanged)
        var top = 50; var left = 50; var width = 200; var height = 200;

        var img = results.Image;
        if (img != null) {
          // This uses the same 20-pixel inset as DefaultSearchArea. A 640x480 image gives top 20,
          // left 20, width 600 and height 440.
          top = img.CroppedRegion.Top + 20;
          left = img.CroppedRegion.Left + 20;
          width = img.CroppedRegion.Width - 40;
          height = img.CroppedRegion.Height - 40;
        }

        // The constructor takes height before width, to match the row-then-column location.
        graphic = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(top, left), height, width, 0, 0, EZBuilderView.Resources.EZBuilderView.Search);
        mSearchRegion = GetDisplayableRegion(graphic, SolmetorEditFlags.Move | SolmetorEditFlags.Resize | SolmetorEditFlags.Rotate);
        editAreas.Add(mSearchRegion);

        // In a regions, model and search overlap.  Use this function to adjust the sizes appropriatley
        PatMaxPatternLocation.AdjustSearchAndModelRegions(mSearchRegion, mModelRegion, mSearchRegion);

        // The model region is passed as the graphic selected first. Graphic changes go to
        // GraphicChanged, and the end of training goes to TrainFeatureCompleted.
        EZSystem.Display.EditInternalGraphics(editAreas, mModelRegion, GraphicChanged, TrainFeatureCompleted);
      }
    }

    /// <summary>
    /// The pattern tool supports an image as input to pattern finding, so return true here.
    /// </summary>
    public override bool SupportsImageInput {
      get { return true; }
    }

    /// <summary>
    /// Called when the source image is changed.
    /// </summary>
    protected override void OnSourceImageChanged() {
      base.OnSourceImageChanged();

      // Each region is checked separately, because before AddTool runs there are no regions to
      // bound.
      if (mSearchRegion != null) mSearchRegion.EditBounds = EditBounds;
      if (mModelRegion != null) mModelRegion.EditBounds = EditBounds;

      // The regions are adjusted again only when both exist, so that changing the image keeps the
      // model region fitted to the search region.
      if (mSearchRegion != null && mModelRegion != null) {
        // In a regions, model and search overlap.  Use this function to adjust the sizes appropriately
        PatMaxPatternLocation.AdjustSearchAndModelRegions(mSearchRegion, mModelRegion, mSearchRegion);
      }
    }

    /// <summary>
    /// Returns the snippet file associated with this easy builder tool.  Used by SnippetFileExists.
    /// </summary>
    protected override string SnippetFile {
      get {
        // The file name gets a suffix chosen from the supported single or radial-single Find
        // Patterns variants.
        var cxdFile = string.Format("EasyBuilder\\PatternLocation{0}.cxd", GetFindPatternsSnippetNameAddition(new[] { FindPatternTypes.FindPatterns2, FindPatternTypes.FindPatternsPlus }));
        return cxdFile;
      }
    }

    /// <summary>
    /// The interface member forwards to the protected property, so callers through the interface
    /// get the same file name.
    /// </summary>
    string IEasyBuilderToolSnippetProvider.SnippetFile {
      get { return SnippetFile; }
    }

    /// <summary>
    /// Gets a collection of snippet guids that this Easy Builder tool maps against.
    /// </summary>
    protected override IEnumerable<Guid> Guids {
      get {
        // Both the Patterns GUID and the Patterns Plus GUID map to this tool, so jobs made with
        // either variant are recognized.
        yield return EzToolGuids.Location.Patterns;
        yield return EzToolGuids.Location.PatternsPlus;
      }
    }

    protected override EasyBuilderSnippetMgrIndex Index {
      get { return EasyBuilderSnippetMgrIndex.PatternLocation; }
    }

    public override string[] Groups {
      get { return new[] { EZBuilderView.Resources.EZBuilderView.LocationTools }; }
    }

    /// <summary>
    /// Provides an icon to represent the easy builder tool.
    /// </summary>
    /// <param name="large">True to provide a large image, false for small</param>
    /// <returns>Image that depicts the easy builder tool.</returns>
    public override Bitmap GetBitmap(bool large) {
      // Only the small icon differs. The large icon comes from the base class.
      return large ? base.GetBitmap(true) : ExplorerResources.ezbv_locptrn_16;
    }

    public override Bitmap GetGroupBitmap(bool large) {
      return large ? base.GetGroupBitmap(true) : ExplorerResources.ezbv_locate_16;
    }    

    #endregion
    //---------------------------------------------------------------------
  }

}
