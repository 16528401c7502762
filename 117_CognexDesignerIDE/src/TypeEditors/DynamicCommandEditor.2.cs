/*
 * Type editor for DynamicCommand values under the "Command" id, hosting a DynamicCommandControl.
 * When attached, it sets the control's zone from the first option (or empty) and then has the
 * control rebuild its list.
 */
using System;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.IDE.Internal.Commands;

namespace Cognex.Designer.IDE.TypeEditors
{
	// ================================================================
	[ExportTypeEditor("Command", typeof(DynamicCommand))]
	public class DynamicCommandEditor : TypeEditor<DynamicCommandControl>
	{
		//--------------------------------------------------------------
		public override void Attach(object initialValue, Type expectedDataType, object[] options)
		{
			base.Attach(initialValue, expectedDataType, options);

			// An empty options array gives an empty zone; a non-string first option makes the cast
			// throw.
			if (options.Length > 0)
			{
				Editor.Zone = (String)options[0];
			}
			else
			{
				Editor.Zone = string.Empty;
			}

			// Runs after Zone is assigned so the rebuilt list uses the chosen zone.
			Editor.UpdateList();
		}
		//---------------------------------------------------------------
		protected override void SetControlProperties()
		{
			base.SetControlProperties();
		}
		//--------------------------------------------------------------
		protected override void SetValueDependencyProperty()
		{
			// Tells the base editor which control property carries the edited value.
			base.ValueProperty = DynamicCommandControl.ValueProperty;
		}
	}
}
