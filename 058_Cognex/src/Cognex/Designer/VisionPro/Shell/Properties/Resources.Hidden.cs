// The obfuscated getters of this part's resource texts (the callers name them by their hidden names only). Which
// resource each one reads is hidden with the string tables and is not decoded here: like the obfuscator runtime's
// lookups (stubs/ObfuscatorRuntime), each gives null.
namespace Cognex.Designer.VisionPro.Shell.Properties
{
    internal partial class Resources
    {
        internal static string Ayg5C3Ypt() => null;

        internal static string BIfw3FSvf() => null;

        internal static string C2kVQic3W() => null;

        internal static string DoJUEQIHw() => null;

        internal static string G9y9imeqd() => null;

        internal static string HwWLb8jcw() => null;

        internal static string KPA8ySdRA() => null;

        internal static string MpOAP9qdR() => null;

        internal static string ObN8bVTfx() => null;

        internal static string TlQDmyQVw() => null;

        internal static string VojPXchVB() => null;

        internal static string WMcIpWaLL() => null;

        internal static string XNiSoYJ6q() => null;

        internal static string Y734YOFyb() => null;

        internal static string cZGU4KFvF() => null;

        internal static string ejK6MFnYe() => null;

        internal static string m6J0jNg4q() => null;

        internal static string w8GM4h9oJ() => null;

        internal static string xKbsjS4KT() => null;

        internal static string yckkDH4J6() => null;
    }
}
