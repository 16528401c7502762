/*
 * Lets the user add a device to the project through a parameter dialog. ConfigureDevice reads the
 * connection's category and driver and builds a dialog from that driver's required parameters and
 * links. If the dialog is accepted, it wraps the entered values in a ProjectContent, registers it
 * with the device service and raises a property change; a duplicate device shows as a message box
 * instead. Many of the other members are static wrappers that take and return object and cast to
 * the concrete type, so a non-null argument of the wrong type throws InvalidCastException at that
 * cast.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.UI.Utils;

namespace DeviceParameters
{
	/// <summary>Provides an explorer node for the device.</summary>
	[SuppressMessage("Microsoft.Design", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Instantiated internally by the Designer.")]
	internal partial class DeviceParameterNode : ExplorerBaseNode
	{
		// Public
		/// <inheritdoc/>
		public override string HelpTopic
		{
			// The help topic is the same string as the displayed text; both read the nodeText
			// field.
			[MethodImpl(MethodImplOptions.NoInlining)] get => nodeText;
		}

		/// <inheritdoc/>
		public override string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get => nodeText;
		}

		/// <inheritdoc/>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanHaveChildren()
		{
			// Reports that the node can hold children no matter what it currently contains.
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		/// <summary>Shows parameters dialog and add a new device to project.</summary>
		/// <param name="descriptor">Descriptor with information about the device which must be added.</param>
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "It is OK to ignore the return value from the button click.")]
		public void ConfigureDevice(DeviceConnection descriptor)
		{
			// Get the selected parameters
			var dialog = CreateParametersDialog((string)GetDeviceCategory(descriptor), (string)GetDriverName(descriptor));
			// The result is a nullable bool, and only an explicit true goes on to add the device;
			// false or null leaves the project unchanged.
			var result = WindowManager.ShowCenteredDialog(dialog);
			if (result.HasValue && result.Value)
			{
				// The connection path is the dialog value stored under a resource-defined key;
				// this lookup sits before the try, whose catch handles only ArgumentException.
				string connectionPath = (string)ToStringValue(((Dictionary<string, object>)dialog.Values)[(string)GetResourceString(182)]);
				try
				{
					// Add device to project
					var deviceContent = new ProjectContent { ContentPath = connectionPath }; 
					// The content type id is the resolver's name for the driver type associated
					// with this category and driver pair.
					SetContentTypeId(deviceContent, SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType((string)GetDeviceCategory(descriptor), (string)GetDriverName(descriptor))));
					// The whole value dictionary, including the entry used for the path, becomes
					// the stored content.
					deviceContent.Content = dialog.Values;
					RegisterProjectContent(deviceService, deviceContent);
					// This runs only after registration returns normally, so a rejected device
					// raises no change notification.
					NotifyModified();
				}
				catch (System.ArgumentException exception) // The path and the name of the device already are in the project
				{
					// The exception message is the text and the value from GetErrorIcon is passed
					// as the caption.
					ShowMessageBox(exception.Message, GetErrorIcon(), MessageBoxButton.OK, MessageBoxImage.Hand);
				}
			}
		}

		// Private
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ParameterConfigurationDialog CreateParametersDialog(string category, string driver)
		{
			// The loop below sets editor options directly on these Parameter objects before they
			// are handed to the dialog.
			Cognex.Designer.Core.Parameter[] parameters = (Cognex.Designer.Core.Parameter[])GetRequiredParameters(category, driver);
			ParameterLink[] parameterLinks = DriverAssociations.GetParametersLinks(category, driver);
			for (int index = 0; index < parameters.Length; index++)
			{
				Cognex.Designer.Core.Parameter parameter = parameters[index];
				// The null check runs first so Equals is never called on a missing editor name; a
				// match, ignoring case, gets a one-element options array holding a resource
				// string.
				if (GetEditorName(parameter) != null && ((string)GetEditorName(parameter)).Equals(ResourceStrings.GetString(464), System.StringComparison.OrdinalIgnoreCase))
				{
					SetEditorOptions(parameter, new object[] { GetResourceString(150) });
				}
			}

			ParameterConfigurationDialog parametersDialog = new ParameterConfigurationDialog();
			// Both arrays come from the same category and driver pair, so the dialog receives
			// matching parameters and links.
			parametersDialog.SetParameters(parameters, parameterLinks);
			return parametersDialog;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void NotifyModified()
		{
			// The property name comes from resources and is raised on this node through the
			// NotifyObject cast in RaisePropertyChanged.
			RaisePropertyChanged(this, GetResourceString(476));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
			StartupHelper.Run();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle handle)
		{
			return System.Type.GetTypeFromHandle(handle);
		}

		/// <summary>
		/// The node must be an ExplorerBaseNode for the cast to succeed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddCompatibleTypeToNode(object node, System.Type type)
		{
			((ExplorerBaseNode)node).AddCompatibleType(type);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysFalse()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDeviceCategory(object connection)
		{
			return ((DeviceConnection)connection).DeviceCategory;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDriverName(object connection)
		{
			return ((DeviceConnection)connection).DriverName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceString(int id)
		{
			return ResourceStrings.GetString(id);
		}

		/// <summary>
		/// Convert.ToString formats the value using the current culture.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToStringValue(object value)
		{
			return System.Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContentTypeId(object content, object typeId)
		{
			((ProjectContent)content).ContentTypeId = (string)typeId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RegisterProjectContent(object service, object content)
		{
			// ConfigureDevice relies on this call throwing ArgumentException when the path and
			// name are already in the project.
			DeviceNodes.DeviceEntry.AddDevice((DeviceService)service, (ProjectContent)content);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetErrorIcon()
		{
			return Resources.Error;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static MessageBoxResult ShowMessageBox(object message, object caption, MessageBoxButton button, MessageBoxImage image)
		{
			return MessageBox.Show((string)message, (string)caption, button, image);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<string> GetCompatibleTypeNames()
		{
			// Returns the field's list itself rather than a copy, so changes made by a caller show
			// up in the node's list.
			return compatibleTypeNames;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRequiredParameters(object category, object driver)
		{
			// The object result is cast back to a Parameter array by CreateParametersDialog.
			return DriverAssociations.GetRequiredParameters((string)category, (string)driver);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEditorName(object parameter)
		{
			return ((Cognex.Designer.Core.Parameter)parameter).EditorName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEditorOptions(object parameter, object options)
		{
			((Cognex.Designer.Core.Parameter)parameter).EditorOptions = (object[])options;
		}

		/// <summary>
		/// The source must derive from NotifyObject, whose OnPropertyChanged raises the
		/// notification for the given name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RaisePropertyChanged(object source, object propertyName)
		{
			((Cognex.Designer.Core.ObjectModel.NotifyObject)source).OnPropertyChanged((string)propertyName);
		}
	}
}
