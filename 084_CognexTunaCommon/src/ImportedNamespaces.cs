// The settings and status files import these namespaces; none of their types is used by them,
// so the declarations alone are enough for their using directives.
namespace Cognex.Tuna.Common.Context
{
}

namespace Cognex.Tuna.Common.DataStructures.Binding
{
}

namespace Cognex.Tako.Common
{
}
