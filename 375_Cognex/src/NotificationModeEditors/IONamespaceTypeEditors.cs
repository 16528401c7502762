/*
 * Two exported enum type editors limit their item lists to fixed collections of supported values
 * and preselect the first entry when attached.
 */
using System;
using System.Collections;
using System.Linq;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.IDE.TypeEditors.Internal;

namespace NotificationModeEditors
{
	[ExportTypeEditor("notificationModeEditor")]
	internal class NotificationModeTypeEditor : EnumEditor
	{
		public override void Attach(object itemHost, Type type, params object[] customAttributes)
		{
			base.Attach(itemHost, type, customAttributes);
			// The item list is set before the selection, so the preselected value is one of the
			// listed items.
			base.SetItemSource(Constants.SupportedNotificationModes as IEnumerable, type);
			// If the collection is empty, FirstOrDefault gives the element type's default value.
			base.Editor.SelectedValue = Constants.SupportedNotificationModes.FirstOrDefault();
		}
	}
}

namespace EventScheduleEditors
{
	[ExportTypeEditor("scheduleTypeEditor")]
	internal class EventScheduleTypeEditor : EnumEditor
	{
		public override void Attach(object itemHost, Type type, params object[] customAttributes)
		{
			base.Attach(itemHost, type, customAttributes);
			// Same order as above: items first, then the selection.
			base.SetItemSource(Constants.SupportedEventScheduleTypes as IEnumerable, type);
			// An empty schedule-type collection also gives the default value.
			base.Editor.SelectedValue = Constants.SupportedEventScheduleTypes.FirstOrDefault();
		}
	}
}
