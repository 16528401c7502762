/*
 * Adds an explorer context-menu entry that reconnects a device using connection parameters the
 * user edits in a dialog. The entry is visible only when the subject wraps a Device that reports
 * it can reconnect. On execution, a parameter dialog is built from the device's parameters, minus
 * "port", and prefilled with the device's current property values. If the user confirms, a
 * temporary device is created from the entered values to learn the UID they imply. That UID is
 * checked against the other available devices before the real device is reconnected, and any
 * failure is shown in an error box.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal
{    
    ///<summary>
    /// This class implements the SingleSubjectMenuItem abstract class and overrides virtual methods.
    ///</summary>
    [Shared]
    [ExportContextMenuEntry(HeaderSet = "_Reconnect", OrderSet = 1d, CategorySet = "0New")]
    public class ReconnectMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// Static logger shared by all instances; it only traces which properties were or were not
        /// prefilled in the dialog.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(ReconnectMenuItem));

        ///<summary>
        /// Executes the given command when the menu item is activated via mouse or keyboard.
        ///</summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected override void InternalExecuteDefault(object subject)
        {
            var deviceStatusMonitor = subject as DeviceStatusMonitor;
            var device = deviceStatusMonitor.Device as Device;

            var parametersDialog = GetParametersDialog(device);
            var result = UI.Utils.WindowManager.ShowCenteredDialog(parametersDialog);
            // The result is a nullable bool, so both false and null cancel without changing the
            // device.
            if (result != true)
            {
                return;
            }

            try
            {
                // The record describes a device of the same runtime type and name with the dialog
                // values as content, so the factory creates a separate instance whose UID reflects
                // the new values while the real device stays untouched.
                var projectContent = new ProjectContent();
                projectContent.ContentPath = device.Name;
                projectContent.ContentTypeId = SystemTypeResolver.TypeToName(device.GetType());
                projectContent.Content = parametersDialog.Values;
                var dialogDevice = (IProjectComponent)ProjectContentFactories.CreateInstance(projectContent);
                string tempDeviceUID = ((IDevice)dialogDevice).UID;

                var deviceService = (DeviceService)Host.Register.GetComponent(ResourceStrings.bKxivih5pM(150));

                // if UID already exists, throw an exception
                if (deviceService.Connections.GetAvailableDevices().FirstOrDefault(d => d != subject && d.UID == tempDeviceUID) != null)
                {
                    // This is thrown inside the try, so it ends up in the message box below rather
                    // than escaping the command.
                    throw new ArgumentException(string.Format(ResourceStrings.bKxivih5pM(1094), tempDeviceUID));
                }

                // Reached only when no other available device reports the same UID; the values are
                // cast to a string-keyed dictionary.
                device.Reconnect((Dictionary<string, object>)parametersDialog.Values);
            }
            catch (Exception ex)
            {
                // Every exception from building, checking or reconnecting is shown modally, and
                // the command then returns normally.
                System.Windows.MessageBox.Show(ex.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        ///<summary>
        /// Returns a boolean value that indicates if the menu item is visible.
        ///</summary>
        protected override bool InternalGetIsVisible(object subject)
        {
            var deviceStatusMonitor = subject as DeviceStatusMonitor;
            // The null-conditional hides the item when the subject is not a status monitor or has
            // no Device.
            var device = deviceStatusMonitor?.Device as Device;
            if (device == null)
            {
                return false;
            }

            return device.CanReconnect();
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static ParameterConfigurationDialog GetParametersDialog(Device device)
        {
            // Dropping "port" keeps that parameter out of the dialog.
            Parameter[] parameters = ObjectExplorer.GetParameters(device).Where(p => p.Id != "port").ToArray();
            var links = ObjectExplorer.GetParameterLinks(device);
            var type = device.GetType();

            // Get the public properties. This excludes methods.
            PropertyInfo[] infos = type.GetProperties();
            for (int i = 0; i < infos.Length; i++)
            {
                PropertyInfo property = infos[i];

                try
                {
                    // SingleOrDefault throws when two parameters share an Id; the catch below then
                    // skips just that property.
                    Parameter parameter = parameters.SingleOrDefault(p => p.Id == property.Name);
                    if (parameter != null)
                    {
                        parameter.DefaultValue = ObjectExplorer.GetPropertyValue(device, property.Name);
                    }
                    else
                    {
                        Logger.Trace("Device->" + device.Name + "->" + property.Name + " is not an editable setting.");
                    }
                }
                catch (Exception exception)
                {
                    // A property that fails to read is logged and skipped, so the dialog is still
                    // built.
                    Logger.TraceException("Accessing property " + type.Name + "->" + property.Name, exception);
                }
            }

            var parametersDialog = new ParameterConfigurationDialog();
            parametersDialog.Title = device.Name + ResourceStrings.bKxivih5pM(1374) + parametersDialog.Title;

            // Parameters are handed over after their defaults were set, so the dialog opens
            // showing the device's current settings.
            parametersDialog.SetParameters(parameters, links);

            return parametersDialog;
        }
    }
}
