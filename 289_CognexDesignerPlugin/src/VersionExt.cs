using System;

namespace Cognex.Designer.Plugin
{
  public static class VersionExt
  {
    /// <summary>
    /// Adds to version Major, Minor and Build numbers, allows building of empty versions.
    /// </summary>
    public static Version Add(this Version version, int major = 0, int minor = 0, int patch = 0)
    {
      if (version.Build >= 0)
      {
        if (version.Revision >= 0)      //1.2.3.4
          return new Version(version.Major + major, version.Minor + minor, version.Build + patch, version.Revision);
        return new Version(version.Major + major, version.Minor + minor, version.Build + patch);     //1.2.3
      }
      if (patch > 0)             //1.2
        return new Version(version.Major + major, version.Minor + minor, patch);
      return new Version(version.Major + major, version.Minor + minor);     //1.2
    }

    /// <summary>
    /// Checks for version equality using Major.Minor.Build.Revision; a missing or zero build or revision counts as equal.
    /// </summary>
    public static bool FlexyEquals(this Version version, Version other)
    {
      if (version.Major == other.Major)
        if (version.Minor == other.Minor)
        {
          if (version.Build <= 0)
            return other.Build <= 0;  //comparing 1.2 to 1.2 or 1.2.0

          if (version.Build == other.Build)
          {
            if (version.Revision <= 0 && (other.Revision < 0 || other.Revision == 0))
              return true;  //comparing 1.2.3 to 1.2.3 or 1.2.3.0

            if (version.Revision == other.Revision)
              return true;  //comparing 1.2.3.4 to 1.2.3.4
          }
        }
      return false;
    }
  }
}
