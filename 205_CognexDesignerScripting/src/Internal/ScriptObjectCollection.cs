namespace Cognex.Designer.Scripting.Internal
{
  using Cognex.Designer.Core;
  using Cognex.Diagnostics.Logging;
  using System;
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>
  /// A collection of script names with their associated IScriptObjects.
  /// </summary>
  public class ScriptObjectCollection
    {
      /// <summary>
      /// Class-wide logger; RunScriptWithLogging checks IsTraceEnabled on it before formatting a
      /// trace message.
      /// </summary>
      private static readonly ILogger Log = LogManager.GetLogger(typeof(ScriptObjectCollection));

    /// <summary>
    /// Default constructor that is present during runtime
    /// </summary>
    public ScriptObjectCollection()
    {
      // Scripts stay inert until a caller turns this on: every Run method returns null or does
      // nothing while it is false.
      ScriptsEnabled = false;
      }

      #region Constructors

      /// <summary>
      /// A copy constructor. Copies all of the scripts in the passed in collection to this one.
      /// </summary>
      /// <param name="scriptCollection">The collection of scripts to copy.</param>
      public ScriptObjectCollection(ScriptObjectCollection scriptCollection)
      {
        // Shares the same definition and script instances as the source. ScriptsEnabled stays
        // false and ScriptOwnerHandle null. A null source throws.
        lock (scriptCollection.thLock)
        {
          foreach (var de in scriptCollection.scriptReferences)
          {
            this.scriptReferences.Add(de.Key, de.Value);
          }
        }
      }
    #endregion

    #region Events

    /// <summary>
    /// Used to notify listeners that the collection of scripts has been modified. Used by the scripting UI to update its
    /// view based on changes made elsewhere, outside the UI.
    /// </summary>
    public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

      #endregion

      #region Properties

      /// <summary>
      /// Checked on every run. Attaching, detaching and lookups work regardless of its value.
      /// </summary>
      public bool ScriptsEnabled { get; set; }
      
      /// <summary>
      /// When set, its Name prefixes the ScriptName given to each looked-up script.
      /// </summary>
      public Core.Handle ScriptOwnerHandle { get; set; }

      #endregion

      #region Public Methods

      /// <summary>
      /// Attach a single script to our collection of script names.
      /// </summary>
      /// <param name="scriptName">The name of the script.</param>
      /// <param name="script">The script instance that coresponds to the name.</param>
      /// <param name="scriptDefinition">The script definition associated with the script object.</param>
      public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
      {
        // Raises Attach both for a new name and for one that replaces an existing entry. The event
        // fires after the lock is released.
        AttachScriptObject(scriptName, script, scriptDefinition);
        OnScriptsModified(scriptName, ScriptReferenceModifiedEventArgs.ActionType.Attach);
      }

      /// <summary>
      /// Clears all the script names and objects.
      /// </summary>
      public void Clear()
      {
        // Snapshot of the keys, because DetachScript removes entries and removing during
        // enumeration would throw. An empty collection raises no events. Otherwise one Detach
        // event is raised per name.
        string[] names;
        lock (this.thLock)
        {
          names = this.scriptReferences.Keys.ToArray();
        }

        foreach (var name in names)
        {
          this.DetachScript(name);
        }
      }

      /// <summary>
      /// Check if the collection is aware of a script with the specified name.
      /// </summary>
      /// <param name="scriptName">The name of the script.</param>
      /// <returns>True if the script name was found in this collection and false otherwise.</returns>
      public bool ContainsReference(string scriptName)
      {
        lock (this.thLock)
        {
          return this.scriptReferences.ContainsKey(scriptName);
        }
      }

      /// <summary>
      /// Deep copy of the object.  However, IScriptObjects do not support clone, so we just add references to the same
      /// script objects in the clone.
      /// </summary>
      /// <returns>A copy of this object.</returns>
      public ScriptObjectCollection Clone()
      {
        // The clone starts with scripts disabled and no owner handle. The script objects are
        // shared, so state set on one through either collection shows in both.
        ScriptObjectCollection cloneCollection = new ScriptObjectCollection();
        lock (this.thLock)
        {
          foreach (var de in this.scriptReferences)
          {
            cloneCollection.scriptReferences.Add(de.Key, de.Value);
          }
        }

        return cloneCollection;
      }

      /// <summary>
      /// Copy this collection into the givenScriptObject.
      /// </summary>
      /// <param name="scriptObject">The object to copy the scripts into.  Given scriptObject can be: null, an IScriptableObject,
      /// or a ScriptObjectCollection.</param>
      public void CopyTo(Object scriptObject)
      {
        if (scriptObject != null)
        {
          // A target that is neither type is ignored silently. The tuple order is definition then
          // script, the reverse of AttachScript's parameters.
          IScriptableObject targetSO = scriptObject as IScriptableObject;
          if (targetSO != null)
          {
            foreach (var de in this.scriptReferences)
            {
              targetSO.AttachScript(de.Key, de.Value.Item2, de.Value.Item1);
            }
          }

          ScriptObjectCollection targetSOC = scriptObject as ScriptObjectCollection;
          if (targetSOC != null)
          {
            foreach (var de in this.scriptReferences)
            {
              // Goes through the public AttachScript, so the target raises one Attach event per
              // copied script and overwrites names it already has.
              targetSOC.AttachScript(de.Key, de.Value.Item2, de.Value.Item1);
            }
          }
        }
      }

      /// <summary>
      /// Remove a script from our list.
      /// </summary>
      /// <param name="scriptName">The name of the script to remove from the list.</param>
      public void DetachScript(string scriptName)
      {
        this.DetachScriptObject(scriptName);
      }

      /// <summary>
      /// Get the definition associated with the script.
      /// </summary>
      /// <param name="scriptName">The name of the script to get.</param>
      /// <returns>The definition of the requested script, or null if the script name is not correct.</returns>
      public IScriptDefinition GetDefinition(string scriptName)
      {
        return this.GetScriptDefinitionAssociatedWithScript(scriptName);
      }

      /// <summary>
      /// Get the script with the given name. Returns a null if not found.
      /// </summary>
      /// <param name="scriptName">The name of the script to get.</param>
      /// <returns>The script that is requested, or a null if the script name is not correct.</returns>
      public IScriptObject GetScript(string scriptName)
      {
        return this.GetScriptObject(scriptName);
      }

      /// <summary>
      /// Execute the script named <paramref name="scriptName"/>.  This overload can be called directly from Core
      /// without knowing about the ScriptObject invoke.
      /// </summary>
      /// <param name="scriptName">The name of the script to run.</param>
      public void RunScript(string scriptName)
      {
        if (this.ScriptsEnabled)
        {
          var actualScript = this.GetScriptObject(scriptName);
          // Only checked in debug builds. In release a missing name is a silent no-op.
          System.Diagnostics.Debug.Assert(actualScript != null);
          // The lock is released before Invoke, so a long-running script does not block attaching,
          // detaching or lookups.
          actualScript?.Invoke(null); // This could be a long running call for Invoke
        }
      }

      /// <summary>
      /// Execute the script named <paramref name="scriptName"/>.  Exceptions occuring in the script will be re-thrown
      /// </summary>
      /// <param name="scriptName">The name of the script to run.</param>
      /// <param name="args">The arguments (if any) to pass to the script.</param>
      /// <returns>The result of running the script.</returns>
      public object RunScriptUnsafe(string scriptName, params object[] args)
      {
        if (this.ScriptsEnabled)
        {
          var actualScript = this.GetScriptObject(scriptName);
          if (actualScript == null)
          {
            return null;
          }

          // The flag is set on the shared script object and stays set until another run changes
          // it.
          actualScript.RethrowException = true;
          return actualScript.Invoke(args);
        }
        else
        {
          // Null here is indistinguishable from a missing script or a script that returned null.
          return null;
        }
      }

      /// <summary>
      /// Execute the script named <paramref name="scriptName"/>.
      /// </summary>
      /// <param name="scriptName">The name of the script to run.</param>
      /// <param name="args">The arguments (if any) to pass to the script.</param>
      /// <returns>The result of running the script.</returns>
      public object RunScript(string scriptName, params object[] args)
      {
        if (this.ScriptsEnabled)
        {
          var actualScript = this.GetScriptObject(scriptName);
          if (actualScript == null)
          {
            return null;
          }

          // Exceptions are not rethrown for this call; what Invoke then does with them is up to
          // the script object.
          actualScript.RethrowException = false;
          return actualScript.Invoke(args);
        }
        else
        {
          return null;
        }
      }

      /// <summary>
      /// Execute the script named <paramref name="scriptName"/>, tracing the caller when tracing is enabled.
      /// </summary>
      /// <param name="scriptName">The name of the script to run.</param>
      /// <param name="args">The arguments (if any) to pass to the script.</param>
      /// <param name="callerName">The name of the caller of this method.</param>
      /// <returns>The result of running the script.</returns>
      public object RunScriptWithLogging(string scriptName, object[] args, string callerName)
      {
          if (!this.ScriptsEnabled)
          {
              return null;
          }

        var actualScript = this.GetScriptObject(scriptName);
        if (actualScript == null)
        {
          return null;
        }

          // The message is only formatted when tracing is on and a caller was given.
          if (Log.IsTraceEnabled && callerName != null)
          {
            Log.Trace("RunScriptWithLogging called from {0} calls {1}", callerName, scriptName);
          }

        // RethrowException is cleared here, so errors from the script are not rethrown whatever
        // value the previous run left on the object.
        actualScript.RethrowException = false;
        return actualScript.Invoke(args);
      }

      #endregion

      #region NotifyPropertyChanged
      /// <summary>
      /// Event which will fire when significant changes to script collection are made.
      /// </summary>
      /// <param name="e">Event arguments to indicate what has changed</param>
      protected virtual void OnScriptsModified(ScriptReferenceModifiedEventArgs e)
      {
        if (null != this.ScriptsModified)
        {
          this.ScriptsModified(this, e);
        }
      }

      /// <summary>
      /// Raise the <see cref="ScriptsModified"/> event. Automatically generates the event arguments.
      /// </summary>
      /// <param name="scriptId">The script that this change applies to.</param>
      /// <param name="modificationType">The type of modification applied to the script at <paramref name="scriptId"/>.</param>
      protected virtual void OnScriptsModified(string scriptId, ScriptReferenceModifiedEventArgs.ActionType modificationType)
      {
        if (null != this.ScriptsModified)
        {
          this.ScriptsModified(this, new ScriptReferenceModifiedEventArgs(scriptId, modificationType));
        }
      }

      #endregion

      #region Private Methods

      /// <summary>
      /// Unregister the IScriptObject with the scriptName.
      /// </summary>
      private void DetachScriptObject(string scriptName)
      {
        lock (this.thLock)
        {
          if (this.scriptReferences.ContainsKey(scriptName))
          {
            this.scriptReferences.Remove(scriptName);
            // Raised while the lock is held, so handlers run inside it.
            this.OnScriptsModified(scriptName, ScriptReferenceModifiedEventArgs.ActionType.Detach);
          }
        }
      }

      /// <summary>
      /// Register the given IScriptObject with a particular name and its associated definition.
      /// </summary>
      /// <param name="scriptName">The name to register the script under.</param>
      /// <param name="script">The script that will run in response to events.</param>
      /// <param name="scriptDefinition">The definition that associated with this particular script.</param>
      private void AttachScriptObject(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
      {
        lock (this.thLock)
        {
          if (!this.scriptReferences.ContainsKey(scriptName))
          {
            this.scriptReferences.Add(scriptName, new Tuple<IScriptDefinition, IScriptObject>(scriptDefinition, script));
          }
          // Overwrites any existing entry, so attaching an existing name replaces both its
          // definition and its script.
          this.scriptReferences[scriptName] = new Tuple<IScriptDefinition, IScriptObject>(scriptDefinition, script);
        }
      }

      /// <summary>
      /// Get the script object associated with a particular script name, by looking up the instance in the scriptsByName
      /// dictionary.
      /// </summary>
      /// <param name="scriptName">The name of the script to look up.</param>
      /// <returns>The script object, or null if none is registered under the name.</returns>
      private IScriptObject GetScriptObject(string scriptName)
      {
        IScriptObject scriptObject = null;

        lock (this.thLock)
        {
          // A null name makes ContainsKey throw. Unlike GetDefinition, there is no guard for it.
          if (this.scriptReferences.ContainsKey(scriptName))
          {
            scriptObject = this.scriptReferences[scriptName].Item2;
            if (null != scriptObject)
            {
              if (null != this.ScriptOwnerHandle)
              {
                // Lookup has a side effect: it renames the script object. For example, owner
                // "Cam1" and script "Run" give "Cam1_Run". Shared objects carry the name from the
                // last lookup.
                scriptObject.ScriptName = this.ScriptOwnerHandle.Name + "_" + scriptName;
              }
              else
              {
                scriptObject.ScriptName = scriptName;
              }
            }
          }
        }

        return scriptObject;
      }

      /// <summary>
      /// Get the script definition associated with a particular script name, by looking up the instance in the scriptsByName
      /// dictionary.
      /// </summary>
      /// <param name="scriptName">The name of the script to look up.</param>
      /// <returns>The script definition, or null if none is registered under the name.</returns>
      private IScriptDefinition GetScriptDefinitionAssociatedWithScript(string scriptName)
      {
        // Null or empty names return null instead of reaching the dictionary.
        if (!String.IsNullOrEmpty(scriptName))
        {
          lock (this.thLock)
          {
            return this.scriptReferences.ContainsKey(scriptName) ? this.scriptReferences[scriptName].Item1 : null;
          }
        }

        return null;
      }
    #endregion
    private readonly object thLock = new object();
    private readonly Dictionary<string, Tuple<IScriptDefinition, IScriptObject>> scriptReferences =
      new Dictionary<string, Tuple<IScriptDefinition, IScriptObject>>();
  }
}
