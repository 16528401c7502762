using System;
using System.ComponentModel;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
    /// <summary>
    /// https://stackoverflow.com/questions/3607975/implementing-iequatable-requires-overriding-objects-gethashcode-and-equals
    /// Provides an Equals implementation we can use for our scriptable point combobox
    /// We can't use the built in ScriptItem IEquatable implementation since the UserModelObjects, while showing the same value in the UI, are actually different object instances.
    /// Using the default ScriptItem.Equals would result in them appearing different in a combobox.
    /// </summary>
    public class ScriptablePointWrapper : NotifyObject
    {
        private string _Name;
        private UserScriptItem _UserScript;
        
        /// <summary>
        /// The empty scriptable point.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public static ScriptablePointWrapper EmptyScriptPoint { get; } = new ScriptablePointWrapper("<none>");
        
        
        private ScriptablePointWrapper(string name)
        {
            _Name = name;
        }
        
        public ScriptablePointWrapper(UserScriptItem scriptItem)
        {
            UserScript = scriptItem;
        }

        /// <summary>
        /// Gets or sets the script
        /// </summary>
        public UserScriptItem UserScript
        {
            get { return _UserScript; }
            private set
            {
                // Detach from the previous script before attaching the new one, so only the
                // current script's changes are forwarded.
                if (_UserScript != null)
                {
                    _UserScript.PropertyChanged -= UserScriptPropertyChanged;
                }
                _UserScript = value;
                if (_UserScript != null)
                {
                    _UserScript.PropertyChanged += UserScriptPropertyChanged;
                } 
                OnPropertyChanged(() => UserScript);
            }
        }

        /// <summary>
        /// Gets the name of the script item
        /// </summary>
        public string Name => UserScript != null ? UserScript.Name : _Name;

        public override int GetHashCode()
        {
            // Hash follows the same split as Equals: by script when one is attached, otherwise by
            // name.
            return UserScript != null ? UserScript.GetHashCode() : (Name == null ? 0 : Name.GetHashCode());
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact runtime type, so a derived wrapper never equals a base one.
            if (obj.GetType() != GetType()) return false;
            return Equals((ScriptablePointWrapper) obj);
        }
        
        /// <summary>
        /// Raises a Name change without altering any value, letting bound displays refresh their
        /// text.
        /// </summary>
        public void UpdateName()
        {
            OnPropertyChanged(() => Name);
        }
        
        protected bool Equals(ScriptablePointWrapper other)
        {
            if (UserScript != null)
            {
                return other.UserScript == UserScript;
            }
                
            return Name == other.Name;
        }
        
        private void UserScriptPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(UserScript.Name))
            {
                _Name = UserScript.Name;
            }
            // Every script property change is re-raised under the same name, so bindings on this
            // wrapper refresh too.
            OnPropertyChanged(e.PropertyName);
        }
    }
}
