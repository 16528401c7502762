using Cognex.Designer.Components.Properties;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using System;

namespace Cognex.Designer.Components
{
    using Resources = Cognex.Designer.Components.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Base class for all user scriptable components to be displayed in the Project Explorer. Scripting is enabled by default.
    /// </summary>
    [Parameter(typeof(Resources), -99, "Name", "Name", typeof(string), "", "name")]
    public abstract class UserComponentBase : Cognex.Designer.Scripting.ScriptableComponentBase, IUserComponent
    {
        #region Events

        /// <summary>
        /// Occurs when <see cref="DisplayFolder"/> changed.
        /// </summary>
        public event EventHandler<NameChangedEventArgs> DisplayFolderChanged;

        #endregion

        #region Fields
        /// <summary>
        /// Empty rather than null, so a component with no folder compares unequal to any non-empty
        /// folder and raises the change event on first assignment.
        /// </summary>
        private string _displayFolder = "";

        /// <summary>
        /// Starts disabled; the service turns it on through OnEnabled, so a new component compiles
        /// no scripts until then.
        /// </summary>
        private bool _enabled = false;

        private string _name;

        private IProjectComponentContainer _parent;
        #endregion

        #region Properties

        #region IDisplayFolder Members

        /// <summary>
        /// Gets or sets the display folder to be used when displaying this component under Project Explorer.
        /// </summary>
        [Saved]
        public string DisplayFolder
        {
            get { return _displayFolder; }
            set
            {
                if (_displayFolder != value)
                {
                    // Captured before the assignment so the event reports both the previous and
                    // the new folder.
                    var oldValue = _displayFolder;
                    _displayFolder = value;

                    // Copied to a local so a handler unsubscribing on another thread between the
                    // check and the call cannot leave a null delegate.
                    var handler = DisplayFolderChanged;
                    if (handler != null)
                    {
                        handler(this, new NameChangedEventArgs(oldValue, _displayFolder));
                    }
                }
            }
        }

        #endregion

        #region IUserComponent Members

        /// <summary>
        /// Gets or sets whether scripts should be compiled on the current running component (enabled) or not (disabled).
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                // No equality check: every assignment, even to the same value, pushes the flag to
                // the scripts and calls OnEnableChanged.
                _enabled = value;

                // Scripts follow the component's flag, so disabling the component also stops
                // script compilation for it.
                Scripts.ScriptsEnabled = _enabled;

                OnEnableChanged();
            }
        }

        #endregion

        #region IProjectComponent Members

        /// <summary>
        /// Gets or sets the name of the project component 
        /// </summary>
        public string Name
        {
            // Once a Handle exists its ShortName wins, and _name is only the fallback; setting
            // Name then does not change what the getter returns.
            get { return Handle != null ? Handle.ShortName : _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    // Raised only on a real change, so repeated assignment of the same name stays
                    // silent.
                    OnPropertyChanged(nameof(this.Name));
                }
            }
        }

        /// <summary>
        /// Gets or sets the reference to the owner of this project component.
        /// </summary>
        public IProjectComponentContainer Parent
        {
            get { return _parent; }
            set
            {
                if (_parent != value)
                {
                    _parent = value;
                }
            }
        }

        #endregion

        #endregion Properties

        #region Methods

        /// <summary>
        /// Initializes custom component when created. Should be used for construct custom members and set default values.
        /// </summary>
        public virtual void Init() {}

        /// <summary>
        /// Called when <see cref="Enabled"/> property changed.
        /// </summary>
        protected virtual void OnEnableChanged() { }

        /// <summary>
        /// Handles Name changed event.
        /// </summary>
        protected override void OnNameChanged(object sender, NameChangedEventArgs e)
        {
            // Name changes coming from the Handle are forwarded as a property change of Name,
            // because the getter reads the Handle.
            OnPropertyChanged(nameof(this.Name));
        }
       #endregion

        #region IExportable

        /// <summary>
        /// Gets a value indicating whether the component can be exported.
        /// </summary>
        /// <returns>true if the component supports exporting, otherwise false.</returns>
        public virtual bool CanExport()
        {
            return true;
        }

        /// <summary>
        /// Exports project component content.
        /// </summary>
        /// <param name="context">The context object containing export settings.</param>
        /// <returns>The exported <see cref="ProjectContent"/>.</returns>
        public virtual ProjectContent Export(ExportContext context)
        {
            // The null argument means no large-object table is supplied for the export.
            return ProjectContentFactories.ToContent(this, null, true);
        }

        #endregion
    }
}
