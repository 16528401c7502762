/*
 * Lists three script languages: CSharp is 0, VisualBasic is 1 and Python is 2.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
namespace MivaNix.Framework.Implementation {
public enum ScriptLanguageConstants
{
CSharp = 0,
VisualBasic = 1,
Python = 2,
}
}
