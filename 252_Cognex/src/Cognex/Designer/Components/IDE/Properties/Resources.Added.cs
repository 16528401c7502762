namespace Cognex.Designer.Components.IDE.Properties
{
    public partial class Resources
    {
        // The component summary's labels, read like the others through ResourceManager.
        public static string SummaryComponentName => ResourceManager.GetString("SummaryComponentName", resourceCulture);

        public static string SummaryComponentType => ResourceManager.GetString("SummaryComponentType", resourceCulture);
    }
}
