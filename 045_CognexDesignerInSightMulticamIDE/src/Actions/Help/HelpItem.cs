using Cognex.Designer.Core;
using System;

namespace Cognex.Designer.InSight.Multicam.IDE.Actions.Help {
  /// <summary>
  /// Help item
  /// </summary>
  public class HelpItem : IHelpItem {
    /// <summary>
    /// Type keys grouping help entries by adapter and by document kind.
    /// </summary>
    public const string IsvceAdapterType = "ISVCE";
    public const string InSightMultiCameraAdapterType = "In-Sight Multi-Camera";
    public const string HardwareGuideType = "HardwareGuide";
    public const string UserGuideType = "UserGuide";
    /// <summary>
    /// These are string keys, so spelling must match wherever they are compared.
    /// </summary>
    public const string AdapterAboutType = "AdapterAbout";

    /// <summary>
    /// Help Title
    /// </summary>
    public string Title { get; set; }
    /// <summary>
    /// Action that opens the help
    /// </summary>
    public Action Open { get; set; }
  }
}
