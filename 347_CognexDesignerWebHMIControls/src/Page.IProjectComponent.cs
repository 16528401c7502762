/*
 * Implements the scripting, export and password-protection parts of WebPage. Script calls are
 * forwarded to the page's ScriptObjectCollection. That collection's owner handle is set once
 * registration completes and set again before each RunScript call. Export always reports itself
 * possible and builds its content through ProjectContentFactories. Protection state lives in
 * protectionController: Protect and Unprotect delegate to it and then raise ProtectionChanged,
 * whose handler list is updated without locks.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Implementation.ObjectModel;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Cognex.Designer.WebHMI.Controls
{
    public partial class WebPage : ProjectComponentContainer, IExportable, IDisplayFolder, IScriptableObject, IWebComponent
    {
        #region ScriptObject

        /// <summary>
        /// Alias over the inherited ScriptObjectCollection property; being expression-bodied, it
        /// reads the property on every use, so it always reflects the current collection.
        /// </summary>
        private ScriptObjectCollection scriptObjectCollectionInternal => this.ScriptObjectCollection;

        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        /// <summary>
        /// Re-raises a modification with this page as sender in place of the original sender, and
        /// does nothing when no handler is subscribed.
        /// </summary>
        private void onScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            if (this.ScriptsModified != null)
            {
                this.ScriptsModified(this, e);
            }
        }

        [Saved]
        public ScriptablePoint[] ScriptPoints { get; set; }

        /// <summary>
        /// Forwards straight to the collection with no null check, so unlike RunScript it requires
        /// the collection to exist.
        /// </summary>
        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            scriptObjectCollectionInternal.AttachScript(scriptName, script, scriptDefinition);
        }

        public void DetachScript(string scriptName)
        {
            scriptObjectCollectionInternal.DetachScript(scriptName);
        }
        public IScriptObject GetScript(string scriptName)
        {
            // The direct cast means a stored script that is not an IScriptObject throws
            // InvalidCastException instead of yielding null.
            return (IScriptObject)scriptObjectCollectionInternal.GetScript(scriptName);
        }

        public IScriptDefinition GetDefinition(string scriptName)
        {
            return scriptObjectCollectionInternal.GetDefinition(scriptName);
        }

        /// <summary>
        /// Runs a named script with logging under the page's short name; logName stays empty when
        /// the page has no handle.
        /// </summary>
        public object RunScript(string scriptName, params object[] args)
        {
            string logName = string.Empty;
            Handle handle = this.Handle;
            if (handle != null)
            {
                logName = (handle).ShortName;
            }
            ScriptObjectCollection scriptObjectCollection = this.ScriptObjectCollection;
            if (scriptObjectCollection == null)
            {
                // With no collection there is nothing to run, so the caller gets null rather than
                // an exception.
                return null;
            }
            // The owner is set again before every run so the script sees the page's current handle
            // even if it changed after OnRegisterComplete.
            scriptObjectCollection.ScriptOwnerHandle = this.Handle;
            return scriptObjectCollection.RunScriptWithLogging(scriptName, args, logName);
        }

        #endregion

        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            // Set ScriptObjectCollection's owner, so scripts can be set
            scriptObjectCollectionInternal.ScriptOwnerHandle = this.Handle;

        }
        #region IExportable

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
            MessageId = "0", Justification = "Validated at a higher level")]
        public virtual Boolean CanExport()
        {
            // Every page reports itself as exportable; derived pages may override this to refuse.
            return true;
        }
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
            MessageId = "0", Justification = "Validated at a higher level")]
        public virtual ProjectContent Export()
        {
            return ProjectContentFactories.ToContent(this, null, true);
        }
        #endregion

        #region IProtectable

        /// <summary>
        /// Backing delegate for ProtectionChanged; only the add and remove accessors below replace
        /// it, each through compare-and-swap.
        /// </summary>
        private EventHandler protectionChangedInternal;


        public event EventHandler ProtectionChanged
        {
            [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "Event can trigger user-defined code through the Scripting library, so reviewing it won't protect against anything.")]
            add
            {
                EventHandler initialValue = this.protectionChangedInternal;
                EventHandler comparisonValue;
                // Lock-free add: combine onto a snapshot and publish only if the field still holds
                // that snapshot; if another thread changed it meanwhile, CompareExchange returns
                // the newer value and the loop retries with it.
                do
                {
                    comparisonValue = initialValue;
                    EventHandler combinedValue = (EventHandler)Delegate.Combine(comparisonValue, value);
                    initialValue = Interlocked.CompareExchange(ref this.protectionChangedInternal, combinedValue, comparisonValue);
                }
                while (initialValue != comparisonValue);
            }
            [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "Event can trigger user-defined code through the Scripting library, so reviewing it won't protect against anything.")]
            remove
            {
                EventHandler initialValue = this.protectionChangedInternal;
                EventHandler comparisonValue;
                // Same retry loop as add but with Delegate.Remove; removing a handler that is not
                // subscribed leaves the list unchanged.
                do
                {
                    comparisonValue = initialValue;
                    EventHandler combinedValue = (EventHandler)Delegate.Remove(comparisonValue, value);
                    initialValue = Interlocked.CompareExchange(ref this.protectionChangedInternal, combinedValue, comparisonValue);
                }
                while (initialValue != comparisonValue);
            }
        }

        public Boolean IsProtected => protectionController.IsProtected;

        /// <summary>
        /// Every page can be protected.
        /// </summary>
        public Boolean CanBeProtected => true;

        public void Protect(String password)
        {
            protectionController.Protect(password);

            // Raised only after the controller call returns, so an exception from Protect skips
            // the notification; the EventArgs passed is null.
            if (this.protectionChangedInternal != null)
            {
                protectionChangedInternal(this, null);
            }
        }

        public void Unprotect(String password)
        {
            // Same notification pattern as Protect, including the null EventArgs.
            protectionController.Unprotect(password);

            if (this.protectionChangedInternal != null)
            {
                protectionChangedInternal(this, null);
            }
        }

        public Boolean IsPasswordValid(String password)
        {
            // Only queries the controller and raises no ProtectionChanged notification.
            return protectionController.IsPasswordValid(password);
        }
        #endregion
    }
}
