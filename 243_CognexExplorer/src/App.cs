using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace Cognex.Explorer
{
    /// <summary>
    /// The explorer's application (its App.xaml is not in the sources): a restart, which the language
    /// settings offer so that a new language takes effect.
    /// </summary>
    internal static class App
    {
        /// <summary>Starts the explorer again with the same arguments and shuts this instance down.</summary>
        public static void Restart()
        {
            var args = System.Environment.GetCommandLineArgs().Skip(1).Select(a => "\"" + a + "\"");
            Process.Start(Assembly.GetEntryAssembly().Location, string.Join(" ", args));
            Application.Current?.Shutdown();
        }
    }
}
