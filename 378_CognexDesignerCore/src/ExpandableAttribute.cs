/*
 * Marker attribute for properties or classes, carrying no data; only its presence counts.
 */
using System;

namespace Cognex.Designer.Core
{
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
  public sealed class ExpandableAttribute : Attribute
  {
  }
}
