namespace Cognex.Designer.Utils
{
    /// <summary>
    /// Names the product is shown under. The legacy platform name is the one the older certificate handler wrote
    /// into its authority's subject (CN=Cognex).
    /// </summary>
    public static partial class Branding
    {
        public static readonly string LegacyPlatformName = "Cognex";
    }
}
