using System;
using System.Globalization;
using System.ComponentModel;

using Cognex.InSight.Properties;

namespace Cognex.InSight.Graphic
{
  /// <summary>
  /// Enum converter to provide the displayed names for the SolmetorCompositeShapeType enum.
  /// </summary>
  internal sealed class SolmetorCompositeShapeTypeConverter : EnumConverter
  {
    /// <summary>
    /// Convert a (probably) resource string enum to a SolmetorCompositeShapeType enum.
    /// </summary>
    /// <param name="context">ITypeDescriptorContext.</param>
    /// <param name="culture">CultureInfo.</param>
    /// <param name="value">Object.</param>
    /// <returns>Object.</returns>
    public override Object ConvertFrom(
      ITypeDescriptorContext context,
      CultureInfo culture,
      Object value)
    {
      // Only exact, case-sensitive matches to the current resource strings map here. Two display
      // names that became identical in a translation would resolve to whichever check comes first.
      // Null or non-string input falls through to the base converter.
      string optionNameResourceString = value as String;

      if (optionNameResourceString == Resources.CompositeShapeType_Region)
      {
        return SolmetorCompositeShapeType.RegionType;
      }
      else if (optionNameResourceString == Resources.CompositeShapeType_Polygon)
      {
        return SolmetorCompositeShapeType.PolygonType;
      }
      else if (optionNameResourceString == Resources.CompositeShapeType_Circle)
      {
        return SolmetorCompositeShapeType.CircleType;
      }
      else if (optionNameResourceString == Resources.CompositeShapeType_Annulus)
      {
        return SolmetorCompositeShapeType.AnnulusType;
      }

      // pass on unknown conversion to the enumerator
      return base.ConvertFrom(context, culture, value);
    }

    /// <summary>
    /// Convert a SolmetorCompositeShapeType enum to a string from the resource table.
    /// </summary>
    /// <param name="context">ITypeDescriptorContext.</param>
    /// <param name="culture">CultureInfo.</param>
    /// <param name="value">Object.</param>
    /// <param name="destinationType">Type.</param>
    /// <returns>Object.</returns>
    public override Object ConvertTo(
      ITypeDescriptorContext context,
      CultureInfo culture,
      Object value,
      Type destinationType)
    {
      if (value is SolmetorCompositeShapeType)
      {
        SolmetorCompositeShapeType kind = (SolmetorCompositeShapeType)value;

        // Any value outside the four shape cases, including None and undefined numeric values, is
        // shown as the name of None. Converting that name back goes through the base enum parser,
        // not these resource checks.
        switch (kind)
        {
          case SolmetorCompositeShapeType.RegionType:
            return Resources.CompositeShapeType_Region;
          case SolmetorCompositeShapeType.PolygonType:
            return Resources.CompositeShapeType_Polygon;
          case SolmetorCompositeShapeType.CircleType:
            return Resources.CompositeShapeType_Circle;
          case SolmetorCompositeShapeType.AnnulusType:
            return Resources.CompositeShapeType_Annulus;
          default:
            // This is the plain member name, not a localized resource string.
            return SolmetorCompositeShapeType.None.ToString();
        }
      }

      // pass on unknown conversion to the enumerator
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
