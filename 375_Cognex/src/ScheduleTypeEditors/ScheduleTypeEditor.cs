/*
 * Registers a type editor named "scheduleTypeEditor" that limits an enum drop-down to the
 * supported event schedule types and preselects the first of them.
 */
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.IDE.TypeEditors.Internal;
using System;
using System.Linq;
using System.Windows.Controls.Primitives;

namespace ScheduleTypeEditors
{
	[ExportTypeEditor("scheduleTypeEditor", new Type[]
	{
	})]
	internal class ScheduleTypeEditor : EnumEditor
	{
		public override void Attach(object subject, Type type, object[] arguments)
		{
			base.Attach(subject, type, arguments);
			// FirstOrDefault means an empty list selects the default PrioEventScheduleType value.
			SetItemSource(Constants.SupportedEventScheduleTypes, type);
			((Selector)base.Editor).SelectedValue = Constants.SupportedEventScheduleTypes.FirstOrDefault<PrioEventScheduleType>();
		}
	}
}
