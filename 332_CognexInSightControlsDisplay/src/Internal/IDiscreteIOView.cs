namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// The purpose of this interface is to abstract control of the discrete IO 
	/// UI logic between for the Easy Builder controls.
	/// </summary>
	public interface IDiscreteIOView
	{
		///<summary>
		/// Sets IO module names to the view control list
		///</summary>
		void SetIOModules(string[] modules);

		/// <summary>
		/// Property to get/set the Module index in ModuleComboBox
		/// </summary>
		int ModuleIndex { get; set; }

		/// <summary>
		/// Property to set the visibility of the ModuleComboBox, which contains 
		/// names of the currently attached IO modules.
		/// </summary>
		bool ModuleComboBoxVisible { set; }

		/// <summary>
		/// Property to set the enabled state of the ModuleComboBox
		/// </summary>
		bool ModuleComboBoxEnabled { set; }

		/// <summary>
		/// Build the modules combobox list.
		/// </summary>
		void BuildModuleComboBoxList();

		/// <summary>
		/// Property to set the visibilty of the label and textbox that 
		/// contain the Ethernet IO module IP address and Rate settings.
		/// </summary>
		bool EthernetIOSettingsVisible { get; set; }

		/// <summary>
		/// Property to set the enabled state of the controls that make up
		/// Ethernet IO settings.
		/// </summary>
		bool EthernetIOSettingsEnabled { get; set; }

		/// <summary>
		/// Property to get/set the Ethernet IO address
		/// </summary>
		string EthernetIOAddress { get; set; }

		/// <summary>
		/// Property to get/set the Ethernet error message/>
		/// </summary>
		string EthernetIOAddressError { get; set; }
		
		/// <summary>
		/// Property to get/set the Ethernet rate
		/// </summary>
		int EthernetIOUpdateRate { get; set; }

		/// <summary>
		/// Property to get/set the error message for the EthernetIO rate.
		/// </summary>
		string EthernetIOUpdateRateError { get; set; }
	}
}
