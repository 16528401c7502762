// The engine's part for part 232's bootstrapper application: the engine (the stand-in of stubs/Pylon.Setup.Model)
// is started for a full-UI install with this program's command line, creates the application and runs it; when the
// application's window closes it prints what the engine was asked, in order, and ends with the exit code the
// application gave the engine.
using System;
using Pylon.Setup.Engine.Burn;
using Pylon.Setup.Redistributable.BA;

namespace Bootstrapper
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            var engine = new Engine(LaunchAction.Install, Display.Full, string.Join(" ", args));
            new PylonBootstrapperApplication().Start(engine);
            foreach (string line in engine.LogLines)
            {
                Console.Error.WriteLine(line);
            }
            foreach (string request in engine.Requests)
            {
                Console.WriteLine(request);
            }
            return engine.ExitCode ?? 0;
        }
    }
}
