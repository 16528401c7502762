using System;


using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Implementation
  {
  #region CogToolUtility

  /// <summary>
  /// Static helpers shared by tool implementations.
  /// </summary>
  [CogDocSummaryAttribute("This class provides utility functions for implementing VisionPro tools.")]
  public class CogToolUtility
    {
    [CogDocSummaryAttribute("Clone a tool's Region shape for use in a LastRun inspection record.  If th" +
     "e region is an interactive graphic the clone will adjusted so that it's Interac" +
     "tive and Selected properties are both set to false.")]
    [CogDocParamAttribute("imageForResolvingSpaceName", "This image will be used to ensure that the SelectedSpaceName of " +
     "the cloned region is not a partially-qualified name.  (Graphics with partially-" +
     "qualified names are typically not used in inspection records because their loc" +
     "ation may be misleading on some images.)  Note that the SelectedSpaceName of th" +
     "e cloned region will be exactly the same as the SelectedSpaceName of the origin" +
     "al region if (1) the name is not partially-qualified, or (2) this image is null" +
     ".")]
    [CogDocParamAttribute("region", "The region to be cloned.")]
    [CogDocParamAttribute("newColor", "The color of the cloned region.  If set to CogColorConstants.None, the cl" +
     "one will retain the color of the original region.")]
    [CogDocReturnsAttribute("The cloned region, as an ICogRegion interface.")]
    public static ICogRegion CloneRegionForInspectionRecord(ICogRegion region, ICogImage imageForResolvingSpaceName, CogColorConstants newColor)
      {
      ICogRegion cloneRegion;
      string fullyQualifiedName;
      string lookedUpName;

      if (region == null)
        return null;

      // First clone the region
      cloneRegion = ((ICogRegion) (((ICloneable) region).Clone()));

      // If so know, apply the new color to the clone
      if (newColor != CogColorConstants.None)
        ((ICogGraphic) cloneRegion).Color = newColor;

      // Next take care of the SelectedSpaceName property

      // Since the SelectedSpaceName may be a partially-qualified name, we need to ensure that we
      // don't store a misleading name into the inspection record.

      // Make sure an image was passed and something needs to be done.  If either of these things
      // isn't true we'll just skip this stuff and leave the SelectedSpaceName unchanged.
      if (imageForResolvingSpaceName != null)
        {
        // Compute the fully-qualified name
        fullyQualifiedName = imageForResolvingSpaceName.CoordinateSpaceTree.ResolvePartialName(imageForResolvingSpaceName.SelectedSpaceName, region.SelectedSpaceName);
        // The image's coordinate space tree could not resolve the region's space name. That is
        // treated as a hard failure rather than storing a misleading name.
        if (fullyQualifiedName == null)
          throw new InvalidOperationException();

        // Since we want to record a fully-qualified name, make sure the name is not "#"
        if (string.Equals(fullyQualifiedName, "#"))
          cloneRegion.SelectedSpaceName = "#";
        else
          {
          // Find the fully-qualified pathname for the specified name
          lookedUpName = imageForResolvingSpaceName.CoordinateSpaceTree.LookUpName(fullyQualifiedName, CogSpaceTreePathnameConstants.Full);
          // A resolved name with no fully-qualified pathname in the tree is also a failure.
          if ((object)lookedUpName == null)
            throw new InvalidOperationException();

          // Update the SelectedSpaceName property of the region
          cloneRegion.SelectedSpaceName = lookedUpName;
          }
        }

      // Last, take care of our Interactive property

      // Even if this region type has an 'Interactive' property, we don't want to store that in our inspection record.
      // More likely than not if we store the clone it won't be an interactive graphic.  But if
      // a persisted LastRun record is reloaded and the Interactive property of the clone is
      // true, Selected property of the graphic will be true after reloading.  For tools which
      // display the LastRun record when a tip is updated, this will cause multiple graphics to
      // be selected when VisionPro updates their Subject properties.  So we clear the
      // selected property of the clone here.

      ICogGraphicInteractive interactiveGraphic = cloneRegion as ICogGraphicInteractive;
      if (interactiveGraphic != null)
      {
        // Both flags are cleared so that a reloaded record cannot come back with the graphic
        // selected.
        interactiveGraphic.Interactive = false;
        interactiveGraphic.Selected = false;
        // All drag and rotate degrees of freedom are disabled as well, so the recorded graphic
        // cannot be edited from the record display.
        interactiveGraphic.GraphicDOFEnableBase = CogGraphicDOFConstants.None;
      }

      return cloneRegion;
      }
    }
  #endregion
  }
