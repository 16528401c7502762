// Stands in for the obfuscator's hidden string table that part 109's audit-trail resource class reads its resource
// names from (class ResourceLookup of its Properties namespace, read by index). Its encrypted data is not part of
// these sources and is not decoded or replaced here: each lookup gives null.

namespace Cognex.Designer.AuditTrail.IDE.Properties
{
    public static class ResourceLookup
    {
        public static string gssVbKTvi1(int index)
        {
            return null;
        }
    }
}
