/*
 * Holds one tip's text, link and the inclusive version range it applies to.
 */
using System;

namespace Cognex.Designer.VisionPro.Common.Internal
{
    internal class Tip
    {
        public Version MaxVersion { get; set; }
        public Version MinVersion { get; set; }
        public string Text { get; set; }
        public string Url { get; set; }
    }
}
