namespace Cognex.Explorer.Views.UserTarget
{
    /// <summary>
    /// The pattern ManualTargetWindow checks an address against before IPAddress.TryParse (so that no
    /// IPv6 address is made from the text).
    /// </summary>
    internal static class Constants
    {
        // value not in the sources: four dot-separated groups of one to three digits, as the name says
        public const string IPV4AddressRegexPattern = @"^\d{1,3}(\.\d{1,3}){3}$";
    }
}
