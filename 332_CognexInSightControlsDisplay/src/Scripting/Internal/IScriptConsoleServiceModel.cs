/*
 * Fetches the script console's lines asynchronously; EditorBrowsable Never hides it from
 * IntelliSense.
 */
namespace Cognex.InSight.Controls.Display.Scripting.Internal
{
    using System.ComponentModel;
    using System.Threading.Tasks;

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal interface IScriptConsoleServiceModel
    {
        Task<string[]> GetConsoleLines();
    }
}
