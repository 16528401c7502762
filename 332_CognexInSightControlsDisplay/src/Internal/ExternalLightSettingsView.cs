namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// This enumeration defines the modes in which the external light
	/// pin can be set
	/// </summary>
	public enum ExternalLightMode
	{
		/// <summary>External light usage is disabled</summary>
		Disabled,
		/// <summary>The In-Sight outputs 24V (min 18V) when light is required</summary>
		Sourcing,
		/// <summary>The In-Sight uses a discharge path when light is required</summary>
		Sinking,
	};

	/// <summary>
	/// The purpose of this interface is to abstract the external light 
	/// UI logic between the WinForms ExternalLightSettingsControl and the WebGui
	/// equivalent.
	/// </summary>
	public interface IExternalLightSettingsView
	{
		/// <summary>
		/// this property should set and/or return the object currently assigned
		/// to the combo boxe's data source.
		/// </summary>
		object DataSource { get; set; }

		/// <summary>
		/// This property should set and/or return the name of the value member
		/// of the data source to use when populating the combo box.
		/// </summary>
		string ValueMember { get; set; }

		/// <summary>
		/// This property should set and/or return the name of the item member
		/// of the data source to use when populating the combo box.
		/// </summary>
		string DisplayMember { get; set; }

		/// <summary>
		/// This property should set and/or return the selected item from the
		/// combo box.
		/// </summary>
		object SelectedValue { get; set; }


	}
}
