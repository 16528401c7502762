// The remote library's internal strings that UriExtensions reads: the two URI schemes it tells apart, spelt as the
// other copy of UriExtensions (Cognex.Designer.Remote.cs) spells them.
namespace Cognex.Designer.Remote.Internal
{
    internal static class Resources
    {
        public const string UriSchemeFtp = "ftp";

        public const string UriSchemeFile = "file";
    }
}
