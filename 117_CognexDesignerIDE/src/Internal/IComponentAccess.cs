using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.IDE.Internal
{
  /// <summary>
  /// Interface to access application components.
  /// </summary>
  public interface IComponentAccess
  {
    /// <summary>
    /// Tests, if a component (specified by full UID) has access to the specified AllowedAccess mask.
    /// </summary>
    /// <param name="accessLevel">Required access level</param>
    /// <param name="componentToFind">UID of the component in question</param>
    bool HasAccess(AllowedAccess accessLevel, string componentToFind, out List<IApplicationComponent> referencedBy);

    /// <summary>
    /// Returns the access for a component (specified by full UID).
    /// </summary>
    /// <param name="componentToFind">UID of the component in question</param>
    AllowedAccess GetAccess(string componentToFind, out List<IApplicationComponent> referencedBy);
  }
}
