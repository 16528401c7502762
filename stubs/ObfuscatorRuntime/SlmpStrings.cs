// Stands in for the obfuscator's hidden string table that part 073's launcher SLMP settings view model reads its
// property and field names from (class AppStrings of its own namespace, read by index). Its encrypted data is not
// part of these sources and is not decoded or replaced here: each lookup gives null.

namespace Cognex.Launcher.Controls.ViewModels.SLMP
{
    public static class AppStrings
    {
        public static string Get(int index)
        {
            return null;
        }
    }
}
