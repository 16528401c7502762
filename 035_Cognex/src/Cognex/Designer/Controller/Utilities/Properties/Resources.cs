namespace Cognex.Designer.Controller.Utilities.Properties
{
    /// <summary>
    /// The controller utilities' strings (texts read from their names).
    /// </summary>
    internal static class Resources
    {
        internal static string ManageProjects => "Manage Projects";
    }
}
