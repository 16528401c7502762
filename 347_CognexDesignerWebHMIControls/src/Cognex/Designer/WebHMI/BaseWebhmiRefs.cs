namespace Cognex.Designer.WebHMI
{
    /// <summary>
    /// The reference strings the web HMI shares: the content type that marks a Ref as a View (View,
    /// ViewTypeConverter) and the start of a component's Url (EditGraphicInfo).
    /// </summary>
    public static class BaseWebhmiRefs
    {
        public const string ViewContentType = "text/x-webhmi-view";

        public const string ComponentUrlBase = "components/";
    }
}
