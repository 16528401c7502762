/*
 * Explorer tree node for devices that can always have children and shows displayName as its text
 * and help topic. ConfigureDeviceConnection shows a dialog of the driver's required parameters. On
 * OK it creates project content named after the entered "Device" value, records a telemetry event
 * and raises a Children change so the tree refreshes. CreateParameterDialog points combo-box
 * editors at the "IDevices" source before the parameters are handed to the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.UI.Utils;

namespace DeviceExplorerNodes
{
	internal partial class DeviceExplorerNode : ExplorerBaseNode
	{
         /// <summary>
         /// Returns the node's own list, so changes made by callers affect the node.
         /// </summary>
         public List<string> GetMessages() { return messages; }

		public override string HelpTopic => displayName
;
		public override string Text => displayName
;
		public override bool CanHaveChildren()
		{
			return true;
		}

		public void ConfigureDeviceConnection(DeviceConnection connection)
		{
			ParameterConfigurationDialog parameterConfigurationDialog = CreateParameterDialog(connection.DeviceCategory, connection.DriverName);
			bool? flag = WindowManager.ShowCenteredDialog(parameterConfigurationDialog);
			if (flag == true)
			{
				// Requires the values to hold a "Device" entry. This lookup runs before the try
				// block, so its failure is not caught there.
				string text = Convert.ToString(((Dictionary<string, object>)parameterConfigurationDialog.Values)["Device"]);
				try
				{
					ProjectContent projectContent = new ProjectContent();
					projectContent.ContentPath = text;
					// The content type comes from the driver registered for this category and
					// driver name.
					projectContent.ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(connection.DeviceCategory, connection.DriverName));
					ProjectContent projectContent2 = projectContent;
					projectContent2.Content = parameterConfigurationDialog.Values;
					contentFactories.CreateInstance(projectContent2);
					telemetryService.Track(Resources.CreateDevice, new Dictionary<string, string>
					{
						{
							"DeviceType",
							connection.DeviceCategory
						}
					}, null);
					NotifyChildrenChanged();
				}
				catch (ArgumentException ex)
				{
					MessageBox.Show(ex.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
				}
			}
		}
        private static ParameterConfigurationDialog CreateParameterDialog(string category, string driver)
        {
            Parameter[] requiredParameters = DriverAssociations.GetRequiredParameters(category, driver);
            ParameterLink[] parametersLinks = DriverAssociations.GetParametersLinks(category, driver);
            ParameterConfigurationDialog parameterConfigurationDialog = new ParameterConfigurationDialog();
            Parameter[] array = requiredParameters;
            foreach (Parameter parameter in array)
            {
                // Matching ignores case, and a null EditorName is skipped. The options are set on
                // the parameter objects returned above.
                if (parameter.EditorName != null && parameter.EditorName.Equals("ComboBoxParameterEditor", StringComparison.OrdinalIgnoreCase))
                {
                    parameter.EditorOptions = new object[1] { "IDevices" };
                }
            }
            parameterConfigurationDialog.SetParameters(requiredParameters, parametersLinks);
            return parameterConfigurationDialog;
        }

        private void NotifyChildrenChanged()
		{
			// Raising a change for "Children" lets the tree re-read this node's children after a
			// device is added.
			OnPropertyChanged("Children");
		}
	}
}
