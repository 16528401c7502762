using System.Collections.Generic;
using Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.View
{
	/// <summary>
	/// A service provided by a framework component to allow specialization
	/// of the view of the device.
	/// </summary>
	public interface ITelvarenMultiViewService : ITelvarenViewService
	{
		/// <summary>
		/// Creates a multi-view with the given browse-name to type mapping.
		/// </summary>
		/// <param name="browseNames">The named views to show on top of each other.</param>
		/// <returns>A new view that represents a multi-view of all the old views.</returns>
		ITelvarenView CreateMultiView(Dictionary<string, string> browseNames);
	}
}
