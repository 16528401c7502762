using System;
using Cognex.Designer.Core;

namespace Cognex.Designer.Components
{
	/// <summary>
	/// Base class for user components.
	/// </summary>
	/// <seealso cref="IUserComponent" />
	[Parameter(typeof(Cognex.Designer.Components.Properties.Resources), -99f, "Name", "Name", typeof(String), "", "name")]
	public abstract class UserComponentBase : Cognex.Designer.Scripting.Internal.ScriptableComponentBase, Cognex.Designer.Components.IUserComponent
	{
		#region Properties

		/// <summary>
		/// Occurs when the display folder changes.
		/// </summary>
		public event EventHandler<NameChangedEventArgs> DisplayFolderChanged;

		/// <summary>
		/// Gets or sets the display folder.
		/// </summary>
		/// <value>
		/// The display folder.
		/// </value>
		[Saved]
		public string DisplayFolder
		{
			get { return _displayFolder; }
			set
			{
				// The old value is captured before assignment so the event can report both names.
				string oldName = _displayFolder;

				// Ordinal string comparison: setting the same value, or null over null, raises no
				// DisplayFolderChanged.
				if (_displayFolder != value)
				{
					_displayFolder = value;
					if (DisplayFolderChanged != null)
					{
						DisplayFolderChanged(this, new NameChangedEventArgs(oldName, _displayFolder));
					}
				}
			}
		}
		private string _displayFolder;

		/// <summary>
		/// Gets or sets a value indicating whether this component is enabled.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if enabled; otherwise, <see langword="false"/>.
		/// </value>
		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				// There is no equality check, so every set, even to the current value, pushes the
				// state to the scripts and calls OnEnableChanged.
				_enabled = value;
				Scripting.Internal.ScriptObjectCollection scripts = Scripts;
				// Scripts are switched before OnEnableChanged, so overrides already see scripts in
				// the new state.
				scripts.ScriptsEnabled = _enabled;
				OnEnableChanged();
			}
		}
		private bool _enabled;

		/// <summary>
		/// Gets or sets the name of this component.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		public string Name
		{
			get
			{
				// Once a Handle exists, its ShortName wins and the value stored by the setter is
				// no longer returned, though the setter still raises the change.
				if (Handle != null) return Handle.ShortName;
				return _name;
			}
			set
			{

				_name = value;
				OnPropertyChanged("Name");
			}
		}
		private string _name;

		/// <summary>
		/// Gets or sets the parent <see cref="IProjectComponentContainer"/>.
		/// </summary>
		/// <value>
		/// The parent <see cref="IProjectComponentContainer"/>.
		/// </value>
		public IProjectComponentContainer Parent
		{
			get { return _parent; }
			set
			{
				_parent = value;
			}
		}
		private IProjectComponentContainer _parent = null;

		#endregion

		#region Methods

		/// <summary>
		/// Called to initialize the user component.
		/// </summary>
		public virtual void Init()
		{
		}

		/// <summary>
		/// Called when the enable state changed. 
		/// </summary>
		protected virtual void OnEnableChanged() { }

		/// <summary>
		/// Called when the name changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="NameChangedEventArgs"/> instance containing the event data.</param>
		protected override void OnNameChanged(object sender, NameChangedEventArgs e)
		{
			// Renames coming through the handle are reported as a change of the Name property.
			OnPropertyChanged("Name");
		}

		/// <summary>
		/// Called when the user component can be exported.
		/// </summary>
		public virtual bool CanExport() => true;

		/// <summary>
		/// Create a content item for use by the packaging service
		/// </summary>
		/// <param name="context">Provides context for this Export operation</param>
		/// <returns>Content to be used by the packaging service</returns>
		public virtual ProjectContent Export(Cognex.Designer.Core.ObjectModel.Internal.ExportContext context) => (ProjectContent)Cognex.Designer.Core.Project.ProjectContentFactories.ToContent(this, null, true);

		#endregion
	}
}
