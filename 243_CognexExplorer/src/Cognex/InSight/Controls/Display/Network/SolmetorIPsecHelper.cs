// Stands in for the helper that reads and writes the PC's own IPsec policy (Windows' IPsec policy store), which the
// explorer's IPsec options page exports to a file and imports from one. That store is part of Windows and is not
// to be had here: each call refuses with NotSupportedException, which the page reports as a failed export/import.
using System;

namespace Cognex.InSight.Controls.Display.Network
{
    /// <summary>
    /// Exports and imports the PC's IPsec policy (the explorer's IPsec options page).
    /// </summary>
    internal static class SolmetorIPsecHelper
    {
        /// <summary>Saves the PC's IPsec policy to the file; refuses here (no Windows IPsec policy store).</summary>
        public static void ExportWindowsIPsec(string filename)
        {
            throw new NotSupportedException("The Windows IPsec policy store is not available on this system: nothing was exported to " + filename + ".");
        }

        /// <summary>Replaces the PC's IPsec policy with the one saved in the file; refuses here (no Windows IPsec policy store).</summary>
        public static void ImportWindowsIPsec(string filename)
        {
            throw new NotSupportedException("The Windows IPsec policy store is not available on this system: nothing was imported from " + filename + ".");
        }
    }
}
