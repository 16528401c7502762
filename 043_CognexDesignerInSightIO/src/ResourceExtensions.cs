namespace Cognex.Designer.InSight.IO
{
    /// <summary>
    /// Looks up this plug-in's localized texts by their resource key.
    /// </summary>
    public static class ResourceExtensions
    {
        public static string GetLocalizedText(string key)
        {
            return Properties.Resources.ResourceManager.GetString(key, Properties.Resources.Culture);
        }
    }
}
