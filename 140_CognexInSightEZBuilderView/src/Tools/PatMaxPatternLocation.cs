/*
 * Defines the EasyBuilder locate tool for finding several PatMax patterns at once, plus a static
 * helper that keeps a model region and its search region consistent while one of them is edited.
 * AddTool and CreateBackup both use the snippet file that SnippetFile picks from the connected
 * sensor's abilities, so a tool and its backup refer to the same snippet. IsSupported needs an
 * enabled tool GUID, sensor support for PatMax and that snippet file on disk.
 * AdjustSearchAndModelRegions acts only when the search region is neither rotated nor curved.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
  using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

  public class PatMaxPatternLocation : PatMaxToolMgr, IEasyBuilderToolMgrConvert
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
        // The three checks short-circuit left to right, so the snippet file is looked up only when
        // the GUID and the sensor tool are both available.
        return AreAnyGuidsEnabled(Guids) && AreToolsSupported(new[]
          {
            Cognex.InSight.Sensor.SolmetorSupportedTools.CvtPatmax,
            Cognex.InSight.Sensor.SolmetorSupportedTools.CvtPatmax
          })
          && SnippetFileExists(SnippetFile);
      }
    }

    public override bool IsSupportedFamily(EasyBuilderFamily family)
    {
      // Only these two families are refused; every other family value returns true.
      if (family == EasyBuilderFamily.InSight1000 || family == EasyBuilderFamily.InSight2000)
        return false;
      return true;
    }

    public override string Description
    {
      get
      {
        return EZBuilderView.PatMaxPatternsLocationDescription;
      }
    }

    public override string Instructions
    {
      get
      {
        // Sensors that support composites get instructions that mention a model region.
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
        return EZBuilderView.PatmaxPatterns;
      }
    }

    public override string BrowseName
    {
      get
      {
        // Fixed English text, unlike Name, which comes from the localized resources.
        return @"Location Tools|PatMax Patterns (1-10)";
      }
    }

    public override int SortId
    {
      get
      {
        return 1000;
      }
    }

    public override void AddTool()
    {
      // The tag is the literal "Pattern" when tags must stay English, otherwise the localized
      // default name; SnippetFile is evaluated at this call, so it reflects the sensor connected
      // now.
      string tag = EZSystem.EnglishOnlyTags ? "Pattern" : EZBuilderView.PatternLocationDefaultName;
      DefineRegion(SnippetFile, tag);
    }

    public override bool SupportsImageInput
    {
      get { return true; }
    }

    /// <summary>
    /// Reconciles the two regions after an edit, based on which one was edited: a moved model
    /// region pushes or grows the search region, and a moved search region drags the model back
    /// inside. If currentRegion is null or matches neither region, only the angle test runs and
    /// nothing changes.
    /// </summary>
    public static void AdjustSearchAndModelRegions(SolmetorDisplayableRegion searchRegion, SolmetorDisplayableRegion modelRegion, SolmetorDisplayableRegion currentRegion)
    {
      // The edited region is fitted before its bounds are compared with the other region.
      if (currentRegion != null)
        EasyEditRegion.FitRegion(currentRegion);
      if (searchRegion.Region.Angle == 0 && searchRegion.Region.Curve == 0)
      {
        // The model was edited, so the search region grows or shifts to enclose the model's
        // bounding box.
        if (currentRegion == modelRegion)
        {
          var bounds = modelRegion.BoundingBox;
          if (bounds.Left < searchRegion.Region.Location.Column)
          {
            var loc = searchRegion.Region.Location;
            loc.Column = bounds.Location.X;
            searchRegion.Region.Location = loc;
          }
          if (bounds.Top < searchRegion.Region.Location.Row)
          {
            var loc = searchRegion.Region.Location;
            loc.Row = bounds.Location.Y;
            searchRegion.Region.Location = loc;
          }
          // The size is widened before the right and bottom checks, so those shifts use the final
          // size. Example: search at column 100 with width 50 and model bounds from 120 to 170
          // give width 50, then right 170 > 150, so the column moves by 20 to 120.
          searchRegion.Region.Width = Math.Max(searchRegion.Region.Width, bounds.Width);
          searchRegion.Region.Height = Math.Max(searchRegion.Region.Height, bounds.Height);
          if (bounds.Right > searchRegion.Region.Location.Column + searchRegion.Region.Width)
          {
            var loc = searchRegion.Region.Location;
            loc.Column = loc.Column + (bounds.Right - (searchRegion.Region.Location.Column + searchRegion.Region.Width));
            searchRegion.Region.Location = loc;
          }
          if (bounds.Bottom > searchRegion.Region.Location.Row + searchRegion.Region.Height)
          {
            var loc = searchRegion.Region.Location;
            loc.Row = loc.Row + (bounds.Bottom - (searchRegion.Region.Location.Row + searchRegion.Region.Height));
            searchRegion.Region.Location = loc;
          }
          searchRegion.Region.Width = Math.Max(searchRegion.Region.Width, bounds.Width);
          searchRegion.Region.Height = Math.Max(searchRegion.Region.Height, bounds.Height);
          // The search region is fitted only after all of its location and size changes are made.
          EasyEditRegion.FitRegion(searchRegion);
        }
        else if (currentRegion == searchRegion)
        {
          var bounds = modelRegion.BoundingBox;
          if (bounds.Left < searchRegion.Region.Location.Column)
          {
            var loc = modelRegion.Region.Location;
            loc.Column = loc.Column + (searchRegion.Region.Location.Column - bounds.Left);
            modelRegion.Region.Location = loc;
          }
          if (bounds.Top < searchRegion.Region.Location.Row)
          {
            var loc = modelRegion.Region.Location;
            loc.Row = loc.Row + (searchRegion.Region.Location.Row - bounds.Top);
            modelRegion.Region.Location = loc;
          }
          if (bounds.Right > searchRegion.Region.Location.Column + searchRegion.Region.Width)
          {
            var loc = modelRegion.Region.Location;
            loc.Column = loc.Column - (bounds.Right - (searchRegion.Region.Location.Column + searchRegion.Region.Width));
            modelRegion.Region.Location = loc;
          }
          if (bounds.Bottom > searchRegion.Region.Location.Row + searchRegion.Region.Height)
          {
            var loc = modelRegion.Region.Location;
            loc.Row = loc.Row - (bounds.Bottom - (searchRegion.Region.Location.Row + searchRegion.Region.Height));
            modelRegion.Region.Location = loc;
          }

          // Sizes are clamped only for an unrotated, uncurved model, whose width and height match
          // its bounding box.
          if (modelRegion.Region.Angle == 0 && modelRegion.Region.Curve == 0)
          {
            modelRegion.Region.Width = Math.Min(modelRegion.Region.Width, searchRegion.Region.Width);
            modelRegion.Region.Height = Math.Min(modelRegion.Region.Height, searchRegion.Region.Height);
          }
        }
      }
    }

    private string SnippetFile
    {
      get
      {
        // Sensors that support composites take the 4_5 snippet whatever their version. Otherwise
        // the newer version threshold is tested first, and sensors below both thresholds keep the
        // base file.
        string snippetFile = @"EasyBuilder\PatMaxPatternLocation.cxd";
        if (SensorSupportsComposites)
          snippetFile = @"EasyBuilder\PatMaxPatternLocation4_5.cxd";
        else if (EZSystem.InSight.Sensor.Version.CompareTo(new Cognex.InSight.Sensor.SolmetorHostVersion(4, 4, 1, 1, 42)) >= 0)
          snippetFile = @"EasyBuilder\PatMaxPatternLocation4_4_1.cxd";
        else if (EZSystem.InSight.Sensor.Version.CompareTo(new Cognex.InSight.Sensor.SolmetorHostVersion(4, 3, 0, 1, 0)) >= 0)
          snippetFile = @"EasyBuilder\PatMaxPatternLocation4_3.cxd";

        return snippetFile;
      }
    }

    /// <summary>
    /// The single GUID yielded here is what IsSupported passes to AreAnyGuidsEnabled.
    /// </summary>
    protected override IEnumerable<Guid> Guids { get { yield return Cognex.InSight.Internal.EzToolGuids.Location.PatMaxPatterns; } }
    protected override EasyBuilderSnippetMgrIndex Index { get { return EasyBuilderSnippetMgrIndex.PatMaxPatternLocation; } }

    public override string[] Groups
    {
      get
      {
        return new string[] { EZBuilderView.LocationTools };
      }
    }

    public override Bitmap GetBitmap(bool large)
    {
      return large ? IconResources.ezbv_locptrnMax_32 : IconResources.ezbv_locptrnMax_16;
    }

    public override Bitmap GetGroupBitmap(bool large)
    {
      // The large group icon comes from the base class; only the small one is specific to this
      // tool.
      return large ? base.GetGroupBitmap(true) : IconResources.ezbv_locate_16;
    }

    public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
    {
      // The backup is built with the same snippet selection as AddTool, so a restore matches the
      // current sensor.
      return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
    }
  }
}
