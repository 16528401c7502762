namespace Cognex.Designer.Scripting
{
    using System;
    using System.Collections.Concurrent;
    using System.Drawing;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Scripting.Internal;

    using Cognex.ServiceLocator;

    /// <summary>
    /// Abstract base class that represents a Designer Component that
    /// supports Script Points.
    /// </summary>
    public abstract class ScriptableComponentBase : ApplicationComponent, IScriptableObject
    {
        #region construction
        private readonly ScriptObjectCollection scriptObjects;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptableComponentBase"/> class.
        /// </summary>
        protected ScriptableComponentBase()
        {
            this.scriptObjects = new ScriptObjectCollection();
            // Every change the collection reports is raised again through this component's own
            // ScriptsModified event, with the component as sender.
            this.scriptObjects.ScriptsModified += this.ScriptsModifiedHandler;
        }
        #endregion construction

        #region events
        /// <summary>
        /// Occurs when this.Scripts has been modified.
        /// </summary>
        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;
        #endregion events

        #region Properties
        /// <summary>
        /// Gets the collection of <see cref="ScriptablePoint"/> objects for this component.
        /// </summary>
        public ScriptablePoint[] ScriptPoints
        {
            // Calls the derived class on every read, so each access can return a new array.
            get { return this.GetScriptPoints(); }
        }

        /// <summary>
        /// Gets the collection of <see cref="IScriptObject"/> objects
        /// for this component.
        /// </summary>
        public ScriptObjectCollection Scripts
        {
            get { return this.scriptObjects; }
        }
        #endregion Properties

        #region IScriptableObject Interface implementation
        /// <summary>
        /// Attach an External Script to a Script Point.
        /// </summary>
        /// <param name="scriptName">The name of the Script Point
        /// Id that has an External Script.</param>
        /// <param name="script">The Script Object that represented by name scriptName.</param>
        /// <param name="scriptDefinition">The IScriptDefinition instance of scriptName</param>
        public virtual void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            // Unlike DetachScript, this calls no hook of its own, so any change notification comes
            // only from the collection.
            this.scriptObjects.AttachScript(scriptName, script, scriptDefinition);
        }

        /// <summary>
        /// Detach an External Script from scriptName
        /// </summary>
        /// <param name="scriptName">The name of Script Object.</param>
        public virtual void DetachScript(string scriptName)
        {
            // The hook runs only after the collection has removed the script, so overrides see the
            // point already detached. If the collection throws, the hook is not called.
            this.scriptObjects.DetachScript(scriptName);
            this.OnScriptDetached(scriptName);
        }

        /// <summary>
        /// Gets an IScriptDefinition instance of scriptName
        /// </summary>
        /// <param name="scriptName"> The name of script</param>
        /// <returns>IScriptDefinition instance of scriptName</returns>
        public IScriptDefinition GetDefinition(string scriptName)
        {
            return this.scriptObjects.GetDefinition(scriptName);
        }

        /// <summary>
        /// Gets IScriptObject instance of scriptName
        /// </summary>
        /// <param name="scriptName">The name of script</param>
        /// <returns> IScriptObject instance of scriptName</returns>
        public IScriptObject GetScript(string scriptName)
        {
            return this.scriptObjects.GetScript(scriptName);
        }

        /// <summary>
        /// This method is used to invoke a specified Script Object.
        /// </summary>
        /// <param name="scriptName">Name of Script Object to be invoked.</param>
        /// <param name="args">The arguments to be passed to the External Script.</param>
        /// <returns>The return value of the Script Object's Invoke method.</returns>
        public object RunScript(string scriptName, params object[] args)
        {
            return this.scriptObjects.RunScript(scriptName, args);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gets the script points supported by this component.
        /// </summary>
        /// <returns>The script points of this component.</returns>
        protected abstract ScriptablePoint[] GetScriptPoints();

        /// <inheritdoc/>
        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            // The base registration runs first so that Handle is read only after the base class
            // has finished registering. The collection only gets its owner handle at this point.
            this.scriptObjects.ScriptOwnerHandle = this.Handle;
        }

        /// <summary>
        /// Called when a Script Point has it's external script removed.
        /// </summary>
        /// <param name="scriptName">The script point whose external script was removed.</param>
        protected virtual void OnScriptDetached(string scriptName)
        {
        }

        /// <summary>
        /// Called when a IScriptObject is attached or detached from the object.
        /// </summary>
        /// <param name="e">Provides information about the change to this.Scripts.</param>
        protected virtual void OnScriptsModified(ScriptReferenceModifiedEventArgs e)
        {
            // Copying the delegate into a local means a subscriber removed between the null check
            // and the call cannot cause a NullReferenceException.
            EventHandler<ScriptReferenceModifiedEventArgs> handler = this.ScriptsModified;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Called when a IScriptObject is attached or detached from the object.
        /// </summary>
        /// <param name="scriptId">The original script object name.</param>
        /// <param name="modificationType">The action that was taken on the script object.</param>
        protected virtual void OnScriptsModified(string scriptId, ScriptReferenceModifiedEventArgs.ActionType modificationType)
        {
            // Same local copy as the overload above; this one builds the event arguments from the
            // id and action type.
            var handler = this.ScriptsModified;
            if (handler != null)
            { 
                handler(this, new ScriptReferenceModifiedEventArgs(scriptId, modificationType));
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Relays collection events so that subscribers see the component, not the collection, as
        /// sender.
        /// </summary>
        private void ScriptsModifiedHandler(object sender, ScriptReferenceModifiedEventArgs e)
        {
            this.OnScriptsModified(e);
        }
        #endregion private methods
    }
}
