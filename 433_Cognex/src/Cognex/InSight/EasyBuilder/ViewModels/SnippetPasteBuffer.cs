namespace Cognex.InSight.EasyBuilder.ViewModels
{
    using System;
    using System.Linq;

    /// <summary>
    /// Reads a job-builder tool out of its snippet's paste buffer.
    /// </summary>
    public static class SnippetPasteBuffer
    {
        /// <summary>
        /// The tool's name: the first part of the first cell name of the form "tool.cell", without the local marker;
        /// null when no cell is named so.
        /// </summary>
        public static string GetToolName(PasteBuffer pasteBuffer)
        {
            foreach (PasteBufferCell cell in pasteBuffer.Cells)
            {
                string[] parts = cell.Name?.Split('.');
                if (parts == null || parts.Length != 2)
                {
                    continue;
                }

                string toolName = parts[0];
                string marker = EzSnippet.LocalMarker;
                if (!string.IsNullOrEmpty(marker) && toolName.StartsWith(marker, StringComparison.Ordinal))
                {
                    toolName = toolName.Substring(marker.Length);
                }

                return toolName;
            }

            return null;
        }

        /// <summary>
        /// The tool's cell of that (unqualified) name; null when the buffer has none, unless
        /// <paramref name="required"/>, which throws.
        /// </summary>
        public static PasteBufferCell GetCellInTool(PasteBuffer pasteBuffer, string cellName, bool isLocal, bool required)
        {
            string fullName = EzSnippet.AssembleFullCellName(GetToolName(pasteBuffer), cellName, isLocal);
            PasteBufferCell cell = pasteBuffer.Cells.FirstOrDefault(c => c.Name == fullName);
            if (cell == null && required)
            {
                throw new ArgumentException("The snippet holds no cell " + fullName + ".", nameof(cellName));
            }

            return cell;
        }
    }
}
