/*
 * Declares the two script hooks a sequence offers. The error alert takes the failing block's name
 * and message and returns a bool, which Execute reads as whether the error was handled. The
 * postscript takes no arguments and runs at the end of Execute. A new array is built on each call.
 */
namespace Cognex.Designer.Sequences.Internal
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Functions;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Designer.Internal.LogicDesigner;
    using Cognex.Designer.Scripting;

    public partial class Sequence 
    {
        protected ScriptablePoint[] GetScriptPoints()
        {
            var onExecuteInternalSP = new ScriptablePoint(
                        Strings.ExecutionErrorAlertScriptName,
                        Strings.ExecutionErrorAlertScriptName,
                        null,
                        new[]
                        {
                            new ArgumentDescriptor("blockName", typeof(string)),
                            new ArgumentDescriptor("message", typeof(string))
                        },
                        typeof(bool));

            var postExecuteInternalSP = new ScriptablePoint(
                        Strings.PostscriptMethodName,
                        Strings.PostscriptDisplayName,
                        null);

            return new[] { onExecuteInternalSP, postExecuteInternalSP };
        }
    }
}
