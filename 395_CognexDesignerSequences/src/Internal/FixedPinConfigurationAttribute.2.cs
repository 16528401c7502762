/*
 * Marker attribute with no members, applicable only to classes.
 */
using System;

namespace Cognex.Designer.Sequences.Internal
{
  [AttributeUsage(AttributeTargets.Class)]
  public class FixedPinConfigurationAttribute : Attribute
  {
  }
}
