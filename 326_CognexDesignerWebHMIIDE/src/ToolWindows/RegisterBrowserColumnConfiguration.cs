// Column sets for RegisterBrowserFlatTree.ColumnConfiguration (a comma-separated list of column ids), named by the
// web page browser (no part holds them).
namespace Cognex.Designer.IDE.Controls
{
    public static class RegisterBrowserColumnConfiguration
    {
        /// <summary>No columns: the browser shows its tree only.</summary>
        public const string None = "";
    }
}
