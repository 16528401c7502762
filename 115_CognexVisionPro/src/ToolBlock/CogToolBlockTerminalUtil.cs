using System;

namespace Cognex.VisionPro.ToolBlock
{
    /// <summary>
    /// Reads the terminal ID out of a path into a tool block's terminals. A terminal's path is the
    /// collection's prefix ("Inputs.", "Outputs." or none) followed by Item["ID"], then the value's
    /// path, for example Inputs.Item["5f3c…"].Value.(System.Double).
    /// </summary>
    public static class CogToolBlockTerminalUtil
    {
        private const string ItemStart = "Item[\"";
        private const string ItemEnd = "\"]";

        /// <summary>The terminal ID in path, or null when path is not a terminal path under prefix.</summary>
        public static string GetToolBlockTerminalIDFromTerminalPath(string prefix, string path)
        {
            if (path == null) return null;
            string start = (prefix ?? string.Empty) + ItemStart;
            if (!path.StartsWith(start, StringComparison.Ordinal)) return null;
            int end = path.IndexOf(ItemEnd, start.Length, StringComparison.Ordinal);
            return end < 0 ? null : path.Substring(start.Length, end - start.Length);
        }

        /// <summary>The ID of the terminal that binding sets (its destination), or null when it sets none under prefix.</summary>
        public static string GetToolBlockTerminalIDFromDataBinding(string prefix, CogDataBinding binding)
        {
            return binding == null ? null : GetToolBlockTerminalIDFromTerminalPath(prefix, binding.DestinationPath);
        }
    }
}
