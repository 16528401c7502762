using System;

namespace Cognex.Designer.Core
{
  /// <summary>
  /// Marker with no data, so only its presence on a property matters.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class BindableAttribute : Attribute
  {
  }
}
