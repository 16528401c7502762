namespace Cognex.InSight.ViDi.PC.Emulator.Properties
{
    /// <summary>
    /// The emulator's string table (its .resx is in no part): each key is looked up in the resource set
    /// "Cognex.InSight.ViDi.PC.Emulator.Properties.Resources"; the texts are not in the sources.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Cognex.InSight.ViDi.PC.Emulator.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string SelectDirectory => ResourceManager.GetString("SelectDirectory", Culture);
    }
}
