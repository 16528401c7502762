using System.Windows.Forms;

namespace Cognex.Explorer
{
    /// <summary>
    /// Provides a standard way for libraries to create tool windows within Explorer.
    /// </summary>
    public interface IToolWindowProvider
    {
        /// <summary>
        /// Provides a list of tool windows the library provides and site information for them.
        /// Should only return the list; may not initialize new objects
        /// </summary>
        ToolWindowInfo[] AvailableToolWindows { get; }
    }
}
