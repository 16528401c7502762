using System;

namespace Cognex.Designer.Core.Internal
{
  /// <summary>
  /// Attribute for a service that must be invoked on UI thread when operating.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public class UIThreadServiceAttribute : Attribute
  {
  }
}
