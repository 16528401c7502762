// Namespaces that 201's and 267's files import with a using directive and that no part declares; the files
// use no type from them.
namespace Cognex.VisionPro.Implementation.InternalUtils
{
}

namespace Cognex.VisionPro.CorePlus.Implementation
{
}

namespace Cognex.VisionPro.Exceptions.Database
{
}
