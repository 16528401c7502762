// Part 213's hidden string table that its script assembly cache reads the documentation file's extension from
// (ResourceStrings.kJOj5yeaNQP5AmmWPJ, read by index). Its encrypted data is not part of these sources and is not
// decoded here: the table is empty, so each lookup gives null. It is declared in the caller's namespace so that a
// namespace ResourceStrings of the global namespace does not hide other parts' classes of that name.
namespace AssemblyLoading.ResourceStrings
{
    public static class kJOj5yeaNQP5AmmWPJ
    {
        public static string nEcOhq8M8P(int index) => null;
    }
}
