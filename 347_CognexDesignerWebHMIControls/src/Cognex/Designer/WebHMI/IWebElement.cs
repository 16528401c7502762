using System.ComponentModel;

using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI
{
	/// <summary>
	/// <para>Web element.</para>
	/// </summary>
	public interface IWebElement : IRectangle, IApplicationComponent, INotifyPropertyChanged, Cognex.Designer.Core.ObjectModel.Internal.IExportable, IProjectComponent, IWebComponent, IProjectComponentContainer
	{
		/// <summary>
		/// <para>Gets or sets a value indicating whether the element is locked.<br />Locked elements have a constrained set of features that the user can change.</para>
		/// </summary>
		bool IsLocked { get; set; }

		/// <summary>
		/// <para>Gets a value indicating whether the element should accept paste actions.<br />If this value is false, this element cannot be pasted into.<br />Clipboard data is offered to the status parent of this element instead.</para>
		/// </summary>
		bool AcceptDesignerPaste { get; }

		/// <summary>
		/// <para>Gets a value that indicates whether the element should handle TABs and SHIFT-TABs.<br />If this value is false, TABs and SHIFT-TABs will be used for keyboard navigation among Designer UI elements.</para>
		/// </summary>
		bool HandleNavigationKey { get; }
	}
}
