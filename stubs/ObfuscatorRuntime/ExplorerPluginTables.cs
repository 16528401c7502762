// Stands in for the hidden string tables, resource lookups and start-up hook that the obfuscator put into part 058's
// explorer plug-in controllers. Their data are not part of these sources and are not decoded or replaced here: each
// lookup gives null and each hook does nothing. Tables whose names other parts' classes bear stand in the caller's own
// namespace.

namespace NOu8gY4pgR2M51mmeL
{
    public static class wDWZdj6pxYgOpJpnTJ
    {
        public static object HdrnxCdr1(string name) => null;
    }
}

namespace PluginActions.ResourceStrings
{
    public static class tnxF4MOcrxWMXs7QVq
    {
        public static string LT1xESB2D(int index) => null;
    }
}

namespace PluginActions.ResourceLoader
{
    public static class yURQc87kI8WFcDVEVc
    {
        public static object XnVsjABpI(string name) => null;

        public static object VwTCmDWYx(string name) => null;
    }
}

namespace PluginActions.Bootstrapper
{
    public static class okPmSSWa80XolaetFi
    {
        public static void RfkKh9Tze8mFo()
        {
        }
    }
}

namespace PluginActions.IconResources
{
    public static class ynNJ7PwDNOctN6QEUK
    {
        public static object etY2IcRvA(string name) => null;
    }
}

namespace StringTables
{
    public static class LocalizedStrings
    {
        public static string tlYEtM0Fs(int index) => null;
    }
}

namespace RuntimeSupport
{
    public static class TraceSupport
    {
        public static void YWMlZnPz0KY4t()
        {
        }
    }
}

namespace ExplorerPlugin.ResourceProvider
{
    public static class ImageLoader
    {
        public static object UDmWmkaHS(string name) => null;
    }
}

// The callers name this table Strings.StringLookup, and a class Strings of the global namespace (part 120) would hide
// a namespace Strings; so the table stands in each caller's own namespace.
namespace TargetActions.Strings
{
    public static class StringLookup
    {
        public static string nlV5E23d9(int index) => null;
    }
}

namespace TargetManagement.Strings
{
    public static class StringLookup
    {
        public static string nlV5E23d9(int index) => null;
    }
}

namespace ImageResources.Strings
{
    public static class StringLookup
    {
        public static string nlV5E23d9(int index) => null;
    }
}

// Part 055's hidden string tables (its ViDi cells' workspace ids and messages), named ResourceStrings.StringTable by
// callers in the namespaces below Cognex.Designer.Spreadsheet.ViDi.IDE; a namespace ResourceStrings of the global
// namespace would hide other parts' classes of that name. Empty: each lookup gives null.
namespace Cognex.Designer.Spreadsheet.ViDi.IDE.ResourceStrings
{
    public static class StringTable
    {
        public static string TkjBg7Hqw1(int index) => null;

        public static string GetString(int index) => null;
    }
}
