namespace Cognex.VisionPro.Properties
{
    /// <summary>
    /// The control library's images (its .resx is in no part): each is looked up by name in the resource set
    /// "Cognex.VisionPro.Properties.Resources"; where that set is not embedded the image reads as null (a form then
    /// keeps its default icon).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Cognex.VisionPro.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        private static object GetObject(string name)
        {
            try
            {
                return ResourceManager.GetObject(name, Culture);
            }
            catch (global::System.Resources.MissingManifestResourceException)
            {
                return null;
            }
        }

        /// <summary>The tool box icon (the floating channels window of the data analysis edit).</summary>
        internal static global::System.Drawing.Icon Toolbox => (global::System.Drawing.Icon)GetObject("Toolbox");
        /// <summary>The display tool strip's button icon for pointer (select) mode.</summary>
        internal static global::System.Drawing.Icon pointer => (global::System.Drawing.Icon)GetObject("pointer");
        /// <summary>The display tool strip's button icon for pan mode (open hand).</summary>
        internal static global::System.Drawing.Icon handopen => (global::System.Drawing.Icon)GetObject("handopen");
        /// <summary>The display tool strip's button icon for zoom in.</summary>
        internal static global::System.Drawing.Icon zoomin => (global::System.Drawing.Icon)GetObject("zoomin");
        /// <summary>The display tool strip's button icon for zoom out.</summary>
        internal static global::System.Drawing.Icon zoomout => (global::System.Drawing.Icon)GetObject("zoomout");
        /// <summary>The display tool strip's button icon for fit the image to the display.</summary>
        internal static global::System.Drawing.Icon fit => (global::System.Drawing.Icon)GetObject("fit");
        /// <summary>The display tool strip's button icon for zoom to 100%.</summary>
        internal static global::System.Drawing.Icon zoom100 => (global::System.Drawing.Icon)GetObject("zoom100");
        /// <summary>The display tool strip's button icon for the pixel grid.</summary>
        internal static global::System.Drawing.Icon grid => (global::System.Drawing.Icon)GetObject("grid");
        /// <summary>The display tool strip's button icon for the sub-pixel grid.</summary>
        internal static global::System.Drawing.Icon subgrid => (global::System.Drawing.Icon)GetObject("subgrid");
        /// <summary>The line-scan plus edit's picture of the encoder direction from the laser towards the lens.</summary>
        internal static global::System.Drawing.Bitmap laser2lens => (global::System.Drawing.Bitmap)GetObject("laser2lens");
        /// <summary>The line-scan plus edit's picture of the encoder direction from the lens towards the laser.</summary>
        internal static global::System.Drawing.Bitmap lens2laser => (global::System.Drawing.Bitmap)GetObject("lens2laser");
        /// <summary>The QuickBuild splash panel's background picture (part 094).</summary>
        internal static global::System.Drawing.Bitmap Splash => (global::System.Drawing.Bitmap)GetObject("Splash");
    }
}
