/*
 * Exposes a user script as a function. Execute runs the Execute script point with the caller's
 * arguments, and ReturnType and Arguments read and write that same single point. Attaching a
 * script first copies its signature onto the point. If the item already has a handle, it also asks
 * the function manager to refresh the function, and only then performs the base attach. Detaching
 * clears protection state, and OnScriptDetached removes the item from its parent container.
 * Protect encrypts the Execute definition and stores a security key. Unprotect decrypts the
 * definition and clears the key. Both raise ProtectionChanged.
 */
namespace Cognex.Designer.Scripting.Internal.Model
{
    using System;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Core.Functions.Internal;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Functions;
    using Cognex.Diagnostics.Logging;
    

    [TypeName("UserScriptItem")]
    public class UserScriptItem : ScriptItem, IFunction, IApplicationComponent, IDisplayFolder, IProtectable
    {
        private string displayFolder;
        /// <summary>
        /// Backing delegate for DisplayFolderChanged. The public event forwards add and remove to
        /// it so the DisplayFolder setter can invoke it directly.
        /// </summary>
        private event EventHandler<NameChangedEventArgs> DisplayFolderChanged_event;
        public event EventHandler<NameChangedEventArgs> DisplayFolderChanged
        {
            add { DisplayFolderChanged_event += value; }
            remove { DisplayFolderChanged_event -= value; }
        }

        public bool CanExecute => true;

        /// <summary>
        /// IsProtected is true exactly when this key is non-null. Protect sets it and
        /// ClearProtectInfo sets it back to null.
        /// </summary>
        [Saved]
        public string SecurityKey { get; set; }

        [Saved]
        public Type ReturnType
        {
            // ReturnType and Arguments both live on the first script point, the only one the base
            // class keeps.
            get { return this.ScriptPoints[0].ReturnType; }
            set { this.ScriptPoints[0].ReturnType = value; }
        }

        [Saved]
        public ArgumentDescriptor[] Arguments
        {
            get
            {
                return this.ScriptPoints[0].Arguments;
            }
            set
            {
                this.ScriptPoints[0].Arguments = value;
            }
        }

        [Saved]
        public string DisplayFolder
        {
            get
            {
                return this.displayFolder;
            }
            set
            {
                // The args are built before the field changes, so they carry the previous folder
                // alongside the new one.
                NameChangedEventArgs args = new NameChangedEventArgs(this.displayFolder, value);
                this.displayFolder = value;
                // There is no equality check, so assigning the same folder still raises the event
                // and the property change.
                var eh = this.DisplayFolderChanged_event;
                if (eh != null)
                {
                    eh(this, args);
                }
                this.OnPropertyChanged("DisplayFolder");
            }
        }

        public string Information => null;

        public bool IsObsolete => false;

        public IApplicationComponent Owner => this;

        /// <summary>
        /// Each read returns a new empty array.
        /// </summary>
        public string[] References => new string[0];

        public object Execute(object[] @params)
        {
            // Passes @params unchanged to the Execute script point and returns whatever the script
            // returns.
            return this.RunScript(ScriptPointName, @params);
        }

        public override void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            // The signature is copied before RefreshFunction and before the base attach, so the
            // refreshed function already carries the new arguments and return type.
            this.Arguments = scriptDefinition.Arguments;
            this.ReturnType = scriptDefinition.ReturnType;
            if (this.Handle != null)
            {
                // Just refresh function in case of functional item (registered)
                Host.Functions.RefreshFunction(this);
            }

            base.AttachScript(scriptName, script, scriptDefinition);
        }

        public override void DetachScript(string scriptName)
        {
            // After the base detach, the security key is cleared and ProtectionChanged is raised
            // with a null password.
            base.DetachScript(scriptName);
            this.ClearProtectInfo();
        }

        protected override void OnScriptDetached(string scriptName)
        {
            // An item without a parent is left as it is. Otherwise it is removed from its
            // container.
            if (this.Parent != null)
            {
                this.Parent.RemoveChild(this);
            }
        }

        // IProtectable

        public event ProtectionChangedEventHandler ProtectionChanged;

        /// <summary>
        /// Protection is judged only by SecurityKey, not by the definition's own state.
        /// </summary>
        public bool IsProtected => this.SecurityKey != null;

        public bool CanBeProtected => this.GetDefinition(ScriptPointName) != null;

        public void Protect(string password)
        {
            // If the definition is missing or not IEncryptable, nothing happens: no key is stored
            // and no event is raised.
            var definition = this.GetDefinition(ScriptPointName) as IEncryptable;
            if (definition != null)
            {
                // The key is derived from the password before the definition is encrypted with
                // that same password.
                this.SecurityKey = definition.GetSecurityKey(password);
                definition.Encrypt(password);
                var protectionChangedHandler = this.ProtectionChanged;
                if (protectionChangedHandler != null)
                {
                    protectionChangedHandler(this, new ProtectionChangedEventArgs(password));
                }
            }
        }

        /// <summary>
        /// Protects the script with the password, then restores its definition's plain text content, so the script can
        /// still be read and run in this session while it stays protected.
        /// </summary>
        public void ProtectAndKeepPlainTextContent(string password)
        {
            this.Protect(password);
            (this.GetDefinition(ScriptPointName) as IEncryptableScriptDefinition)?.RestoreContent(password);
        }

        public void Unprotect(string password)
        {
            // A missing or non-encryptable definition leaves SecurityKey and the event untouched.
            var definition = this.GetDefinition(ScriptPointName) as IEncryptable;
            if (definition != null)
            {
                definition.Decrypt(password);
                this.ClearProtectInfo();
            }
        }

        private void ClearProtectInfo()
        {
            // ProtectionChanged is raised with a null password after the key is cleared.
            this.SecurityKey = null;
            var protectionChangedHandler = this.ProtectionChanged;
            if (protectionChangedHandler != null)
            {
                protectionChangedHandler(this, new ProtectionChangedEventArgs(null));
            }
        }

        public bool IsPasswordValid(string password)
        {
            // Without an encryptable definition, any password is accepted, including null.
            if (this.GetDefinition(ScriptPointName) is IEncryptable definition)
            {
                return definition.IsPasswordValid(password);
            }
            else
            {
                return true;
            }
        }
    }
}
