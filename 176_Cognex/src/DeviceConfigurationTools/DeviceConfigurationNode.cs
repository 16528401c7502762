/*
 * Represents a device configuration entry in the explorer tree and lets the user set up a device
 * connection through a parameter dialog. ConfigureDevice builds the dialog from the driver's
 * required parameters and links, shows it modally, and on confirmation packs the entered values
 * into a ProjectContent. That content is saved through DeviceNode.ConnectDeviceContent with the
 * node's deviceService, after which a property change is raised on the node. The static helpers
 * below cast untyped object arguments to concrete designer types and forward them to the designer
 * API.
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
using Cognex.Designer.Devices.IDE;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Editor;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.Themes;
using Cognex.Designer.UI.Utils;
using DeviceNodes;
using ihkX7IN62j47RcpD0p;

namespace DeviceConfigurationTools
{
    internal partial class DeviceConfigurationNode : ExplorerBaseNode
    {
        /// <summary>
        /// Callers get the node's own list reference, so any change they make to it is seen by the
        /// node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetLabels() => labels;

        /// <summary>
        /// Help topic and display text both come from displayName, so both always match.
        /// </summary>
        public override string HelpTopic
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => displayName;
        }

        public override string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => displayName;
        }

        /// <summary>
        /// Always true, so the explorer treats this node as able to hold children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CanHaveChildren() => true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConfigureDevice(DeviceConnection connection)
        {
            // The dialog's fields depend on the connection's category and driver name.
            ParameterConfigurationDialog dialog = CreateConfigurationDialog(connection.DeviceCategory, connection.DriverName);
            bool? result = WindowManager.ShowCenteredDialog((Window)dialog);
            // A null result or false means the dialog was not confirmed, and then nothing is saved
            // or raised.
            if (!result.HasValue || !result.Value)
                return;

            // The content path is the dialog value stored under the key from
            // ResourceStrings.jeVxChR49m(314). This lookup runs outside the try block, so a
            // missing key or a Values object of another type is not caught here.
            string contentPath = System.Convert.ToString(((Dictionary<string, object>)dialog.Values)[ResourceStrings.jeVxChR49m(314)]);
            try
            {
                ProjectContent projectContent = new ProjectContent();
                projectContent.ContentPath = contentPath;
                // The content type id is the name SystemTypeResolver gives to the driver type
                // registered for this category and driver.
                projectContent.ContentTypeId = (string)ConvertTypeToName(DriverAssociations.GetDriverType(connection.DeviceCategory, connection.DriverName));
                projectContent.Content = dialog.Values;
                // If saving throws ArgumentException, NotifyConnectionsChanged is skipped and only
                // the message box below is shown.
                SaveProjectContent(deviceService, projectContent);
                NotifyConnectionsChanged();
            }
            catch (ArgumentException ex)
            {
                // The Hand icon shows the error symbol, and the caption comes from
                // Resources.Error.
                MessageBox.Show(ex.Message, (string)GetErrorCaption(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ParameterConfigurationDialog CreateConfigurationDialog(string deviceCategory, string driverName)
        {
            Parameter[] parameters = DriverAssociations.GetRequiredParameters(deviceCategory, driverName);
            ParameterLink[] links = DriverAssociations.GetParametersLinks(deviceCategory, driverName);
            // A parameter whose EditorName matches the string for id 596, ignoring case, gets a
            // one-element options array holding the string for id 282. Parameters with a null
            // EditorName are left as they are.
            foreach (Parameter parameter in parameters)
            {
                if (parameter.EditorName != null && parameter.EditorName.Equals((string)GetLocalizedString(596), StringComparison.OrdinalIgnoreCase))
                    parameter.EditorOptions = new object[] { GetLocalizedString(282) };
            }
            ParameterConfigurationDialog dialog = new ParameterConfigurationDialog();
            // Parameters are handed over only after their editor options are adjusted, so the
            // dialog sees the new options.
            dialog.SetParameters(parameters, links);
            return dialog;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyConnectionsChanged() => RaisePropertyChanged(this, GetLocalizedString(608));
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ToType(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);
        /// <summary>
        /// Throws InvalidCastException if node is not an ExplorerBaseNode. The same applies to each
        /// cast in the helpers below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RegisterCompatibleType(object node, Type type) => ((ExplorerBaseNode)node).AddCompatibleType(type);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSubject(object node, object subject) => ((BaseNode)node).Subject = subject;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDeviceCategory(object connection) => (object)((DeviceConnection)connection).DeviceCategory;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDriverName(object connection) => (object)((DeviceConnection)connection).DriverName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetContentPath(object content, object path) => ((ProjectContent)content).ContentPath = (string)path;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ResolveDriverType(object deviceCategory, object driverName) => DriverAssociations.GetDriverType((string)deviceCategory, (string)driverName);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertTypeToName(Type type) => SystemTypeResolver.TypeToName(type);
        /// <summary>
        /// Links the content to the device service through DeviceNode.ConnectDeviceContent, and
        /// ConfigureDevice relies on this call for saving.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveProjectContent(object service, object content) => DeviceNode.ConnectDeviceContent((DeviceService)service, (ProjectContent)content);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception) => (object)((Exception)exception).Message;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetErrorCaption() => (object)Resources.Error;
        /// <summary>
        /// Returns the button the user pressed, after casting message and caption to string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static MessageBoxResult ShowMessage(
            object message,
            object caption,
            MessageBoxButton button,
            MessageBoxImage icon)
        {
            return MessageBox.Show((string)message, (string)caption, button, icon);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEditorName(object parameter) => (object)((Parameter)parameter).EditorName;
        /// <summary>
        /// Returns object, so callers such as CreateConfigurationDialog cast the result to string
        /// before comparing it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLocalizedString(int id) => (object)ResourceStrings.jeVxChR49m(id);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEditorOptions(object parameter, object options) => ((Parameter)parameter).EditorOptions = (object[])options;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogParameters(object dialog, object parameters, object links) => ((ParameterConfigurationDialog)dialog).SetParameters((Parameter[])parameters, (ParameterLink[])links);
        /// <summary>
        /// Casts propertyName to string, so any other non-null type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaisePropertyChanged(object target, object propertyName) => ((NotifyObject)target).OnPropertyChanged((string)propertyName);
    }
}
