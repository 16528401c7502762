/*
 * Extends console access with loading, writing, executing, and saving or backing out a sensor
 * script. It also validates expression arguments and reads the last result. Among its own members,
 * only WriteScript is asynchronous.
 */
namespace Cognex.InSight.Controls.Display.Scripting.Internal
{
    using System.ComponentModel;
    using System.Threading.Tasks;
    using Cognex.Common;

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal interface IScriptServiceModel : IScriptConsoleServiceModel
    {
        string SensorName { get; }

        string ExpressionArguments { get; set; }

        bool IsValid { get; }

        string LoadScript();

        Task WriteScript(string script);

        string GetLastResult();

        void Save();

        void Backout();

        Result<string, string> ExecuteScript();

        bool AreArgumentsValid(string expressionArgs);
    }
}
