namespace Cognex.Designer.Sequences.Internal
{
    using System;
    using Cognex.Diagnostics.Logging;
    using Cognex.Designer.Scripting;
    using Cognex.Designer.Scripting.Internal;
    
    
    public partial class Sequence : IScriptableObject
    {
        
        private ScriptObjectCollection scripts;
        
        /// <summary>
        /// Gets the list of scripts with combined script definitions.
        /// </summary>
        public ScriptObjectCollection Scripts
        {
            get
            {
                // Every member here and OnRegisterComplete use this collection without a null
                // check, so it must exist before registration completes.
                return this.scripts;
            }
        }
        
        /// <summary>
        /// Attaches a script and its corresponding script defintion to this object.
        /// </summary>
        /// <param name="scriptName">The name of the script.</param>
        /// <param name="script">The new script to attach.</param>
        /// <param name="scriptDefinition">The new script definition to attach.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AttachScript(string scriptName, Cognex.Designer.Scripting.Internal.IScriptObject script, Cognex.Designer.Scripting.Internal.IScriptDefinition scriptDefinition)
        {
            // Attaching under an existing point name, such as "OnSequenceComplete", makes that
            // script run at the matching point during execution.
            this.Scripts.AttachScript(scriptName, script, scriptDefinition);
        }
        
        /// <summary>
        /// Detaches the specified script and its corresponding definition from this object.
        /// </summary>
        /// <param name="scriptName">The script to detach.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DetachScript(string scriptName)
        {
            this.Scripts.DetachScript(scriptName);
        }
        
        /// <summary>
        /// Returns the script definition for the given script.
        /// </summary>
        /// <param name="scriptName">The name of the script.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Cognex.Designer.Scripting.Internal.IScriptDefinition GetDefinition(string scriptName)
        {
            return ((Cognex.Designer.Scripting.Internal.IScriptDefinition)(this.Scripts.GetDefinition(scriptName)));
        }
        
        /// <summary>
        /// Returns the script for the given script name.
        /// </summary>
        /// <param name="scriptName">The name of the script.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Cognex.Designer.Scripting.Internal.IScriptObject GetScript(string scriptName)
        {
            // The error path looks up "OnSequenceError" through the collection and skips the
            // handler when this returns null, so detaching that script restores the default
            // stop-on-error behaviour.
            return ((Cognex.Designer.Scripting.Internal.IScriptObject)(this.Scripts.GetScript(scriptName)));
        }
        
        /// <summary>
        /// Runs the script associated with the given script name, and optionally passing the given arguments.
        /// </summary>
        /// <param name="scriptName">The script to run.</param>
        /// <param name="args">A collection of parameters to pass to the script.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object RunScript(string scriptName, params object[] args)
        {
            // The result is returned unchanged. For "OnSequenceError", the sequence converts it to
            // bool: true swallows the block's error so later blocks still run, and false (or no
            // script attached) stops the remaining blocks.
            return this.Scripts.RunScript(scriptName, args);
        }
        
        /// <summary>
        /// Gets the script points published by this object.
        /// </summary>
        public ScriptablePoint[] ScriptPoints
        {
            get
            {
                // A new array is built on every read, holding the "OnSequenceError" and
                // "OnSequenceComplete" points, so changing the returned array affects no other
                // caller.
                return this.GetScriptPoints();
            }
        }
        
        /// <summary>
        /// Occurs when a script reference is modified.
        /// </summary>
        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnScriptReferenceModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            if ((this.ScriptsModified != null))
            {
                // The event is re-raised with this sequence as sender, not the original sender, so
                // subscribers see the owning object.
                this.ScriptsModified(this, e);
            }
        }
    }
}
