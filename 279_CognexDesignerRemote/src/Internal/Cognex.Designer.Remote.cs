/*
 * Holds two groups of helpers for the Designer remote layer. SystemFunctions publishes static
 * controller functions under the "InSightControllerFunctions" tag, grouped by Category into
 * system, file and date-time sets. Their bodies return fixed values or do nothing, and Now is the
 * only one that reads the real clock. UriExtensions classifies a Uri as FTP or file by its scheme
 * and derives a project name from it. For file URIs the name comes from an .idz file or a folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Remote.Modes.Internal;
using Cognex.Diagnostics;

namespace Cognex.Designer.Remote.Internal
{
  /// <summary>
  /// Each method carries both the Published tag and a Category such as "System.File", so the
  /// attributes, not the bodies, define the set of names and signatures being exposed.
  /// </summary>
  public class SystemFunctions
  {
    [Category("System")]
    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    public static double GetUptimeMilliseconds()
    {
      return 0.0;
    }

    [Category("System")]
    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    public static SysReport GetSysReport()
    {
      return null;
    }

    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    [Category("System.File")]
    public static void WriteText(string filepath, string text)
    {
    }

    [Category("System.File")]
    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    public static void AppendText(string filepath, string text)
    {
    }

    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    [Category("System.File")]
    public static void Delete(string filepath)
    {
    }

    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    [Category("System.File")]
    public static bool Exists(string filepath)
    {
      return false;
    }

    [Category("System.File")]
    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    public static string[] DirList(string directory, string extension)
    {
      return null;
    }

    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    [Category("System.DateTime")]
    public static DateTime Now()
    {
      // Returns the local time of the machine running this code, not the controller's clock.
      return DateTime.Now;
    }

    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    [Category("System.DateTime")]
    public static void SetSystemClock(DateTime date)
    {
    }

    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    [Category("System.DateTime")]
    public static Collection GetSupportedTimeZones(int tzFilter)
    {
      return null;
    }

    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    [Category("System.DateTime")]
    public static string GetTimeZone()
    {
      return null;
    }

    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    [Category("System.DateTime")]
    public static void SetTimeZone(string zone)
    {
    }

    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    [Category("System.DateTime")]
    public static bool GetNtpEnabled()
    {
      return false;
    }

    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    [Category("System.DateTime")]
    public static void SetNtpEnabled(bool enabled)
    {
    }

    [Category("System.DateTime")]
    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    public static bool GetNtpUseDhcp()
    {
      return false;
    }

    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    [Category("System.DateTime")]
    public static void SetNtpUseDhcp(bool enabled)
    {
    }

    [Category("System.DateTime")]
    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    public static Collection GetNtpServers()
    {
      return null;
    }

    [Category("System.DateTime")]
    [Cognex.Designer.Core.Published("InSightControllerFunctions")]
    public static void SetNtpServers(Collection servers)
    {
    }
  }

  public static class UriExtensions
  {
    public static bool IsFtp(this Uri path)
    {
      return path.Scheme == "ftp";
    }

    public static bool IsFile(this Uri path)
    {
      return path.Scheme == "file";
    }

    /// <summary>
    /// Returns an empty string for null input and for any scheme other than file or ftp, so callers
    /// never get null back.
    /// </summary>
    public static string GetProjectName(this Uri projectPath)
    {
      if (projectPath == null)
        return string.Empty;
      string str = projectPath.Scheme;
      if (!(str == "file"))
      {
        if (!(str == "ftp"))
          return string.Empty;
        return projectPath.LocalPath.TrimEnd('/').Split('/').Last();
      }
      FileInfo fileInfo = new FileInfo(projectPath.LocalPath);
      // The extension check ignores case, so "C:\p\Line1.IDZ" gives "Line1" without the extension.
      if (!(fileInfo.Extension.ToLowerInvariant() == ".idz"))
        return Path.GetFileName(projectPath.LocalPath.TrimEnd('\\'));
      return Path.GetFileNameWithoutExtension(fileInfo.Name);
    }
  }
}
