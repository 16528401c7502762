// Namespaces that this part's files import with a using directive and that no part declares (the data binding
// node's colour views and utilities); the files use no type from them.
namespace MivaNix.Color.View
{
}

namespace MivaNix.Utility
{
}

// The property path selector's serialization imports (no type of them is used).
namespace MivaNix.Internal.Serialization.Converter
{
}

namespace MivaNix.Serialization
{
}
