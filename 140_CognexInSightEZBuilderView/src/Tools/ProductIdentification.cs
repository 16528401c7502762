using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.Explorer;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
  /// <summary>
  /// PatMax-based product identification tool manager whose snippet file is chosen by sensor
  /// capability and firmware version.
  /// </summary>
  public class ProductIdentification : PatMaxToolMgr, IEasyBuilderToolMgrConvert
  {
    /// <summary>
    /// Gets a string array of the extender tool's category.
    /// </summary>
    public override string[] Groups
    {
      get
      {
        return new[] { EZBuilderView.Resources.EZBuilderView.IdentificationTools };
      }
    }
    #region IEasyBuilderToolMgr Members

    /// <summary>
    /// Gets the sorting index for this Manager.
    /// </summary>
    public override int SortId
    {
      get { return 9600; }
    }

    /// <summary>
    /// GUIDs that define a product identification tool or group of product identification tools.
    /// </summary>
    protected override IEnumerable<Guid> Guids
    {
      get { yield return EzToolGuids.Identification.PatMaxPatterns; }
    }

    protected override EasyBuilderSnippetMgrIndex Index
    {
      get { return EasyBuilderSnippetMgrIndex.ProductIdentification; }
    }

    /// <summary>
    /// Gets the <see cref="String"/> that stores an ProductIdentification's description.
    /// </summary>
    public override string Description
    {
      get
      {
        return EZBuilderView.Resources.EZBuilderView.ProductIdentificationDescription;
      }
    }

    /// <summary>
    /// Gets the <see cref="String"/> that stores an ProductIdentification's instructions.
    /// </summary>
    public override string Instructions
    {
      get
      {
        return EZBuilderView.Resources.EZBuilderView.ProductIdentificationInstructions;
      }
    }

    /// <summary>
    /// Gets the <see cref="String"/> that stores an ProductIdentification's title name.
    /// </summary>
    public override string Name
    {
      get
      {
        return EZBuilderView.Resources.EZBuilderView.PatmaxPatterns;
      }
    }

    /// <summary>
    /// Gets the <see cref="String"/> that stores an extender tool's name for Tool Browse.
    /// </summary>
    public override string BrowseName
    {
      get
      {
        return @"Identification Tools|PatMax Patterns (1-10)";
      }
    }

    public override bool IsSupported
    {
      get
      {
        // Ensure at least one tool is enabled before making available
        return (AreAnyGuidsEnabled(Guids) &&
        AreToolsSupported(SolmetorSupportedTools.CvtPatmax) &&
        SnippetFileExists(SnippetFile));
      }
    }

    public override bool IsSupportedFamily(EasyBuilderFamily family)
    {
      // Hidden for both the CheckPro and Classic families, unlike the mid-point tool, which
      // excludes only CheckPro.
      return (family != EasyBuilderFamily.CheckPro && family != EasyBuilderFamily.Classic);
    }
    #endregion

    #region IEasyBuilderToolMgr Members

    /// <summary>
    /// Adds the tool and starts editing.
    /// </summary>
    public override void AddTool()
    {
      // Find out if we are using the English-Only tags or not:
      var formattedNames = EZSystem.EnglishOnlyTags ? "ProductID" : EZBuilderView.Resources.EZBuilderView.ProductIDDefaultName;

      DefineRegion(SnippetFile, formattedNames);
    }
    #endregion

    #region IEasyBuilderToolInput Members

    public override bool SupportsImageInput
    {
      get
      {
        return true;
      }
    }
    #endregion

    private string SnippetFile
    {
      get
      {
        // Checks run newest first: composite support wins, then firmware at or above 4.4.1.1.42,
        // then at or above 4.3.0.1.0; older sensors fall through to the base file. Reordering the
        // version checks would pick an older template for newer sensors.
        string snippet = @"EasyBuilder\ProductIdentification.cxd";

        if (SensorSupportsComposites)
        {
          snippet = @"EasyBuilder\ProductIdentification4_5.cxd";
        }
        else if (EZSystem.InSight.Sensor.Version.CompareTo(new SolmetorHostVersion(4, 4, 1, 1, 42)) >= 0)
        {
          snippet = @"EasyBuilder\ProductIdentification4_4_1.cxd";
        }
        else if (EZSystem.InSight.Sensor.Version.CompareTo(new SolmetorHostVersion(4, 3, 0, 1, 0)) >= 0)
        {
          snippet = @"EasyBuilder\ProductIdentification4_3.cxd";
        }

        return snippet;
      }
    }

    public override Bitmap GetBitmap(bool large)
    {
      if (!large)
      {
        return IconResources.ezbv_IdPatmax_16;
      }

      // Only the small icon is overridden; the large one comes from the base manager.
      return base.GetBitmap(true);
    }

    public override Bitmap GetGroupBitmap(bool large)
    {
      if (!large)
      {
        return IconResources.ezbv_Ident_16;
      }

      return base.GetGroupBitmap(true);
    }

    /// <summary>
    ///  Creates a backup of the specified tool.
    /// </summary>
    /// <param name="tool">The tool being backed up.</param>
    public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
    {
      // The file is chosen again from the current sensor, so a backup matches the snippet this
      // sensor would load.
      return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
    }
  }
}
