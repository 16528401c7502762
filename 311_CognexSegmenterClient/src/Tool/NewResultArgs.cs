using System;

namespace Cognex.Segmenter.Client.Tool
{
    /// <summary>
    /// Only the tool id is carried; it tells which tool produced the new result.
    /// </summary>
    public class NewResultArgs : EventArgs
    {
        // Web Tooledit backend hardcodes this to camelCase
        public string toolId { get; set; }
    }
}
