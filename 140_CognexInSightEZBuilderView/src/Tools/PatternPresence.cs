using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using OldResources = Cognex.Explorer.IconResources;

namespace Cognex.InSight.EZBuilderView.Tools {
  /// <summary>
  /// Presence check built on the pattern snippet. It exposes tags that the ScoreAnd helper
  /// combines.
  /// </summary>
  public class PatternPresence : PatternToolMgr {

    protected override string SnippetFile {
      get {
        // Unlike location, presence also accepts the oriented single-pattern variant.
        var cxdFile = string.Format("EasyBuilder\\PatternPresence{0}.cxd", GetFindPatternsSnippetNameAddition(new[] { FindPatternTypes.FindPatterns, FindPatternTypes.FindPatterns2, FindPatternTypes.FindPatternsPlus }));
        return cxdFile;
      }
    }

    #region Overrides

    /// <summary>
    /// Used for sorting the ezBuilder objects. Lower numbers sort first.
    /// </summary>
    public override int SortId {
      get { return 3300; }
    }

    /// <summary>
    /// Determines whether this tool supports being assisted with the lite UI or not.
    /// </summary>
    public override bool HasLiteUI {
      get { return true; }
    }

    /// <summary>
    /// Gets a list of OPC tags which are OR'd to generate the ScoreAnd tag.
    /// </summary>
    /// <returns></returns>
    public override IEnumerable<string> GetOpcTagList() {
      // The OPC list always includes Scale Tolerance, even on Find Patterns Plus sensors, where
      // easyView shows the scale start and end tags instead.
      return ScoreAnd(base.GetOpcTagList().Concat(sTagList));
    }

    /// <summary>
    /// Gets the list of tags that should be shown in easyView.
    /// </summary>
    /// <returns>Tag list for easyView.</returns>
    public override IEnumerable<string> GetEasyViewTagList() {
      // Find Patterns Plus sensors show the number-to-find and scale start/end tags. Other sensors
      // show a single scale tolerance tag.
      var simpleTagList = sCommonTagList.Concat(SupportsFindPatternsPlus() ? sTagListPlus : sTagList);
      return ScoreAnd(base.GetEasyViewTagList().Concat(simpleTagList));
    }

    /// <summary>
    /// Gets a list of FFP tags which are OR'd to generate the ScoreAnd tag.
    /// </summary>
    /// <returns>Ffp OR list.</returns>
    public override IEnumerable<string> GetFfpTagList() {
      // The FFP list adds no tags beyond those from the base class.
      return ScoreAnd(base.GetFfpTagList());
    }

    public override bool OverrideDisplayLabel(string label) {
      // This matching is exact and case-sensitive. It covers the literal "Search" label and the
      // localized search-region label.
      return sOverriddenLabels.Contains(label);
    }

    /// <summary>
    /// Determine if this type of snippet (easy builder tool) is supported for the current sensor.
    /// </summary>
    /// <returns>True if supported.</returns>
    public override bool IsSupported {
      get {
        if (AreAnyGuidsEnabled(Guids)) {
          // Presence requires PatMax itself, or Find Patterns Plus. PatQuick alone is not enough,
          // which differs from the location tool.
          if (AreToolsSupported(Cognex.InSight.Sensor.SolmetorSupportedTools.CvtPatmax) || SupportsFindPatternsPlus()) {
            if (FunctionExists("ExtractCalibration")) {
              return SnippetFileExists(SnippetFile);
            }
          }
        }

        return false;
      }
    }

    /// <summary>
    /// Returns whether this is supported for a given sensor family.  Pattern is not supported on the InSight In-line or
    /// InSight OCR family.
    /// </summary>
    /// <param name="family">The sensor family.</param>
    /// <returns>True if the family is supported.</returns>
    public override bool IsSupportedFamily(EasyBuilderFamily family) {
      // OCR sensors are excluded here, while the location tool accepts them.
      return family != EasyBuilderFamily.InSightOcr && family != EasyBuilderFamily.InSightInline;
    }

    #endregion
    //---------------------------------------------------------------------
    #region Easy Builder Overrides

    /// <summary>
    /// Gets a description for the easy builder tool.  This description will appear in the easy builder tree view on 
    /// the easy builder page.
    /// </summary>
    public override string Description {
      get { return EZBuilderView.Resources.EZBuilderView.PatternPresenceDescription; }
    }

    /// <summary>
    /// Gets a set of instructions to apear in the easy builder page.  Similar to description, but not used in the tree view.
    /// </summary>
    public override string Instructions {
      get { return EZBuilderView.Resources.EZBuilderView.PatternPresenceInstructions; }
    }

    public override string[] Groups {
      get { return new[] { EZBuilderView.Resources.EZBuilderView.PresenceAbsenceTools }; }
    }

    public override string BrowseName {
      get { return @"Presence/Absence Tools|Pattern"; }
    }

    /// <summary>
    /// Gets a collection of snippet guids that this Easy Builder tool maps against.
    /// </summary>
    protected override IEnumerable<Guid> Guids {
      get {
        // Three snippet GUIDs map to this tool, so jobs saved with any of these pattern snippets
        // load as a presence tool.
        yield return EzToolGuids.Presence.Pattern;
        yield return EzToolGuids.Presence.Pattern2;
        yield return EzToolGuids.Presence.PatternPlus;
      }
    }

    protected override EasyBuilderSnippetMgrIndex Index {
      get { return EasyBuilderSnippetMgrIndex.PatternPresence; }
    }

    /// <summary>
    /// This gets called to add the easy builder tool (calls "tool define" for the snippet).
    /// </summary>
    public override void AddTool() {
      // InSight must already be set. If there are no results, no regions are created.
      var results = EZSystem.InSight.Results;

      if (results != null) {
        var editAreas = new List<SolmetorEditableDisplayGraphic>();

        // Model Region: Start this one out as small as we can show it.  This results in a lot of flicker unfortunately
        var graphic = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(100, 100), 100.0f, 100.0f, 0, 0, EZBuilderView.Resources.EZBuilderView.Model);
        mModelRegion = GetDisplayableRegion(graphic, SolmetorEditFlags.Move | SolmetorEditFlags.Resize | SolmetorEditFlags.Rotate);
        editAreas.Add(mModelRegion);

        // Search region:  make a guess at the initial search location
        graphic = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(50, 50), 200, 200, 0, 0, EZBuilderView.Resources.EZBuilderView.Search);
        mSearchRegion = GetDisplayableRegion(graphic, SolmetorEditFlags.Move | SolmetorEditFlags.Resize | SolmetorEditFlags.Rotate);
        editAreas.Add(mSearchRegion);

        // In a regions, model and search overlap.  Use this function to adjust the sizes appropriatley
        PatMaxPatternLocation.AdjustSearchAndModelRegions(mSearchRegion, mModelRegion, mSearchRegion);

        EZSystem.Display.EditInternalGraphics(editAreas, mModelRegion, GraphicChanged, TrainFeatureCompleted);
      }
    }

    #endregion
    //---------------------------------------------------------------------
    #region Bitmap interface

    /// <summary>
    /// Provides an icon to represent the easy builder tool.
    /// </summary>
    /// <param name="large">True to provide a large image, false for small</param>
    /// <returns>Image that depicts the easy builder tool.</returns>
    public override Bitmap GetBitmap(bool large) {
      return large ? base.GetBitmap(true) : OldResources.ezbv_PAPtrn_16;
    }

    public override Bitmap GetGroupBitmap(bool large) {
      return large ? base.GetGroupBitmap(true) : OldResources.ezbv_PAtools_16;
    }

    #endregion
    //---------------------------------------------------------------------
    #region Data Members

    static readonly string[] sCommonTagList = {
                                                "Tag:Accept Threshold", "Tag:Angle Tolerance", "Tag:External Train",
                                                "Tag:Invert", "Tag:Model", "Tag:Search",
                                                "Tag:Timeout", "Tag:Train"
                                              };
    static readonly string[] sTagList = { "Tag:Scale Tolerance" };
    static readonly string[] sTagListPlus = { "Tag:Number To Find", "Tag:Scale End", "Tag:Scale Start" };
    static readonly string[] sOverriddenLabels = { "Search", Cognex.InSight.Controls.Display.Resources.InSightDisplay.SearchRegion };

    #endregion
    //---------------------------------------------------------------------
  }

}
