/*
 * Outcome of an ImageImporter call: a Success flag, the images read, and an error text that starts
 * empty.
 */
using System.Collections.Generic;

namespace Cognex.VisionProUI.Controls.Internal.Utils
{
    public class LoadImageResult
    {
        public bool Success { get; set; }
        public List<ImportedImage> ImportedImages { get; set; } = new List<ImportedImage>();
        public string ErrorMessage { get; set; } = string.Empty;
    }
}
