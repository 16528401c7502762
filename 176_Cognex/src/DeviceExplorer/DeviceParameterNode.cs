/*
 * Adds a device's parameter settings to the project from an explorer node. AddDevice reads the
 * connection's category and driver name and builds a ParameterConfigurationDialog from that
 * driver's required parameters and parameter links. It then shows the dialog. When the user
 * confirms, it creates a ProjectContent: its path comes from one dialog value, its type id from
 * the driver type's name, and its content is the full set of dialog values. It registers that
 * content through deviceService and raises a property change. The static helpers below each wrap a
 * single cast, property access or call, taking loosely typed object arguments.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.UI.Utils;
using DeviceExplorer2;

namespace DeviceExplorer
{
	internal partial class DeviceParameterNode : ExplorerBaseNode
	{
		/// <summary>
		/// Returns the tags field itself, so callers that change the list change the node's own
		/// list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<string> GetTags() =>
			tags;

		/// <summary>
		/// HelpTopic and Text both return nodeText, so the help topic always matches the displayed
		/// text.
		/// </summary>
		public override string HelpTopic
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return nodeText;
			}
		}

		public override string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return nodeText;
			}
		}

		/// <summary>
		/// Returns true in every case, so the node is always treated as able to hold children.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanHaveChildren()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddDevice(DeviceConnection d)
		{
			ParameterConfigurationDialog parameterConfigurationDialog = (ParameterConfigurationDialog)DeviceParameterNode.CreateDialogForDriver(DeviceParameterNode.GetDeviceCategory(d), DeviceParameterNode.GetDriverName(d));
			// ShowCenteredDialog yields a nullable bool; null or false means the dialog was not
			// confirmed.
			bool? flag = WindowManager.ShowCenteredDialog((Window)parameterConfigurationDialog);
			if(flag == null || !flag.Value)
			{
				// Leaving here means nothing is created or registered when the dialog is
				// cancelled.
				return;
			}
			// The dictionary indexer throws KeyNotFoundException if the dialog values lack this
			// localized key; that exception is not an ArgumentException, so the catch below does
			// not handle it.
			string text = (string)DeviceParameterNode.ToStringValue(((Dictionary<string, object>)parameterConfigurationDialog.Values)[(string)DeviceParameterNode.GetLocalizedString(314)]);
			// Only ArgumentException from building or registering the content is caught and shown
			// to the user; any other exception propagates to the caller.
			try
			{
				ProjectContent projectContent = new ProjectContent();
				projectContent.ContentPath = text;
				// Category and driver name are read again from the connection, so the resolved
				// type matches the driver used to build the dialog.
				DeviceParameterNode.SetContentTypeId(projectContent, DeviceParameterNode.GetTypeName(DeviceParameterNode.ResolveDriverType(DeviceParameterNode.GetDeviceCategory(d), DeviceParameterNode.GetDriverName(d))));
				// The whole Values object is stored as the content, so every dialog entry,
				// including the path, is kept.
				projectContent.Content = parameterConfigurationDialog.Values;
				DeviceParameterNode.RegisterProjectContent(deviceService, projectContent);
				// Reached only after registration returns without throwing, so a failed
				// registration raises no change notification.
				this.NotifyNodeChanged();
			}
			catch(ArgumentException ex)
			{
				// MessageBoxImage.Hand shows the error (stop) icon.
				DeviceParameterNode.ShowMessage(DeviceParameterNode.GetExceptionMessage(ex), DeviceParameterNode.GetErrorCaption(), MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ParameterConfigurationDialog CreateParameterDialog(string text, string text2)
		{
			// Parameters and links come from DriverAssociations, keyed by category then driver
			// name.
			Parameter[] array = (Parameter[])DeviceParameterNode.GetDriverRequiredParameters(text, text2);
			ParameterLink[] parametersLinks = (ParameterLink[])DeviceParameterNode.GetDriverParameterLinks(text, text2);
			Parameter[] array2 = array;
			for(int i = 0; i < array2.Length; i++)
			{
				Parameter parameter = array2[i];
				// EditorName is checked for null first because StringEquals calls Equals on it and
				// would throw on null; the comparison ignores case.
				if(parameter.EditorName != null && DeviceParameterNode.StringEquals(DeviceParameterNode.GetEditorName(parameter), DeviceParameterNode.GetLocalizedString(596), StringComparison.OrdinalIgnoreCase))
				{
					// A matching parameter gets a one-element options array holding another
					// localized string, replacing any options it had.
					DeviceParameterNode.SetEditorOptions(parameter, new object[]
					{
						DeviceParameterNode.GetLocalizedString(282)
					});
				}
			}
			ParameterConfigurationDialog parameterConfigurationDialog = new ParameterConfigurationDialog();
			// The same array edited in the loop is handed to the dialog, so the changed editor
			// options take effect there.
			DeviceParameterNode.ApplyParameters(parameterConfigurationDialog, array, parametersLinks);
			return parameterConfigurationDialog;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void NotifyNodeChanged()
		{
			// Raises PropertyChanged with a localized property name, so listeners must match that
			// resolved string.
			DeviceParameterNode.RaisePropertyChanged(this, DeviceParameterNode.GetLocalizedString(608));
		}

		/// <summary>
		/// Each helper casts its object arguments to the expected type; passing another type throws
		/// InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddCompatibleNodeType(object d, Type e)
		{
			((ExplorerBaseNode)d).AddCompatibleType(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNodeSubject(object d, object e)
		{
			((BaseNode)d).Subject = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDeviceCategory(object d)
		{
			return ((DeviceConnection)d).DeviceCategory;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDriverName(object d)
		{
			return ((DeviceConnection)d).DriverName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDialogForDriver(object d, object e)
		{
			return DeviceParameterNode.CreateParameterDialog((string)d, (string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLocalizedString(int d)
		{
			// Looks up a string by integer id through the shared ResourceStrings instance.
			return ResourceStrings.Instance.QgJFsmqJQe(d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToStringValue(object d)
		{
			return Convert.ToString(d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type ResolveDriverType(object d, object e)
		{
			return DriverAssociations.GetDriverType((string)d, (string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTypeName(Type d)
		{
			return SystemTypeResolver.TypeToName(d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContentTypeId(object d, object e)
		{
			((ProjectContent)d).ContentTypeId = (string)e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RegisterProjectContent(object d, object e)
		{
			// Registration is delegated to the static DeviceNode.RegisterDeviceContent, with the
			// service and content cast from object.
			DeviceNode.RegisterDeviceContent((DeviceService)d, (ProjectContent)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object d)
		{
			return ((Exception)d).Message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetErrorCaption()
		{
			return Resources.Error;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static MessageBoxResult ShowMessage(object d, object e, MessageBoxButton o, MessageBoxImage p)
		{
			// Returns the button the user pressed; AddDevice ignores this result.
			return MessageBox.Show((string)d, (string)e, o, p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDriverRequiredParameters(object d, object e)
		{
			return DriverAssociations.GetRequiredParameters((string)d, (string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDriverParameterLinks(object d, object e)
		{
			return DriverAssociations.GetParametersLinks((string)d, (string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEditorName(object d)
		{
			return ((Parameter)d).EditorName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object d, object e, StringComparison o)
		{
			// Calls Equals on the first argument, so that argument must not be null.
			return ((string)d).Equals((string)e, o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEditorOptions(object d, object e)
		{
			((Parameter)d).EditorOptions = (object[])e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyParameters(object d, object e, object o)
		{
			((ParameterConfigurationDialog)d).SetParameters((Parameter[])e, (ParameterLink[])o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RaisePropertyChanged(object d, object e)
		{
			((NotifyObject)d).OnPropertyChanged((string)e);
		}
	}
}
