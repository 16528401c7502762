/*
 * Attaches a zone name to a method or class; the name is stored at construction and read through
 * Zone.
 */
using System;

namespace Cognex.Designer.Core
{
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
  public sealed class ComponentZoneAttribute : Attribute
  {
    private readonly string mZone;

    public ComponentZoneAttribute(string zone) => this.mZone = zone;

    public string Zone => this.mZone;
  }
}
