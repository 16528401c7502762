using System;

namespace Cognex.Segmenter.Client.Tool
{
    /// <summary>
    /// Only the tool id is carried.
    /// </summary>
    public class ClassesUpdatedArgs : EventArgs
    {
        // Web Tooledit backend hardcodes this to camelCase
        public string toolId { get; set; }  
    }
}
