/*
 * Turns a user script into a function component. Execute runs the single Execute script point, and
 * the function's return type and arguments are stored on that point. When a script is attached,
 * its signature is copied onto the point. If the item has a handle, the function is refreshed, and
 * then the base attach runs. Detaching a script clears the security key and removes the item from
 * its parent. Protection depends on the Execute definition implementing IEncryptable: Protect
 * stores a key and encrypts, Unprotect decrypts and clears the key, and each raises
 * ProtectionChanged.
 */
namespace Cognex.Designer.Scripting.Internal.Model {
    using System;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Core.Functions.Internal;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Functions;
    using Cognex.Diagnostics.Logging;
    

    [TypeName("UserScriptItem")]
    public class UserScriptItem : ScriptItem, IFunction, IApplicationComponent, IDisplayFolder, IProtectable {
        private string displayFolder;
        /// <summary>
        /// Backing delegate that the public event wraps, so the DisplayFolder setter can raise it
        /// directly.
        /// </summary>
        private event EventHandler<NameChangedEventArgs> DisplayFolderChanged_event;
        public event EventHandler<NameChangedEventArgs> DisplayFolderChanged {
            add { DisplayFolderChanged_event += value; }
            remove { DisplayFolderChanged_event -= value; }
        }

        public bool CanExecute {
            get { return true; }
        }

        /// <summary>
        /// A non-null value means the item is protected. It is cleared whenever protection info is
        /// reset.
        /// </summary>
        [Saved]
        public string SecurityKey { get; set; }

        [Saved]
        public Type ReturnType {
            // Reads and writes the first script point, which is the only point this item has.
            get { return this.ScriptPoints[0].ReturnType; }
            set { this.ScriptPoints[0].ReturnType = value; }
        }

        [Saved]
        public ArgumentDescriptor[] Arguments {
            get { return this.ScriptPoints[0].Arguments; }
            set { this.ScriptPoints[0].Arguments = value; }
        }

        [Saved]
        public string DisplayFolder {
            get { return this.displayFolder; }
            set {
                // The old folder is captured before the field is overwritten. The same value
                // assigned again still raises both notifications.
                NameChangedEventArgs args = new NameChangedEventArgs(this.displayFolder, value);
                this.displayFolder = value;
                var eh = this.DisplayFolderChanged_event;
                if (eh != null)
                    eh(this, args);
                this.OnPropertyChanged("DisplayFolder");
            }
        }

        public string Information {
            get { return null; }
        }

        public bool IsObsolete {
            get { return false; }
        }

        public IApplicationComponent Owner {
            get { return this; }
        }

        /// <summary>
        /// Runs the Execute point with the given arguments and returns the script's result.
        /// </summary>
        public object Execute(object[] @params) {
            return this.RunScript(ScriptPointName, @params);
        }

        public override void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition) {
            // The new signature is set before the function refresh and the base attach, so both
            // see the updated arguments and return type.
            this.Arguments = scriptDefinition.Arguments;
            this.ReturnType = scriptDefinition.ReturnType;
            if (this.Handle != null) // Just refresh function in case of functional item (registered)
                Host.Functions.RefreshFunction(this);
            base.AttachScript(scriptName, script, scriptDefinition);
        }

        public override void DetachScript(string scriptName) {
            // Protection info is cleared only after the base detach.
            base.DetachScript(scriptName);
            this.ClearProtectInfo();
        }

        protected override void OnScriptDetached(string scriptName) {
            // No parent means no removal.
            if (this.Parent != null)
                this.Parent.RemoveChild(this);
        }

        // IProtectable

        public event ProtectionChangedEventHandler ProtectionChanged;

        public bool IsProtected {
            // Depends only on SecurityKey being non-null.
            get { return this.SecurityKey != null; }
        }

        public bool CanBeProtected {
            get { return this.GetDefinition(ScriptPointName) != null; }
        }

        public void Protect(string password) {
            // The key is computed from the password before encryption. A missing or
            // non-encryptable definition makes this a no-op.
            if (this.GetDefinition(ScriptPointName) is IEncryptable definition) {
                this.SecurityKey = definition.GetSecurityKey(password);
                definition.Encrypt(password);
                this.ProtectionChanged?.Invoke(this, new ProtectionChangedEventArgs(password));
            }
        }

        public void Unprotect(string password) {
            // Decrypts, then clears the key and raises ProtectionChanged with null. Does nothing
            // without an encryptable definition.
            if (this.GetDefinition(ScriptPointName) is IEncryptable definition) {
                definition.Decrypt(password);
                this.ClearProtectInfo();
            }
        }

        private void ClearProtectInfo() {
            this.SecurityKey = null;
            this.ProtectionChanged?.Invoke(this, new ProtectionChangedEventArgs(null));
        }

        public bool IsPasswordValid(string password) {
            // Any password passes when the definition is absent or not encryptable.
            if (this.GetDefinition(ScriptPointName) is IEncryptable definition)
                return definition.IsPasswordValid(password);
            else
                return true;
        }
    }
}
