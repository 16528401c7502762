using System;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro;

namespace Cognex.VisionPro.Implementation.Internal
  {
  /// <summary>
  /// Helpers for checking whether an object has been protected for GUI access.
  /// </summary>
  /// <newIn version="7.0"/>
  /// <seealso cref="CogTool" />
  public class CogGuiProtectUtilsCore
    {
    /// <summary>
    /// Determine if an object has been protected for GUI access.
    /// </summary>
    /// <returns>True if protected, False otherwise.</returns>
    /// <newIn version="7.0"/>
    public static bool IsProtected(Object obj)
      {
      bool isProtected = false;

      // Objects that are not ICogTool are always reported as unprotected.
      ICogTool vtool = obj as ICogTool;
      if (vtool != null)
        {
        // VPro guarantees CogDictionary for CogTool.UserData even if not valid.
        CogDictionary guiData = vtool.UserData;
        // Only the presence of the key matters; its value is never examined.
        if (guiData.Contains("_guiAccessInfo"))
          {
          isProtected = true;
          }
        }

      return isProtected;
      }
    }
  }
