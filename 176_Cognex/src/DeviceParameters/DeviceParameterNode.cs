/*
 * An explorer tree node that lets the user set a device driver's parameters in a dialog and saves
 * them as project content. EditDeviceParameters builds the dialog with CreateParameterDialog from
 * the driver's required parameters and links, then shows it. If the user accepts, it wraps the
 * entered values and the driver's type name in a ProjectContent and attaches it through
 * DeviceServiceHelper. ActivateDriver then raises a change notification for Name.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Windows;

namespace DeviceParameters
{
	internal partial class DeviceParameterNode : ExplorerBaseNode
	{
		public List<string> GetParameterNames()
		{
			// Returns the node's own list rather than a copy, so a caller's changes alter the
			// node's state.
			return _parameterNames;
		}

		/// <see cref="ExplorerBaseNode.HelpTopic"/>
		public override string HelpTopic
		{
			get { return _text; }
		}

		/// <see cref="ExplorerBaseNode.Text"/>
		public override string Text
		{
			get { return _text; }
		}

		/// <summary>
		/// Called by Explorer to determine if the node can have child nodes.
		/// </summary>
		/// <returns>True if the node can have children, false if not.</returns>
		public override bool CanHaveChildren()
		{
			return true;
		}

		public void EditDeviceParameters(DeviceConnection connection)
		{
			var dialog = CreateParameterDialog(connection.DeviceCategory, connection.DriverName);

			// The result is nullable; null counts as a cancel, just like false.
			bool? accepted = WindowManager.ShowCenteredDialog(dialog);

			// user chose to cancel the config dialog
			if (accepted == null || !accepted.Value)
				return;

			string path = Convert.ToString(dialog.Values[Resources.PropertyNamePath]);

			try
			{
				// save a new project content
				var projContent = new ProjectContent();
				projContent.ContentPath = path;
				projContent.ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(connection.DeviceCategory, connection.DriverName));
				// The whole value set, including the path entry, is stored as the content.
				projContent.Content = dialog.Values;

				DeviceServiceHelper.DeviceNode.AttachProjectContent(_deviceService, projContent);

				// activate the driver
				ActivateDriver();
			}
			catch (ArgumentException ex)
			{
				MessageBox.Show(ex.Message, Resources.Error,
					MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		private static ParameterConfigurationDialog CreateParameterDialog(string categoryName, string driverName)
		{
			var requiredParams = DriverAssociations.GetRequiredParameters(categoryName, driverName);

			var link = DriverAssociations.GetParametersLinks(categoryName, driverName);

			// the path parameter needs to have options
			foreach (var p in requiredParams)
			{
				// The null check skips parameters without an editor; the name match ignores case.
				if (p.EditorName != null &&
					p.EditorName.Equals(Resources.ProjectDevicePath, StringComparison.OrdinalIgnoreCase))
				{
					// Replaces any existing editor options with the device file filter.
					p.EditorOptions = new object[] { Resources.DeviceFileFilter };
				}
			}

			var dialog = new ParameterConfigurationDialog();
			dialog.SetParameters(requiredParams, link);
			return dialog;
		}

		private void ActivateDriver()
		{
			// Activation only raises PropertyChanged for Name, so bindings refresh.
			OnPropertyChanged(nameof(Name));
		}
	}
}
