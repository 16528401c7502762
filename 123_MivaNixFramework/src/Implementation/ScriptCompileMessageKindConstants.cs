/*
 * Lists four compile message kinds, with values rising from Hidden at 0 to Error at 3.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
namespace MivaNix.Framework.Implementation {
public enum ScriptCompileMessageKindConstants
{
Hidden = 0,
Info = 1,
Warn = 2,
Error = 3,
}
}
