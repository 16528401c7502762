using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
  /// <summary>
  /// Tool category for presence/absence tools; the localized name also serves as the category key.
  /// </summary>
  public class PresenceAbsenceToolsCategory : EasyBuilderToolCategory
  {
    /// <summary>
    /// Gets the name of the category used as a key.
    /// </summary>
    public override string CategoryName { get { return EZBuilderView.Resources.EZBuilderView.PresenceAbsenceTools; } }

    /// <summary>
    /// The description of the category.
    /// </summary>
    public override string Description { get { return EZBuilderView.Resources.EZBuilderView.PresenceAbsenceToolsDescription; } }
  }
}
