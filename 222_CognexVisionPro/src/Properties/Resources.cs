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
    }
}
