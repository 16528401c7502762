/*
 * Contract for selecting one item of type T, reading it back and clearing it.
 */
namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
	public interface ISelector<T>
	{
		T SelectedElement { get; }

		void ClearSelection();

		void SelectElement(T element);
	}
}
