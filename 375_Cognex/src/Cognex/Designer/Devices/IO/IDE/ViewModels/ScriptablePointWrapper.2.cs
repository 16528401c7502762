using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Scripting.Internal.Model;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
    /// <summary>
    /// Wraps a user script definition for use in UI controls.
    /// </summary>
    public class ScriptablePointWrapper : NotifyObject
    {
        private string _name;
        private UserScriptItem _userScript;
        /// <summary>
        /// The shared sentinel is one instance, so the reference check in Equals matches it at
        /// once, and a second wrapper built from the same label and no script also compares equal
        /// by name.
        /// </summary>
        private static readonly ScriptablePointWrapper _emptyScriptPoint = new ScriptablePointWrapper("Not Selected");

        /// <summary>
        /// Returns the predefined sentinel wrapper representing no selected user script.
        /// </summary>
        public static ScriptablePointWrapper EmptyScriptPoint
        {
            get { return _emptyScriptPoint; }
        }

        /// <summary>
        /// Constructs a placeholder wrapper carrying only a display name.
        /// </summary>
        /// <param name="name">Text shown to the user when there is no <see cref="UserScriptItem"/> backing the wrapper.</param>
        private ScriptablePointWrapper(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Wraps an existing user script definition.
        /// </summary>
        /// <param name="scriptItem">User script definition referenced by the wrapper; may be <c>null</c>.</param>
        public ScriptablePointWrapper(UserScriptItem scriptItem)
        {
            // Goes through the setter so that a non-null script is subscribed from the start; a
            // null script leaves the wrapper showing _name, which is null on this path.
            UserScript = scriptItem;
        }

        /// <summary>
        /// Underlying script definition; returns <c>null</c> for the empty wrapper.
        /// Setting the property subscribes to property changes on the new value and
        /// unsubscribes from the previous one so that <see cref="Name"/> tracks renames
        /// of the underlying script.
        /// </summary>
        public UserScriptItem UserScript
        {
            get { return _userScript; }
            private set
            {
                // Unhooking the old script first stops a replaced script from keeping this wrapper
                // alive and raising stale notifications on it.
                if (_userScript != null)
                {
                    _userScript.PropertyChanged -= WhenPropertyChanged;
                }

                // Assigning the same script again unsubscribes and resubscribes it, so the handler
                // is still attached only once.
                _userScript = value;

                if (_userScript != null)
                {
                    _userScript.PropertyChanged += WhenPropertyChanged;
                }

                OnPropertyChanged(() => this.UserScript); // Updates UI when wrapped user script object is changed
            }
        }

        /// <summary>
        /// Display name of the wrapped script, or the empty-wrapper's literal <c>"Not Selected"</c>.
        /// </summary>
        public string Name
        {
            // The live script name wins, so a rename shows here without _name being read.
            get { return UserScript != null ? UserScript.Name : _name; }
        }

        /// <summary>
        /// Hash code derived from <see cref="UserScript"/> when present, otherwise from <see cref="Name"/>.
        /// </summary>
        /// <remarks>
        /// Note that this implementation can result in differing hashes for
        /// objects that are considered equal; however it is unavoidable based on the
        /// behavior of the base class <see cref="ScriptItem"/>.  Unless this is a performance issue,
        /// keep the hash code this way because of how it relies on core data classes.
        /// </remarks>
        public override int GetHashCode()
        {
            if (UserScript != null)
                return UserScript.GetHashCode();
            // Only script-less wrappers reach here; a null _name, as from the public constructor
            // given null, hashes to zero.
            return Name == null ? 0 : Name.GetHashCode();
        }

        /// <summary>
        /// Reference-equality short-circuits to <c>true</c>; otherwise requires a
        /// non-null argument of the exact same runtime type and defers to
        /// <see cref="Equals(ScriptablePointWrapper)"/>.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            if (obj == null)
                return false;
            // Exact type match keeps a derived wrapper from equalling a base one, so the
            // comparison stays symmetric.
            if (obj.GetType() != GetType())
                return false;
            return Equals((ScriptablePointWrapper)obj);
        }

        /// <summary>
        /// Notifies listeners that <see cref="Name"/> changed.
        /// </summary>
        public void UpdateName()
        {
            OnPropertyChanged(() => Name);
        }

        /// <summary>
        /// Typed equality.  Two wrappers are equal when they reference the same
        /// <see cref="UserScriptItem"/>, or — if neither has one — when their <see cref="Name"/>s match.
        /// </summary>
        protected bool Equals(ScriptablePointWrapper other)
        {
            // Two script-less wrappers are compared by name only.
            if (UserScript == null && other.UserScript == null)
            {
                return Name == other.Name;
            }
            // Compares script references, so two wrappers of the same script are equal even when
            // built separately.
            return (other.UserScript == UserScript);
        }

        /// <summary>
        /// Forwards property changes of the underlying script and picks up a rename
        /// (property name <c>"Name"</c>) into the wrapper's own stored name.
        /// </summary>
        private void WhenPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property change of the script is raised again under the same name, so bindings
            // to this wrapper refresh.
            base.OnPropertyChanged(e.PropertyName);

            // Updating the local name variable when the script name changes ensures
            // consistency if UserScript is set to null in the future.  This scenario
            // not currently possible for the current implementation.
            if (e.PropertyName == "Name")
            {
                _name = UserScript.Name;
            }
        }
    }
}
