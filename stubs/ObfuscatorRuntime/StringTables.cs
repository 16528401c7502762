// Stands in for the obfuscator's hidden string tables, which the shipped assemblies held as encrypted data and read back
// by index. That data is not part of these sources and is not decoded or replaced here: every table is empty, so each
// lookup gives null, and a caller that compares an argument with such a string never matches it.

namespace Security.Checks
{
    public static class AssemblyGuard
    {
        public static string LookupString(int index)
        {
            return null;
        }
    }
}

namespace Kp26Y9pRhjTkaDMbQf
{
    public static class lgvYpDQDLI7JGr2kAt
    {
        public static string UFI7dcPad(int index)
        {
            return null;
        }
    }
}

namespace WfLdpnpiGp80YAZgSO
{
    public static class W5bl4shtWuxVc6ChtC
    {
        public static string CweoCxHgb(int index)
        {
            return null;
        }
    }
}

namespace dg3ypDAonQcOidMs0w
{
    public static class WP6RZJql8gZrNhVA9v
    {
        public static string L3hoFlcqP6(int index)
        {
            return null;
        }
    }
}
