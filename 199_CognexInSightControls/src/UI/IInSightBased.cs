using Cognex.InSight;

namespace Cognex.InSight.Controls.UI
{
  /// <summary>
  /// Marks controls bound to one SolmetorInSight connection.
  /// </summary>
  public interface IInSightBased
  {
    SolmetorInSight InSight { get; set; }
  }
}
