// Stands in for the setup model's Burn wrapper: the engine interface over the engine that started the bootstrapper
// application. It passes the engine's callbacks on, holds them while paused, and remembers a cancel and the restart
// state of the last apply.
using System;
using System.Threading;
using Pylon.Setup.Model.Application;
using Pylon.Setup.Model.Engine;

namespace Pylon.Setup.Engine.Burn
{
    public class BurnSetupEngine : ISetupEngine
    {
        private readonly ManualResetEvent running = new ManualResetEvent(true);

        public BurnSetupEngine(AbstractPylonBootstrapperApplication application)
        {
            Engine = application.Engine;
            Engine.ExecuteProgress += (s, e) => Pass(() => ExecuteProgress?.Invoke(this, e));
            Engine.PlanPackageComplete += (s, e) => Pass(() => PlanPackageComplete?.Invoke(this, e));
            Engine.ExecutePackageBegin += (s, e) => Pass(() => ExecutePackageBegin?.Invoke(this, e));
            Engine.ApplyComplete += (s, e) => Restart = e.Restart;
        }

        public Engine Engine { get; }

        public string ProductVariant => Variable("ProductVariant");

        public string BundleVersion => Variable("WixBundleVersion");

        public string LogFileName => Variable("WixBundleLog");

        public ApplyRestart Restart { get; private set; }

        public bool IsForceReboot { get; set; }

        public bool IsInstallRunning { get; set; }

        public bool IsCancelRequested { get; private set; }

        public event EventHandler<ExecuteProgressEventArgs> ExecuteProgress;

        public event EventHandler<PlanPackageCompleteEventArgs> PlanPackageComplete;

        public event EventHandler<ExecutePackageBeginEventArgs> ExecutePackageBegin;

        public void Log(LogLevel level, string format, params object[] args)
        {
            Engine.Log(level, args == null || args.Length == 0 ? format : string.Format(format, args));
        }

        public void PauseInstall()
        {
            running.Reset();
        }

        public void ResumeInstall()
        {
            running.Set();
        }

        public void CancelInstall()
        {
            IsCancelRequested = true;
        }

        private string Variable(string name)
        {
            string value;
            return Engine.Variables.TryGetValue(name, out value) ? value : null;
        }

        private void Pass(Action callback)
        {
            running.WaitOne();
            callback();
        }
    }
}
