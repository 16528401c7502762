// Namespaces that this part's files import with a using directive and that no part declares.
// COGWIN is the engine's native glue namespace (its COM and window helpers): the engine wrappers and
// the COM factory import it, and use no type from it (IClassFactory and _GUID are global types).
namespace COGWIN
{
}
