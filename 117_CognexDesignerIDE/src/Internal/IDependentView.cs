using System;

namespace Cognex.Designer.IDE.Internal
{
  /// <summary>
  /// Interface for views that need to know how they might be changed or influenced by other documents.
  /// </summary>
  public interface IDependentView
  {
    /// <summary>
    /// Contains a string of requirements that need to be fulfilled, before this document should be reloaded.
    /// Only specific keywords are allowed: scriptGlobal(\w+);
    /// Example: scriptGlobal;layout;
    /// </summary>
    String PreRequisites { get; }

    /// <summary>
    /// Contains a string of changes that this document may have done that require a reload of a pre-requisite document.
    /// Only specific keywords are allowed: scriptGlobal(\w+);
    /// Example: scriptGlobal;layout;
    /// </summary>
    String PostRequisites { get; }
  }
}
