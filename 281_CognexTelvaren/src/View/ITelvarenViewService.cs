using System;

namespace Cognex.Telvaren.View
{
	/// <summary>
	/// A service provided by a framework component to allow specialization
	/// of the view of the device.
	/// </summary>
	public interface ITelvarenViewService
	{
		/// <summary>
		/// Gets the available views.
		/// </summary>
		ComponentModel.ITelvarenNamedItem[] AvailableViews { get; }

		/// <summary>
		/// Creates a view given the browse name of the correct type.
		/// </summary>
		/// <param name="browseName">The browse name of the view to create.</param>
		ITelvarenView CreateView(string browseName);

		/// <summary>
		/// Raised when AvailableViews changes; browse names passed to CreateView should come from
		/// the current list.
		/// </summary>
		event EventHandler AvailableViewsChanged;
	}
}
