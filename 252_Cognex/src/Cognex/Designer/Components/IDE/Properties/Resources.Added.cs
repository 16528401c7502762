namespace Cognex.Designer.Components.IDE.Properties
{
    public partial class Resources
    {
        // The component summary's labels, read like the others through ResourceManager.
        public static string SummaryComponentName => ResourceManager.GetString("SummaryComponentName", resourceCulture);

        public static string SummaryComponentType => ResourceManager.GetString("SummaryComponentType", resourceCulture);

        // The labels of the user component node's description (ComponentNodes/ComponentParameterNode.cs).
        public static string Name => ResourceManager.GetString("Name", resourceCulture);

        public static string Type => ResourceManager.GetString("Type", resourceCulture);

        public static string PropertyStatus => ResourceManager.GetString("PropertyStatus", resourceCulture);

        public static string Undefined => ResourceManager.GetString("Undefined", resourceCulture);
    }
}
