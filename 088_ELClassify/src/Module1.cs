/*
 * Two static helpers for VisionPro code. One decides whether a change event on a graphic reports a
 * relevant change by masking its state flags, with its own masks for polygons and general
 * contours. The other resolves a ".cbd" file name to an existing path, looking beside the running
 * assembly first and then in the VisionPro bin folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

internal class Module1
{
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShapeOrRegionGeometryChanged(object sender, CogChangedEventArgs args)
    {
        // With no flag bit set outside this mask, nothing relevant changed, whatever the sender.
        if ((args.StateFlags & -262143L) == 0L)
        {
            return false;
        }

        Type senderType = sender.GetType();
        // The exact type comparison means subclasses skip the polygon and contour masks and return
        // true.
        if (senderType == typeof(CogPolygon) && (args.StateFlags & -123145302310913L) == 0L)
        {
            return false;
        }

        if (senderType == typeof(CogGeneralContour) && (args.StateFlags & -1924145348609L) == 0L)
        {
            return false;
        }

        return true;
    }

    internal static string FullPathToCBDFile(string fileName)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            throw new ArgumentNullException("fileName");
        }

        // The check is case-sensitive, so a name ending in ".CBD" is rejected.
        if (!fileName.EndsWith(".cbd"))
        {
            throw new ArgumentException("fileName");
        }

        string pathBesideAssembly = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), fileName);
        if (File.Exists(pathBesideAssembly))
        {
            return pathBesideAssembly;
        }

        string pathInBinFolder = Path.Combine(CogStaticUtilities.GetVisionProBinPath(), fileName);
        if (File.Exists(pathInBinFolder))
        {
            return pathInBinFolder;
        }

        // Only the bin-folder path is reported, even though both locations were tried.
        throw new FileNotFoundException(pathInBinFolder);
    }
}
