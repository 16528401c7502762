/*
 * Holds the sequence's script collection and passes script calls through to it. The Scripts setter
 * moves the ScriptsModified subscription from the old collection to the new one and enables
 * scripts. RunScript tags the collection with this sequence's handle before each run, so Execute's
 * alert and postscript calls run under this sequence.
 */
namespace Cognex.Designer.Sequences.Internal
{
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Designer.Scripting;
    using Cognex.Designer.Scripting.Internal;
    using System;

    public partial class Sequence
    {
        private ScriptObjectCollection scripts;

        public ScriptObjectCollection Scripts
        {
            get { return this.scripts; }
            // Assigning the same collection does nothing, which keeps the handler from being
            // subscribed twice. Null is replaced by an empty collection, so once the setter has
            // run, the getter never returns null.
            set
            {
                if (this.scripts == value)
                {
                    return;
                }

                if (this.scripts != null)
                {
                    this.scripts.ScriptsModified -= new EventHandler<ScriptReferenceModifiedEventArgs>(this.OnScriptsModified);
                }

                this.scripts = value != null ? value : new ScriptObjectCollection();
                this.scripts.ScriptsModified += new EventHandler<ScriptReferenceModifiedEventArgs>(this.OnScriptsModified);
                this.scripts.ScriptsEnabled = true;
            }
        }

        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            this.Scripts.AttachScript(scriptName, script, scriptDefinition);
        }

        public void DetachScript(string scriptName)
        {
            this.Scripts.DetachScript(scriptName);
        }

        public IScriptDefinition GetDefinition(string scriptName)
        {
            return this.Scripts.GetDefinition(scriptName);
        }

        public IScriptObject GetScript(string scriptName)
        {
            return this.Scripts.GetScript(scriptName);
        }

        public object RunScript(string scriptName, params object[] args)
        {
            // The owner is set on every call, so the script always runs under this sequence's
            // handle.
            this.Scripts.ScriptOwnerHandle = this.Handle;
            return this.Scripts.RunScript(scriptName, args);
        }

        /// <summary>
        /// Built fresh from GetScriptPoints on each read.
        /// </summary>
        public ScriptablePoint[] ScriptPoints
        {
            get
            {
                return this.GetScriptPoints();
            }
        }

        /// <summary>
        /// This event is raised when the Scripts collection is modified.
        /// </summary>
        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        /// <summary>
        /// Re-raises collection changes with the sequence as the sender.
        /// </summary>
        private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            if (this.ScriptsModified != null)
            {
                this.ScriptsModified(this, e);
            }
        }
    }
}
