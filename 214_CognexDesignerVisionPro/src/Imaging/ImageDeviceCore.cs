// The image library's device base (namespace Cognex.Designer.Imaging): no part holds it; written with
// the members that the cameras of 214 and 278 and the output bindings of 308 use.
using System;
using System.Threading;
using Cognex.Designer.Devices;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Imaging
{
    /// <summary>
    /// A device that acquires images: its results go out through named outputs (pins and tags), and it
    /// runs the scripts attached to its script points.
    /// </summary>
    public abstract class ImageDeviceCore : Device, IScriptableObject
    {
        private readonly ScriptObjectCollection scripts = new ScriptObjectCollection();
        private int acquiring;

        protected ImageDeviceCore()
        {
            Outputs = new OutputManager(this);
            scripts.ScriptsModified += (s, e) => ScriptsModified?.Invoke(this, e);
        }

        /// <summary>Raised when the device has an acquisition ready to be completed.</summary>
        public event EventHandler Acquired;

        /// <summary>Raised when the device lost an acquisition because the queue was full.</summary>
        public event EventHandler Overrun;

        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        /// <summary>The named outputs (pins and tags) that acquisitions are published through.</summary>
        public OutputManager Outputs { get; }

        /// <summary>The output pins of the device seen as a block.</summary>
        public PinCollection OutputPins { get; } = new PinCollection();

        /// <summary>True while an acquisition asked for through <see cref="Acquire"/> runs.</summary>
        public bool IsAcquiringImage => Volatile.Read(ref acquiring) > 0;

        public ScriptablePoint[] ScriptPoints => GetScriptPoints();

        /// <summary>The device's lock: acquisition and its settings are changed under it.</summary>
        protected object Lock { get; } = new object();

        /// <summary>Runs the device as a block of a sequence.</summary>
        public void Execute() => ExecuteBlock();

        /// <summary>Acquires one image now (editor or script); block runs are skipped meanwhile.</summary>
        public void Acquire()
        {
            Interlocked.Increment(ref acquiring);
            try
            {
                ManualAcquire();
            }
            finally
            {
                Interlocked.Decrement(ref acquiring);
            }
        }

        /// <summary>Publishes a value loaded for simulation, then lets the device adjust it.</summary>
        public void LoadSimulationValue(NamedOutput namedOutput) => OnSimulationValueLoaded(namedOutput);

        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition) =>
            scripts.AttachScript(scriptName, script, scriptDefinition);

        public void DetachScript(string scriptName) => scripts.DetachScript(scriptName);

        public IScriptDefinition GetDefinition(string scriptName) => scripts.GetDefinition(scriptName);

        public IScriptObject GetScript(string scriptName) => scripts.GetScript(scriptName);

        public object RunScript(string scriptName, params object[] args) => scripts.RunScript(scriptName, args);

        protected abstract void ExecuteBlock();

        protected abstract void ManualAcquire();

        protected virtual ScriptablePoint[] GetScriptPoints() => new ScriptablePoint[0];

        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            scripts.ScriptOwnerHandle = Handle;
            // Outputs added before the device had a handle get their tags registered now.
            Outputs.RegisterAll();
        }

        /// <summary>Called after a simulation value was loaded for one of the outputs.</summary>
        protected virtual void OnSimulationValueLoaded(NamedOutput namedOutput)
        {
        }

        protected void RaiseAcquiredEvent() => Acquired?.Invoke(this, EventArgs.Empty);

        protected void RaiseOverrunEvent() => Overrun?.Invoke(this, EventArgs.Empty);
    }
}
