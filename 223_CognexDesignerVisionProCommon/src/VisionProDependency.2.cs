/*
 * Locates an installed VisionPro 9.x by filtering the installed-application list on an upgrade
 * code, normalizing two-digit major versions, and picking the highest version inside a fixed
 * minimum–maximum range. GetCompatibleVersionInstalled does this search. As a side effect, it
 * rewrites each matching entry's Version and stores one of them in the shared VisionPro9xVersion
 * field, which GetVisionProSupplementaryVersion needs before it reports anything but "Unknown".
 * CheckCompatibleVersionInstalled wraps the search as a yes/no check with an error title. Register
 * uses the found version to add VisionPro folders to the dependency search paths once per process.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Plugin;
using Cognex.Designer.VisionPro.Common.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Common
{
  /// <summary>
  /// Sets dependency to Vision Pro 9x for Vision Tools
  /// </summary>
  public abstract class VisionProDependency
  {
    private static readonly ILogger _logger = LogManager.GetLogger(typeof(VisionProDependency));
    /// <summary>
    /// Set at the end of Register whether or not a compatible install was found, so later calls do
    /// nothing.
    /// </summary>
    private static bool _complete;

    // Upgrade Codes as per *.wxs
    private static Guid VisionPro9_0UpgradeCode()
    {
      return new Guid("08A2F648-B9EB-466c-BE52-224168A65006");
    }
    private static Guid VisionPro9_1UpgradeCode()
    {
      return new Guid("08A2F648-B9EB-466c-BE52-224168A65006");
    }

    /// <summary>
    /// The supported Vision Pro9 versions, as shown to the user.
    /// </summary>
    private static string SupportedVersionsVisionPro9()
    {
      return "9.0.3 - 9.99";
    }

    /// <summary>
    /// The highest Vision Pro9 version that is valid to edit this solution.
    /// </summary>
    private static string HighestVersionVisionPro9()
    {
      return "9.99";
    }

    /// <summary>
    /// The lowest Vision Pro9 version that is valid to edit this solution.
    /// </summary>
    private static string LowestVersionVisionPro9()
    {
      return "9.0.3";
    }

    /// <summary>
    /// Holds the normalized version of the last matching install seen by
    /// GetCompatibleVersionInstalled; it stays null until that method has run and found at least
    /// one match.
    /// </summary>
    public static System.Version VisionPro9xVersion = null;

    public static InstalledApplication GetCompatibleVersionInstalled(out string errorMessage)
    {
      // Materialized with ToArray because the result is enumerated several times below and its
      // entries are modified in place.
      InstalledApplication[] visionProSWInstalled = InstalledApplicationManager.GetList()
                                                                               .Where( apps => apps.UpgradeCode == VisionPro9_0UpgradeCode() )
                                                                               .ToArray();

      if ( !visionProSWInstalled.Any() )
      {
        errorMessage = Resources.VisionPro9xIsNotInstalledOnThisDevice;
        return null;
      }

      foreach ( InstalledApplication app in visionProSWInstalled )
      {
        Version version = app.Version;
        // Two-digit major versions (94 to 99) are split into major and minor, e.g. 95.1.2 becomes 9.5.1.2
        if ( version.Major >= 94 && version.Major <= 99 )
        {
          string major = version.Major.ToString();
          app.Version = new Version( major[ 0 ] + "." + major[ 1 ] + "." + version.Minor + "." + version.Build );
        }

        // Assigned on every pass, so the field ends with the last entry in list order, which is
        // not necessarily the highest version.
        VisionPro9xVersion = app.Version;
      }

      // The bounds are parsed from constant strings; 9.99 parses with no build part, so 9.99.1
      // compares above it and falls outside the range.
      if ( !Version.TryParse( LowestVersionVisionPro9(),
                              out Version minimum ) )
      {
        errorMessage = Resources.UnableToDetectVisionProVersion;
        _logger.Error( "Unable to read the supported VisionPro version range." );
        return null;
      }

      if ( !Version.TryParse( HighestVersionVisionPro9(),
                              out Version maximum ) )
      {
        errorMessage = Resources.UnableToDetectVisionProVersion;
        _logger.Error( "Unable to read the supported VisionPro version range." );
        return null;
      }

      InstalledApplication compatible = visionProSWInstalled
                                          .Where( vp => vp.Version <= maximum &&
                                                        vp.Version >= minimum
                                                )
                                          .OrderByDescending( vp => vp.Version )
                                          .FirstOrDefault();

      if ( compatible != null )
      {
        errorMessage = null;
        return compatible;
      }

      // The message lists the names of every matching install, whether in range or not, together
      // with the displayed supported range.
      errorMessage =
        string.Format( Resources._0IsIncompatibleWithThisVersionOfDesigner,
                       string.Join( ", ", visionProSWInstalled.Select( v => v.Name ) ),
                       SupportedVersionsVisionPro9() );

      return null;
    }

    /// <summary>
    /// Determines if there is a compatable Installed Version. If there is none sets the error message and error title
    /// </summary>
    /// <param name="errorMessage">The detailed description of the error</param>
    /// <param name="errorTitle">The main title of the error</param>
    /// <returns></returns>
    public static bool CheckCompatibleVersionInstalled(out string errorMessage,
                                                       out string errorTitle)
    {
      _logger.Trace( "Checking for a compatible VisionPro version." );
      // The title is assigned even when the check succeeds; only errorMessage is null in that
      // case.
      errorTitle = Resources.VisionProCompatabilityCheckFailed;
      return GetCompatibleVersionInstalled( out errorMessage ) != null;
    }

    public static string GetVisionProSupplementaryVersion()
    {
      string supplementaryVersion;
      try
      {
        // Depends on GetCompatibleVersionInstalled having run first, either directly or through
        // Register or CheckCompatibleVersionInstalled.
        if ( VisionPro9xVersion is null )
        {
          supplementaryVersion = "Unknown";
        }
        else
        {
          IOrderedEnumerable<InstalledApplication> supplementaryApps = InstalledApplicationManager.GetList()
                                                                                                  .Where( vp => vp.UpgradeCode == VisionPro9_1UpgradeCode() )
                                                                                                  .OrderByDescending( vp => vp.Version );
          if ( !supplementaryApps.Any() )
          {
            supplementaryVersion = "Not installed";
          }
          else
          {
            InstalledApplication app = supplementaryApps.FirstOrDefault();
            // Unlike in the main search, these versions are reported as listed, without the
            // two-digit major normalization.
            supplementaryVersion = app?.Version?.ToString();
          }
        }
      }
      catch ( Exception e )
      {
        // Any failure while reading the list is logged at trace level and reported as "Unknown"
        // rather than rethrown.
        _logger.Trace( "Unable to detect the VisionPro supplementary version: " + e.Message );
        supplementaryVersion = "Unknown";
      }

      return supplementaryVersion;
    }

    public static void Register()
    {
      if ( !_complete )
      {
        _logger.Trace( "Registering the VisionPro dependency paths." );
        // The error text is discarded; when nothing compatible is installed, no paths are
        // registered, yet the call still counts as done.
        InstalledApplication visionProWithError = GetCompatibleVersionInstalled( out _ );
        if ( visionProWithError != null )
        {
          Version maximumCompatableVisionPro = visionProWithError.Version;
          if ( maximumCompatableVisionPro.Major != 9 )
          {
            throw new NotSupportedException( "Only VisionPro 9.x is supported." );
          }

          DependencyManager.RegisterDependencyPath( "Vision Pro",
                                                    Environment.ExpandEnvironmentVariables(
                                                      @"%VISIONPROROOT%\Bin" ) );

          if ( maximumCompatableVisionPro.Minor >= 9 )
          {
            DependencyManager.RegisterDependencyPath( "Vision Pro",
                                                      Environment.ExpandEnvironmentVariables(
                                                        @"%VISIONPROROOT%\ReferencedAssemblies" ) );

            if ( maximumCompatableVisionPro.Minor > 22 ||
                 ( maximumCompatableVisionPro.Minor == 22 && maximumCompatableVisionPro.Build >= 2 ) )
            {
              DependencyManager.RegisterDependencyPath( "Vision Pro",
                                                        Environment.ExpandEnvironmentVariables(
                                                          @"%VISIONPROROOT%\Bin\Plugins" ) );
              DependencyManager.RegisterDependencyPath( "Vision Pro",
                                                        Environment.ExpandEnvironmentVariables(
                                                          @"%ProgramFiles%\Cognex\VisionPro 9.1" ) );
            }
          }
        }

        _complete = true;
      }
    }
  }
}
