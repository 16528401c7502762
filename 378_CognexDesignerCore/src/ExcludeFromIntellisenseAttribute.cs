/*
 * Marker attribute allowed on any target and carrying no data; only its presence counts.
 */
using System;

namespace Cognex.Designer.Core
{
  [AttributeUsage(AttributeTargets.All)]
  public sealed class ExcludeFromIntellisenseAttribute : Attribute
  {
  }
}
