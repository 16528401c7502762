/*
 * Registers a "resource" type editor that fills its combo box with the sorted names of project
 * resource components whose type is compatible with the target type passed as the first attach
 * argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.Resources;

namespace ResourceTypeEditors
{
	[ExportTypeEditor("resource")]
	internal class ResourceTypeEditor : ComboBoxEditor
	{
		public override void Attach(object owner, Type type, object[] args)
		{
			base.Attach(owner, type, args);
			// Without arguments there is no target type, so the list stays unset.
			if (args.Length == 0)
			{
				return;
			}
			Type targetType = (Type)args[0];
			// Names are ordered with the default string comparison, and duplicates are kept.
			SetItemsSource(base.Editor, from component in ((ProjectComponentContainer)ResourceService.GetService()).ChildComponents
				where TypeHelper.IsTypeCompatible(((object)component).GetType(), targetType)
				select component.Name into name
				orderby name
				select name);
		}
		/// <summary>
		/// Throws InvalidCastException unless control is an ItemsControl and items is enumerable.
		/// </summary>
		internal static void SetItemsSource(object control, object items)
		{
			((ItemsControl)control).ItemsSource = (global::System.Collections.IEnumerable)items;
		}
	}
}
