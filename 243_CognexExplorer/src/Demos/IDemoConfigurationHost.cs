namespace Cognex.Explorer.Demos
{
	/// <summary>
	/// Host of the demo configuration views.
	/// </summary>
	internal interface IDemoConfigurationHost
	{
		/// <summary>
		/// Closes the emulator views, keeping those of the named type.
		/// </summary>
		void CloseEmulatorViews(string keepType);

		/// <summary>
		/// Device of the emulator the demo views run on.
		/// </summary>
		ISolmetorDevice GetEmulatorDevice();

		/// <summary>
		/// Opens a demo configuration view for the device and returns its form.
		/// </summary>
		IDemoConfigurationViewForm ShowDemoConfigurationView(ISolmetorDevice device, string stringView);
	}
}
