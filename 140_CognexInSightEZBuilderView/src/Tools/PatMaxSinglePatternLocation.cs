/*
 * Defines the EasyBuilder locate tool for one PatMax pattern. It shares the multi-pattern location
 * tool's instruction strings and group, but has its own GUID, icons and snippet files. IsSupported
 * also needs a connected sensor at or above a minimum version. That is why SnippetFile can default
 * to the 4_3 variant, since older sensors are already refused.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
  using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

  public class PatMaxSinglePatternLocation : PatMaxToolMgr, IEasyBuilderToolMgrConvert
  {
    public override bool IsLocateTool
    {
      get
      {
        return true;
      }
    }

    public override bool IsInspectTool
    {
      get
      {
        return false;
      }
    }

    public override bool IsSupported
    {
      get
      {
        // The null check on EZSystem.InSight comes before the version comparison, and
        // SnippetFileExists runs last. So SnippetFile, which reads the sensor version without a
        // null check, is reached here only once a sensor is present.
        return AreAnyGuidsEnabled(Guids) && AreToolsSupported(new[] { Cognex.InSight.Sensor.SolmetorSupportedTools.CvtPatmax, Cognex.InSight.Sensor.SolmetorSupportedTools.CvtPatmax })
          && EZSystem.InSight != null && (EZSystem.InSight.Sensor.Version.CompareTo(new Cognex.InSight.Sensor.SolmetorHostVersion(4, 3, 0, 1, 0)) >= 0)
          && SnippetFileExists(SnippetFile);
      }
    }

    public override bool IsSupportedFamily(EasyBuilderFamily family)
    {
      // Only these two families are refused; every other family returns true.
      if (family == EasyBuilderFamily.InSight1000 || family == EasyBuilderFamily.InSight2000)
        return false;
      return true;
    }

    public override string Description
    {
      get
      {
        return EZBuilderView.PatMaxSinglePatternLocationDescription;
      }
    }

    public override string Instructions
    {
      get
      {
        // Reuses the multi-pattern location instructions; composite-capable sensors get the
        // model-region wording.
        if (SensorSupportsComposites)
          return EZBuilderView.PatMaxPatternLocationModelRegionInstructions;
        else
          return EZBuilderView.PatMaxPatternLocationInstructions;
      }
    }

    public override string Name
    {
      get
      {
        // The same localized name as the presence tool; BrowseName tells the two apart by group.
        return EZBuilderView.PatmaxPattern;
      }
    }

    public override string BrowseName
    {
      get
      {
        return @"Location Tools|PatMax Pattern";
      }
    }

    public override int SortId
    {
      get
      {
        return 900;
      }
    }

    public override void AddTool()
    {
      // Uses the literal "Pattern" when tags must stay English, otherwise the localized location
      // default name.
      string tag = EZSystem.EnglishOnlyTags ? "Pattern" : EZBuilderView.PatternLocationDefaultName;
      DefineRegion(SnippetFile, tag);
    }

    private string SnippetFile
    {
      get
      {
        // The 4_3 variant is the default because IsSupported already rejects sensors below that
        // version. Composite support takes precedence over the 4_4_1 version check.
        string snippetFile = @"EasyBuilder\PatMaxSinglePatternLocation4_3.cxd";
        if (SensorSupportsComposites)
          snippetFile = @"EasyBuilder\PatMaxSinglePatternLocation4_5.cxd";
        else if (EZSystem.InSight.Sensor.Version.CompareTo(new Cognex.InSight.Sensor.SolmetorHostVersion(4, 4, 1, 1, 42)) >= 0)
          snippetFile = @"EasyBuilder\PatMaxSinglePatternLocation4_4_1.cxd";

        return snippetFile;
      }
    }

    /// <summary>
    /// The single GUID that IsSupported tests with AreAnyGuidsEnabled.
    /// </summary>
    protected override IEnumerable<Guid> Guids { get { yield return Cognex.InSight.Internal.EzToolGuids.Location.PatMaxPattern; } }
    protected override EasyBuilderSnippetMgrIndex Index { get { return EasyBuilderSnippetMgrIndex.PatMaxSinglePatternLocation; } }

    public override string[] Groups
    {
      get
      {
        return new string[] { EZBuilderView.LocationTools };
      }
    }

    public override Bitmap GetBitmap(bool large)
    {
      return large ? IconResources.ezbv_locsnglptrnMax_32 : IconResources.ezbv_locsnglptrnMax_16;
    }

    public override Bitmap GetGroupBitmap(bool large)
    {
      // Large group icon from the base class, small icon shared with the multi-pattern location
      // tool.
      return large ? base.GetGroupBitmap(true) : IconResources.ezbv_locate_16;
    }

    public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
    {
      // Uses the same sensor-dependent snippet as AddTool, so a restore matches the current
      // sensor.
      return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
    }
  }
}
