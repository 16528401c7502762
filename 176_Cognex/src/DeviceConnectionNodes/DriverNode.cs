/*
 * Provides an explorer node for a device driver that can hold children and uses the same text as
 * both its label and its help topic. ConfigureConnection shows a parameter dialog built from the
 * driver's required parameters and links. If the user confirms, it packs the entered values into a
 * ProjectContent, hands that with the device service to SimulationHelper.siJle9DEf, records a
 * DeviceCreate telemetry event and raises a Subject change notification. The static helpers cast
 * plain object arguments to node types to add a compatible type or set a subject.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.Scripting;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Windows;

namespace DeviceConnectionNodes
{
	internal partial class DriverNode : ExplorerBaseNode
	{
		/// <summary>
		/// Returns the stored list itself, not a copy, so changes a caller makes show up in this
		/// node's items.
		/// </summary>
		public List<string> GetItems()
		{
			return this.items;
		}

		/// <summary>
		/// The help topic is the same string as the display text.
		/// </summary>
		public override string HelpTopic
		{
			get
			{
				return this.nodeText;
			}
		}

		public override string Text
		{
			get
			{
				return this.nodeText;
			}
		}

		public override bool CanHaveChildren()
		{
			return true;
		}

		public void ConfigureConnection(DeviceConnection connection)
		{
			ParameterConfigurationDialog parameterConfigurationDialog = DriverNode.CreateParameterDialog(connection.DeviceCategory, connection.DriverName);
			bool? flag = WindowManager.ShowCenteredDialog(parameterConfigurationDialog);
			// ShowCenteredDialog returns a nullable bool, and only an explicit true goes ahead; a
			// null or false result leaves the project untouched.
			if (flag != null && flag.Value)
			{
				// The "User|Name" value the user entered becomes the content path of the new
				// project item.
				string text = Convert.ToString(parameterConfigurationDialog.Values["User|Name"]);
				// An ArgumentException from any step here shows an error box, and Subject is then
				// not raised; other exception types propagate.
				try
				{
					// The type id is the name of the driver type looked up by category and driver
					// name, and Content holds the dialog's entire value dictionary.
					ProjectContent projectContent = new ProjectContent
					{
						ContentPath = text,
						ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(connection.DeviceCategory, connection.DriverName)),
						Content = parameterConfigurationDialog.Values
					};
					SimulationHelper.siJle9DEf(this.deviceService, projectContent);
					this.telemetryService.Track("DeviceCreate", new Dictionary<string, string>
					{
						{
							"Device category",
							connection.DeviceCategory
						}
					}, null);
					// Raised only after the content was passed on and the telemetry was tracked
					// without throwing.
					this.RaiseSubjectChanged();
				}
				catch (ArgumentException ex)
				{
					MessageBox.Show(ex.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
				}
				return;
			}
		}

		/// <summary>
		/// Matches editor names case-insensitively, so "filepickereditor" also gets the ".xc-dev"
		/// option; this mutates the Parameter objects returned by GetRequiredParameters before the
		/// dialog receives them.
		/// </summary>
		private static ParameterConfigurationDialog CreateParameterDialog(string deviceCategory, string driverName)
		{
			Parameter[] requiredParameters = DriverAssociations.GetRequiredParameters(deviceCategory, driverName);
			ParameterLink[] parametersLinks = DriverAssociations.GetParametersLinks(deviceCategory, driverName);
			for (int i = 0; i < requiredParameters.Length; i++)
			{
				Parameter parameter = requiredParameters[i];
				if (parameter.EditorName != null)
				{
					if (parameter.EditorName.Equals("FilePickerEditor", StringComparison.OrdinalIgnoreCase))
					{
						parameter.EditorOptions = new object[]
						{
							".xc-dev"
						};
					}
				}
			}
			ParameterConfigurationDialog parameterConfigurationDialog = new ParameterConfigurationDialog();
			parameterConfigurationDialog.SetParameters(requiredParameters, parametersLinks);
			return parameterConfigurationDialog;
		}

		private void RaiseSubjectChanged()
		{
			// Notifies listeners that Subject changed without assigning a new subject.
			base.OnPropertyChanged("Subject");
		}

		internal static object GetTelemetryService()
		{
			return TelemetryServiceManager.GetInstance();
		}

		/// <summary>
		/// Throws InvalidCastException if the argument is not an ExplorerBaseNode.
		/// </summary>
		internal static void AddCompatibleType2(object node, Type type)
		{
			((ExplorerBaseNode)node).AddCompatibleType(type);
		}

		internal static void SetSubject(object node, object subject)
		{
			((BaseNode)node).Subject = subject;
		}
	}
}
