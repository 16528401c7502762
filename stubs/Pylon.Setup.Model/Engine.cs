// Stands in for the installer engine (the host that loads a bootstrapper application and runs it) as the setup model's
// Burn wrapper reaches it: the command it was started with, its variables and log, and the requests Detect, Plan,
// Apply and Quit. A plain engine: it installs nothing; it records each request and answers on its own thread with
// success (no package is found installed, none is planned or applied).
using System;
using System.Collections.Generic;
using System.Threading;
using Pylon.Setup.Model.Engine;

namespace Pylon.Setup.Engine.Burn
{
    public enum LaunchAction
    {
        Unknown,
        Help,
        Layout,
        Uninstall,
        Install,
        Modify,
        Repair,
    }

    public enum Display
    {
        Unknown,
        Embedded,
        None,
        Passive,
        Full,
    }

    public class Engine
    {
        private readonly object gate = new object();

        public Engine(LaunchAction action, Display display, string commandLine)
        {
            Action = action;
            Display = display;
            CommandLine = commandLine;
        }

        public LaunchAction Action { get; }

        public Display Display { get; }

        public string CommandLine { get; }

        public IDictionary<string, string> Variables { get; } = new Dictionary<string, string>();

        /// <summary>What the engine was asked, in order ("Detect", "Plan Install", "Apply", "Quit 0").</summary>
        public List<string> Requests { get; } = new List<string>();

        public List<string> LogLines { get; } = new List<string>();

        public int? ExitCode { get; private set; }

        public event EventHandler<DetectCompleteEventArgs> DetectComplete;

        public event EventHandler<PlanCompleteEventArgs> PlanComplete;

        public event EventHandler<ApplyCompleteEventArgs> ApplyComplete;

        public event EventHandler<ExecuteProgressEventArgs> ExecuteProgress;

        public event EventHandler<PlanPackageCompleteEventArgs> PlanPackageComplete;

        public event EventHandler<ExecutePackageBeginEventArgs> ExecutePackageBegin;

        public void Log(LogLevel level, string message)
        {
            lock (gate)
            {
                LogLines.Add(level + ": " + message);
            }
        }

        public void Detect()
        {
            Record("Detect");
            OnEngineThread(() => DetectComplete?.Invoke(this, new DetectCompleteEventArgs(0)));
        }

        public void Plan(LaunchAction action)
        {
            Record("Plan " + action);
            OnEngineThread(() => PlanComplete?.Invoke(this, new PlanCompleteEventArgs(0)));
        }

        public void Apply(IntPtr hwndParent)
        {
            Record("Apply");
            OnEngineThread(() => ApplyComplete?.Invoke(this, new ApplyCompleteEventArgs(0, ApplyRestart.None)));
        }

        public void Quit(int exitCode)
        {
            Record("Quit " + exitCode);
            ExitCode = exitCode;
        }

        private void Record(string request)
        {
            lock (gate)
            {
                Requests.Add(request);
            }
        }

        private static void OnEngineThread(Action callback)
        {
            new Thread(() => callback()) { IsBackground = true, Name = "engine" }.Start();
        }
    }
}
