namespace Cognex.VisionPro.Implementation
{
	/// <summary>
	/// ICogToolPaletteToolButton implements all the features that any tool palette button
	/// must have.  All buttons must also implement ToolPaletteToolBase.
	/// </summary>
	public interface ICogToolPaletteToolButton : System.ComponentModel.INotifyPropertyChanged
	{
        /// <summary>
        /// Returns the image to display on the button.
        /// </summary>
        System.Drawing.Image Image { get; }

		/// <summary>
		/// Enables this button.  This means the button will be displayed as active and any
		/// tools associated with this button will begin accepting commands.
		/// </summary>
		void Activate();

		/// <summary>
		/// Returns whether the button is active or not. The state is active if and only
		/// if the button is displayed in its highlighted state.
		/// </summary>
		bool IsActive { get; }

		/// <summary>
		/// Disables this button.  This means the button will be displayed as deactive and any
		/// tools associated with this button will stop accepting commands.
		/// </summary>
		void Deactivate();

		/// <summary>
		/// Gets the tool that is associated with this button.
		/// </summary>
		ICogToolPaletteTool Tool { get; }
	}
}
