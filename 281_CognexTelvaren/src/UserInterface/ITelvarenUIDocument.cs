using System;

namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// An object that provides special user interface features.
	/// </summary>
	public interface ITelvarenUIDocument
	{
		/// <summary>
		/// Gets the name of the document.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the editor of the document.
		/// </summary>
		string Editor { get; }

		/// <summary>
		/// Gets/sets whether the document is visible.
		/// </summary>
		bool Visible { get; set; }

		/// <summary>
		/// Creates a view of the document.
		/// </summary>
		/// <param name="interfaceType">The interface the view implements.</param>
		/// <param name="bindingContext">The binding context of the view.</param>
		object CreateView(Type interfaceType, object bindingContext);
	}
}
