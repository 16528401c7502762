// The part's string table SR, with the one text its show-in-explorer menu item formats (no part holds it): the
// arguments by which Windows Explorer opens the folder of a file with that file selected.
namespace Cognex.Designer.Templates.IDE
{
    internal static class SR
    {
        /// <summary>Explorer's arguments for "open the folder of {0} and select it".</summary>
        public const string Explorer_ExplorerSelectArguments = "/select,\"{0}\"";
    }
}
