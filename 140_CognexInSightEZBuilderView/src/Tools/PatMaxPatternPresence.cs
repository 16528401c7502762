/*
 * Defines the EasyBuilder presence/absence tool that checks for a single PatMax pattern, listed
 * under the presence/absence group. IsSupported requires an enabled GUID, sensor PatMax support
 * and an existing snippet file. SnippetFile picks that file from sensor composite support and
 * version, and both AddTool and CreateBackup use that choice.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
  using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

  public class PatMaxPatternPresence : PatMaxToolMgr, IEasyBuilderToolMgrConvert
  {

    public override string[] Groups
    {
      get
      {
        return new string[] { EZBuilderView.PresenceAbsenceTools };
      }
    }

    public override int SortId
    {
      get
      {
        return 3200;
      }
    }

    /// <summary>
    /// This GUID is what IsSupported checks through AreAnyGuidsEnabled.
    /// </summary>
    protected override IEnumerable<Guid> Guids { get { yield return Cognex.InSight.Internal.EzToolGuids.Presence.PatMax; } }
    protected override EasyBuilderSnippetMgrIndex Index { get { return EasyBuilderSnippetMgrIndex.PatMaxPatternPresence; } }

    public override string Description
    {
      get
      {
        return EZBuilderView.PatMaxPatternPresenceDescription;
      }
    }

    public override string Instructions
    {
      get
      {
        // Composite-capable sensors get instructions that mention the model region.
        if (SensorSupportsComposites)
          return EZBuilderView.PatMaxPatternPresenceModelRegionInstructions;
        else
          return EZBuilderView.PatMaxPatternPresenceInstructions;
      }
    }

    public override string Name
    {
      get
      {
        return EZBuilderView.PatmaxPattern;
      }
    }

    public override string BrowseName
    {
      get
      {
        return @"Presence/Absence Tools|PatMax Pattern";
      }
    }

    public override bool IsSupported
    {
      get
      {
        // The checks short-circuit left to right, so SnippetFile and the file lookup run only
        // after the GUID and tool checks pass.
        return AreAnyGuidsEnabled(Guids) && AreToolsSupported(new[] { Cognex.InSight.Sensor.SolmetorSupportedTools.CvtPatmax })
          && SnippetFileExists(SnippetFile);
      }
    }

    public override bool IsSupportedFamily(EasyBuilderFamily family)
    {
      // Only these two families are excluded; any other family is accepted.
      if (family == EasyBuilderFamily.InSight1000 || family == EasyBuilderFamily.InSight2000)
        return false;
      return true;
    }

    public override void AddTool()
    {
      // Tags use the literal "Pattern" when tags must stay English, otherwise the localized
      // presence default name.
      string tag = EZSystem.EnglishOnlyTags ? "Pattern" : EZBuilderView.PatternPresenceDefaultName;
      DefineRegion(SnippetFile, tag);
    }

    public override bool SupportsImageInput
    {
      get { return true; }
    }

    private string SnippetFile
    {
      get
      {
        // Composite support selects the 4_5 variant before any version is compared. The higher
        // version threshold is tested before the lower one, and older sensors keep this base file.
        string snippetFile = @"EasyBuilder\PatMaxPatternPresence.cxd";
        if (SensorSupportsComposites)
          snippetFile = @"EasyBuilder\PatMaxPatternPresence4_5.cxd";
        else if (EZSystem.InSight.Sensor.Version.CompareTo(new Cognex.InSight.Sensor.SolmetorHostVersion(4, 4, 1, 1, 42)) >= 0)
          snippetFile = @"EasyBuilder\PatMaxPatternPresence4_4_1.cxd";
        else if (EZSystem.InSight.Sensor.Version.CompareTo(new Cognex.InSight.Sensor.SolmetorHostVersion(4, 3, 0, 1, 0)) >= 0)
          snippetFile = @"EasyBuilder\PatMaxPatternPresence4_3.cxd";
        return snippetFile;
      }
    }

    public override Bitmap GetBitmap(bool large)
    {
      // The large icon comes from the base class; only the small icon is specific to this tool.
      return large ? base.GetBitmap(true) : IconResources.ezbv_PAPatMax_16;
    }

    public override Bitmap GetGroupBitmap(bool large)
    {
      return large ? base.GetGroupBitmap(true) : IconResources.ezbv_PAtools_16;
    }

    public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
    {
      // Passes the current SnippetFile so the backup refers to the same snippet AddTool would
      // load.
      return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
    }
  }
}
