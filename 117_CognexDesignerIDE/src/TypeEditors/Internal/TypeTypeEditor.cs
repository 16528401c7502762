/*
 * Registers a type selector as the editor named Type; it binds through SelectedValue, which is set
 * after the base setup.
 */
using System;
using Cognex.Designer.IDE.Controls.Internal.TypeBrowser;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
	[ExportTypeEditor("Type", new Type[0])]
	internal class TypeTypeEditor : TypeEditor<TypeSelectorControl>
	{
		protected override void SetValueDependencyProperty()
		{
			base.SetValueDependencyProperty();
			ValueProperty = TypeSelectorControl.SelectedValueProperty;
		}
	}
}
