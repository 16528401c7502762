// Stands in for an interface of the maker's assemblies whose name the obfuscator hid (part 433's display sender,
// DisplayTransmission.IDisplaySender, extends it). Its members are not part of these sources and no part calls them.

namespace PNkGZ8Li3cRmNjJOmM
{
    public interface R1JkgDFfBr1MiZquDt
    {
    }
}
