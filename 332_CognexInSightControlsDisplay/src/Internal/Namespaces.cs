// A namespace that this part's files import with a using directive and that no part declares (the explorer's
// script commands); the files use no type from it.
namespace Cognex.InSight.Explorer.ScriptCmds
{
}
