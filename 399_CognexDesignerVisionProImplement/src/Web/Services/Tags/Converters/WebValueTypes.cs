namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags.Converters
{
    /// <summary>
    /// The web type names the tag converters give their clients (the basic converter's own are "Bool", "Number"...);
    /// a view tag goes to the web as a link to its stored view.
    /// </summary>
    internal static class WebValueTypes
    {
        public const string Url = "Url";
    }
}
