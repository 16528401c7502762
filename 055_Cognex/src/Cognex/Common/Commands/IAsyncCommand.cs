using System.Threading.Tasks;
using System.Windows.Input;

namespace Cognex.Common.Commands
{
    /// <summary>
    /// A command whose work is asynchronous: callers that must wait for it use <see cref="ExecuteAsync"/>.
    /// </summary>
    public interface IAsyncCommand : ICommand
    {
        /// <summary>Runs the command's work; the task completes when the work does.</summary>
        Task ExecuteAsync(object parameter);
    }
}
