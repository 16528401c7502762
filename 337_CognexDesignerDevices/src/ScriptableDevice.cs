using System;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Devices
{
    /// <summary>
    /// Type represents a device with scriptable behavior.
    /// </summary>
    public abstract class ScriptableDevice : GateDevice, IScriptableObject
    {
        #region Fields

        private readonly ScriptObjectCollection scripts;

        #endregion

        #region Events

        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptableDevice"/> class.
        /// </summary>
        protected ScriptableDevice()
        {
            // Keeps script execution in step with the Enabled state. Only changes are forwarded,
            // so the Enabled value at construction is not copied here.
            EnabledChanged += handleEnabledChanged;
            scripts = new ScriptObjectCollection();
            // Re-raises collection changes with this device as sender, so listeners subscribe to
            // the device rather than to the collection.
            scripts.ScriptsModified += scriptsModified;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the Scripting Points.
        /// </summary>
        /// <returns> List of scripting points. </returns>
        public ScriptablePoint[] ScriptPoints
        {
            get
            {
                // Calls the virtual method on every read, with no caching.
                return this.GetScriptPoints();
            }
        }
        
        /// <summary>
        /// Gets the Scripts Collection.
        /// </summary>
        public ScriptObjectCollection Scripts
        {
            get
            {
                // Always the same instance for the device's lifetime, since the field is readonly.
                return this.scripts;
            }
        }

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Attach a script to the specified parameter.
        /// </summary>
        /// <param name="scriptDefinition"> The script UI. </param>
        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            this.Scripts.AttachScript(scriptName, script, scriptDefinition);
        }

        /// <summary>
        /// Detaches the script from the specified parameter.
        /// </summary>
        public void DetachScript(string scriptName)
        {
            this.Scripts.DetachScript(scriptName);
        }

        /// <summary>
        /// Returns the script definition for the specified parameter.
        /// </summary>
        public IScriptDefinition GetDefinition(string scriptName)
        {
            return this.Scripts.GetDefinition(scriptName);
        }

        /// <summary>
        /// Gets the script object (IScriptableObject) associated with this parameter
        /// </summary>
        /// <param name="scriptName"> Parameter whose IScriptableObject is to be returned. </param>
        /// <returns> The script. </returns>
        public IScriptObject GetScript(string scriptName)
        {
            return this.Scripts.GetScript(scriptName);
        }

        /// <summary>
        /// Runs the script on the specified parameter.
        /// </summary>
        /// <param name="scriptName">The script name.</param>
        /// <param name="args"> The args. </param>
        /// <returns> Result of the run. </returns>
        public object RunScript(string scriptName, params object[] args)
        {
            // When called with no extra arguments, args is an empty array.
            return this.Scripts.RunScript(scriptName, args);
        }

        #endregion

        #region Protected

        /// <summary>
        /// Gets the Scripting Points.
        /// </summary>
        /// <returns> List of scripting points. </returns>
        protected virtual ScriptablePoint[] GetScriptPoints()
        {
            // The default is an empty array, never null. Subclasses override this to expose their
            // points, and a new array is built on each call.
            return new ScriptablePoint[] {};
        }

        /// <summary>
        /// Scripts get this device's Handle as their owner only after registration completes.
        /// Scripts attached earlier have no owner handle until then.
        /// </summary>
        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            Scripts.ScriptOwnerHandle = Handle;
        }
        #endregion

        #region Events

        private void scriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            // With no subscribers the delegate is null, so the check is needed.
            if (ScriptsModified != null)
            {
                ScriptsModified(this, e);
            }
        }
        
        #endregion

        #region Event Handlers
        
        private void handleEnabledChanged(object sender, EventArgs e)
        {
            // Runs on every EnabledChanged raise and copies the current Enabled value.
            Scripts.ScriptsEnabled = Enabled;
        }

        #endregion

        #endregion
    }
}
