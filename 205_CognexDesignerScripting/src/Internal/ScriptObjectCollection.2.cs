using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Diagnostics.Logging;


namespace Cognex.Designer.Scripting.Internal
{
    /// <summary>
    /// Manages a collection of scripts.
    /// </summary>
    /// <seealso cref="T:Cognex.Designer.Scripting.IScriptableObject"/>
    public class ScriptObjectCollection
    {
        /// <summary>
        /// Trace messages from the script runners go through this logger, and only when trace level
        /// is on.
        /// </summary>
        private static readonly ILogger LOG = LogManager.GetLogger(typeof(ScriptObjectCollection));

        private readonly object objectLock;
        /// <summary>
        /// Maps script name to its definition and script object, kept as a pair so that both are
        /// replaced together.
        /// </summary>
        private readonly Dictionary<string, Tuple<IScriptDefinition, IScriptObject>> scriptDict;
        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;
        private bool _scriptsEnabled;
        private Handle _scriptOwnerHandle;

        /// <summary>
        /// Initializes a new instance of the ScriptObjectCollection class.
        /// </summary>
        public ScriptObjectCollection()
        {
            this.objectLock = new object();
            this.scriptDict = new Dictionary<string, Tuple<IScriptDefinition, IScriptObject>>();
            // New collections start with scripts off, so every Run method returns null or does
            // nothing until a caller sets this to true.
            this.ScriptsEnabled = false;
        }

        /// <summary>
        /// Initializes a new instance of the ScriptObjectCollection class.
        /// </summary>
        /// <param name="scriptCollection">The script collection.</param>
        public ScriptObjectCollection(ScriptObjectCollection scriptCollection)
        {
            // Copies entries but not ScriptsEnabled or ScriptOwnerHandle, so the copy starts with
            // scripts off and no owner prefix.
            this.objectLock = new object();
            this.scriptDict = new Dictionary<string, Tuple<IScriptDefinition, IScriptObject>>();
            lock (scriptCollection.objectLock)
            {
                foreach (var script in scriptCollection.scriptDict)
                {
                    // Pairs are shared, not cloned, so both collections point at the same script
                    // objects.
                    this.scriptDict.Add(script.Key, script.Value);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to enable scripts or not.
        /// </summary>
        public bool ScriptsEnabled
        {
            get
            {
                return this._scriptsEnabled;
            }

            set
            {
                this._scriptsEnabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the handle of the object that owns the scripts.
        /// </summary>
        public Handle ScriptOwnerHandle
        {
            get
            {
                return this._scriptOwnerHandle;
            }

            set
            {
                this._scriptOwnerHandle = value;
            }
        }

        /// <summary>
        /// Attach a script object to the given scriptName.
        /// </summary>
        /// <param name="scriptName">Name of the script.</param>
        /// <param name="script">The script.</param>
        /// <param name="scriptDefinition">The script definition.</param>
        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            // Hold a lock on updating the script entry so we do not miss items.
            lock (this.objectLock)
            {
                // Attaching again under an existing name replaces the pair instead of throwing,
                // and listeners still get an Attach notice.
                if (this.scriptDict.ContainsKey(scriptName))
                {
                    this.scriptDict[scriptName] = new Tuple<IScriptDefinition, IScriptObject>(scriptDefinition, script);
                }
                else
                {
                    this.scriptDict.Add(scriptName, new Tuple<IScriptDefinition, IScriptObject>(scriptDefinition, script));
                }
            }

            // Listeners are told outside the lock, so a handler that calls back into this
            // collection does not run while the lock is held.
            this.OnScriptsModified(scriptName, ScriptReferenceModifiedEventArgs.ActionType.Attach);
        }

        /// <summary>
        /// Clears all scripts in the collection.
        /// </summary>
        public void Clear()
        {
            // Keys are copied first because DetachScript removes entries, and removing while
            // enumerating the live key collection would throw.
            string[] scriptList;
            lock (this.objectLock)
            {
                scriptList = this.scriptDict.Keys.ToArray();
            }
            for (var scriptIdx = 0; scriptIdx < scriptList.Length; ++scriptIdx)
            {
                var scriptName = scriptList[scriptIdx];
                // Each removal raises its own Detach notice, so clearing three scripts raises
                // three events.
                this.DetachScript(scriptName);
            }
        }

        /// <summary>
        /// Returns true if this script collection has the specified script name.
        /// </summary>
        /// <param name="scriptName"> Name of the script.</param>
        /// <returns>True if the script collection contains a script with the specified name; otherwise, false.</returns>
        public bool ContainsReference(string scriptName)
        {
            lock (this.objectLock)
            {
                return scriptDict.ContainsKey(scriptName);
            }
        }

        /// <summary>
        /// Returns a shallow clone of this instance.
        /// </summary>
        /// <returns> Cloned instance. </returns>
        public ScriptObjectCollection Clone()
        {
            // The clone also comes back with scripts off and no owner handle, because only the
            // entries are copied.
            var clone = new ScriptObjectCollection();

            lock (this.objectLock)
            {
                foreach (var script in this.scriptDict)
                {
                    clone.scriptDict.Add(script.Key, script.Value);
                }
            }

            return clone;
        }

        /// <summary>
        /// Duplicates this instance into the supplied script collection.
        /// </summary>
        /// <param name="scriptObject">
        /// The script object or collection to copy scripts into.
        /// </param>
        public void CopyTo(object scriptObject)
        {
            // if the supplied object defines attach script then copy scripts
            var iScriptable = scriptObject as IScriptableObject;
            if (iScriptable != null)
            {
                foreach (var script in this.scriptDict)
                {
                    // Goes through the target's own AttachScript so that its listeners are told,
                    // rather than writing into its storage directly.
                    iScriptable.AttachScript(script.Key, script.Value.Item2, script.Value.Item1);
                }
            }

            // then check for a ScriptObjectCollection
            var scriptCollection = scriptObject as ScriptObjectCollection;
            // A target that is both an IScriptableObject and a ScriptObjectCollection gets every
            // script attached twice, and raises two Attach notices per script. A target that is
            // neither is left as it is.
            if (scriptCollection != null)
            {
                foreach (var script in this.scriptDict)
                {
                    scriptCollection.AttachScript(script.Key, script.Value.Item2, script.Value.Item1);
                }
            }
        }

        /// <summary>
        /// Detaches the named script name from any linked objects.
        /// </summary>
        /// <param name="scriptName">Name of the script to detach.</param>
        public void DetachScript(string scriptName)
        {
            lock (this.objectLock)
            {
                if (this.scriptDict.ContainsKey(scriptName))
                {
                    // Removing a name that is not present does nothing and raises no event.
                    this.scriptDict.Remove(scriptName);
                    // Unlike AttachScript, this notice is raised while the lock is held, so
                    // handlers run inside it.
                    this.OnScriptsModified(scriptName, ScriptReferenceModifiedEventArgs.ActionType.Detach);
                }
            }
        }

        /// <summary>
        /// Gets the definition from the specified script name.
        /// </summary>
        /// <param name="scriptName">Name of the script.</param>
        /// <returns>The script definition, or null if no definition exists.</returns>
        public IScriptDefinition GetDefinition(string scriptName)
        {
            // Null or empty names return null before the lookup, since a null key would make the
            // dictionary throw.
            if (string.IsNullOrEmpty(scriptName))
            {
                return null;
            }

            IScriptDefinition scriptDefinition = null;
            lock (this.objectLock)
            {
                if (this.scriptDict.ContainsKey(scriptName))
                {
                    scriptDefinition = this.scriptDict[scriptName].Item1;
                }
            }

            return scriptDefinition;
        }

        /// <summary>
        /// Gets the script matching the given name if it exists.
        /// </summary>
        /// <param name="scriptName">Name of the script.</param>
        /// <returns>The script object, or null if no script exists with the given name.</returns>
        public IScriptObject GetScript(string scriptName)
        {
            IScriptObject scriptObject = null;
            lock (this.objectLock)
            {
                // Unlike GetDefinition, there is no null check here, so a null name reaches
                // ContainsKey and throws.
                if (this.scriptDict.ContainsKey(scriptName))
                {
                    scriptObject = this.scriptDict[scriptName].Item2;
                    if (scriptObject == null)
                    {
                        return null;
                    }

                    // The stored script object itself is renamed on every lookup, so clones and
                    // copies that share it see the last name set. For example, owner "Cam1" and
                    // script "OnRun" give "Cam1.OnRun".
                    if (this.ScriptOwnerHandle != null)
                    {
                        scriptObject.ScriptName = this.ScriptOwnerHandle.Name + "." + scriptName;
                    }
                    else
                    {
                        scriptObject.ScriptName = scriptName;
                    }
                }
            }

            return scriptObject;
        }

        /// <summary>
        /// Runs the script with the given name if it does not generate an error.
        /// </summary>
        /// <param name="scriptName">Name of the script.</param>
        public void RunScript(string scriptName)
        {
            // With scripts off, unknown names and null script entries are all silently ignored.
            if (this.ScriptsEnabled)
            {
                var script = this.GetScript(scriptName);
                if (script != null)
                {
                    // RethrowException is left as the last Run call set it, because this script
                    // object is shared and may be reused.
                    script.Invoke(null);
                }
            }
        }

        /// <summary>
        /// Runs the script with the given name if it does not generate an exception.
        /// </summary>
        /// <param name="scriptName">Name of the script.</param>
        /// <param name="args">The script invoke arguments.</param>
        /// <returns>The return value from the script.</returns>
        public object RunScriptUnsafe(string scriptName, params object[] args)
        {
            object retVal = null;
            if (this.ScriptsEnabled)
            {
                var script = this.GetScript(scriptName);
                if (script != null)
                {
                    // This flag stays set on the shared object after the call and affects later
                    // runs until another method changes it.
                    script.RethrowException = true;
                    retVal = script.Invoke(args);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Runs the script with the given name even if it generates an exception.
        /// </summary>
        /// <param name="scriptName">Name of the script.</param>
        /// <param name="args">The script invoke arguments.</param>
        /// <returns>The return value from the script.</returns>
        public object RunScript(string scriptName, params object[] args)
        {
            object retVal = null;
            if (this.ScriptsEnabled)
            {
                var script = this.GetScript(scriptName);
                if (script != null)
                {
                    // Don't rethrow exceptions from user scripts
                    script.RethrowException = false;
                    retVal = script.Invoke(args);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Runs the script with the given name even if it generates an exception.
        /// </summary>
        /// <param name="scriptName">Name of the script.</param>
        /// <param name="args">The script invoke arguments.</param>
        /// <param name="callerName">Name of the caller, if not specified, logging is disabled</param>
        /// <returns>The return value from the script.</returns>
        public object RunScriptWithLogging(string scriptName, object[] args, string callerName)
        {
            if (this.ScriptsEnabled)
            {
                var script = this.GetScript(scriptName);
                // RethrowException is cleared before the call, so errors from the script are not
                // rethrown whatever flag an earlier Run call left on it.
                if (script == null)
                {
                    return null;
                }

                // A null callerName turns off the trace line only; the script still runs.
                if (LOG.IsTraceEnabled && callerName != null)
                {
                    LOG.Trace("[ScriptObjectCollection.{0}] Running script {1}", callerName, scriptName);
                }

                script.RethrowException = false;
                return script.Invoke(args);
            }

            return null;
        }

        /// <summary>
        /// Raises the scripts modified event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected virtual void OnScriptsModified(ScriptReferenceModifiedEventArgs e)
        {
            // The handler is copied to a local so that a listener unsubscribing on another thread
            // cannot leave it null between the check and the call.
            var handler = this.ScriptsModified;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises the scripts modified event.
        /// </summary>
        /// <param name="scriptId">The id of the script affected.</param>
        /// <param name="modificationType">The type of modification event.</param>
        protected virtual void OnScriptsModified(string scriptId, ScriptReferenceModifiedEventArgs.ActionType modificationType)
        {
            var handler = this.ScriptsModified;
            // Same local copy as above; this overload builds the event args from the name and the
            // action.
            handler?.Invoke(this, new ScriptReferenceModifiedEventArgs(scriptId, modificationType));
        }
    }
}
