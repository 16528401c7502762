using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
	/// <summary>
	/// The handles that the selection puts over one selected element.
	/// </summary>
	public interface IElementSelector
	{
		void ClearSelection();

		void SelectElement(IElement element);
	}
}
