/*
 * An explorer tree node that lets the user set a device connection's driver parameters in a dialog
 * and saves them as project content. ConfigureDriverParameters builds the dialog from the
 * connection's category and driver name by going through CreateDialogForDriver to
 * CreateParameterDialog, then shows it centered. Only when the dialog returns true does it fill a
 * ProjectContent with a path taken from the dialog values, the driver type's name and the whole
 * value set, save it through deviceService and raise a property change. Most of the other members
 * are static wrappers that cast object arguments and forward to one property or library call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.UI.Utils;

namespace DeviceParameterNodes
{
	internal partial class DeviceParametersNode : ExplorerBaseNode
	{
		/// <summary>
		/// Returns the field's list itself, so a caller that adds to or removes from it changes the
		/// node's own list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<string> CompatibleTypeNames()
		{
			return this.compatibleTypeNames;
		}

		/// <summary>
		/// HelpTopic and Text both read nodeText, so one assignment sets the label and the help
		/// topic together.
		/// </summary>
		public override string HelpTopic
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.nodeText;
			}
		}

		public override string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.nodeText;
			}
		}

		/// <summary>
		/// Always true, so the explorer treats this node as expandable even when it has no
		/// children.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanHaveChildren()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ConfigureDriverParameters(DeviceConnection d)
		{
			ParameterConfigurationDialog parameterConfigurationDialog = (ParameterConfigurationDialog)DeviceParametersNode.CreateDialogForDriver(DeviceParametersNode.GetDeviceCategory(d), d.DriverName);
			// The dialog result is a nullable bool, and both null and false return here without
			// saving anything.
			bool? flag = WindowManager.ShowCenteredDialog(parameterConfigurationDialog);
			if (!flag.HasValue || !flag.Value)
			{
				return;
			}
			// Values must be a Dictionary<string, object> that holds the looked-up key, or the
			// cast or indexer throws here, outside the try block. Convert.ToString turns a null
			// entry into an empty string.
			string value = (string)DeviceParametersNode.ToStringValue(((Dictionary<string, object>)parameterConfigurationDialog.Values)[(string)DeviceParametersNode.GetResourceString(314)]);
			try
			{
				ProjectContent projectContent = new ProjectContent();
				DeviceParametersNode.SetContentPath(projectContent, value);
				// The content type id is the name of the driver type resolved from the
				// connection's category and driver name, not the driver name string itself.
				DeviceParametersNode.SetContentTypeId(projectContent, DeviceParametersNode.ConvertTypeToName(DeviceParametersNode.ResolveDriverType(DeviceParametersNode.GetDeviceCategory(d), DeviceParametersNode.GetDriverName(d))));
				projectContent.Content = parameterConfigurationDialog.Values;
				// The save runs before RefreshNode, so an ArgumentException from any step in the
				// try block shows the message box and skips the refresh.
				DeviceParametersNode.SaveProjectContent(DeviceParametersNode.deviceService, projectContent);
				this.RefreshNode();
			}
			catch (ArgumentException ex)
			{
				MessageBox.Show((string)DeviceParametersNode.GetExceptionMessage(ex), (string)DeviceParametersNode.GetErrorTitle(), MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ParameterConfigurationDialog CreateParameterDialog(string d, string e)
		{
			// Each required parameter with no editor name is left alone. Each one whose editor
			// name matches resource string 596, ignoring case, has its editor options replaced by
			// a one-element array holding resource string 282.
			Parameter[] array = (Parameter[])DeviceParametersNode.LoadRequiredParameters(d, e);
			ParameterLink[] parametersLinks = DriverAssociations.GetParametersLinks(d, e);
			Parameter[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				Parameter parameter = array2[i];
				if (DeviceParametersNode.GetEditorName(parameter) == null)
				{
					continue;
				}
				if (((string)DeviceParametersNode.GetEditorName(parameter)).Equals(fDWS4vE97EZ8fMFLki.MenuResourceLookup.kuPSZ9Eu98(596), StringComparison.OrdinalIgnoreCase))
				{
					DeviceParametersNode.SetEditorOptions(parameter, new object[]
					{
						DeviceParametersNode.GetResourceString(282)
					});
				}
			}
			// The parameters are changed before they are handed to the dialog, so the dialog gets
			// the new editor options along with the driver's parameter links.
			ParameterConfigurationDialog parameterConfigurationDialog = new ParameterConfigurationDialog();
			DeviceParametersNode.ApplyParameters(parameterConfigurationDialog, array, parametersLinks);
			return parameterConfigurationDialog;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshNode()
		{
			// Raises PropertyChanged through the base class, using a property name that comes from
			// the resource lookup.
			base.OnPropertyChanged((string)DeviceParametersNode.GetResourceString(608));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			veSjDJMQqh1jJhi2AB.ModuleBootstrap.molWQxhzSh50b();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type TypeFromHandle(RuntimeTypeHandle d)
		{
			return Type.GetTypeFromHandle(d);
		}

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
		internal static object GetDeviceCategory(object d)
		{
			return ((DeviceConnection)d).DeviceCategory;
		}

		/// <summary>
		/// Both arguments are cast to string, so an argument of any other type throws
		/// InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDialogForDriver(object d, object e)
		{
			return DeviceParametersNode.CreateParameterDialog((string)d, (string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceString(int d)
		{
			return fDWS4vE97EZ8fMFLki.MenuResourceLookup.kuPSZ9Eu98(d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToStringValue(object d)
		{
			return Convert.ToString(d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContentPath(object d, object e)
		{
			((ProjectContent)d).ContentPath = (string)e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDriverName(object d)
		{
			return ((DeviceConnection)d).DriverName;
		}

		/// <summary>
		/// The result feeds ConvertTypeToName, which turns it into the string stored as the content
		/// type id.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type ResolveDriverType(object d, object e)
		{
			return DriverAssociations.GetDriverType((string)d, (string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConvertTypeToName(Type d)
		{
			return SystemTypeResolver.TypeToName(d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContentTypeId(object d, object e)
		{
			((ProjectContent)d).ContentTypeId = (string)e;
		}

		/// <summary>
		/// Takes the service and content as object and casts them back to DeviceService and
		/// ProjectContent before saving through DeviceExplorer2.DeviceNode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveProjectContent(object d, object e)
		{
			DeviceExplorer2.DeviceNode.SaveDeviceContent((DeviceService)d, (ProjectContent)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object d)
		{
			return ((Exception)d).Message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetErrorTitle()
		{
			return Resources.Error;
		}

		/// <summary>
		/// Returns a Parameter array typed as object, and CreateParameterDialog casts it back
		/// before changing editor options.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadRequiredParameters(object d, object e)
		{
			return DriverAssociations.GetRequiredParameters((string)d, (string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEditorName(object d)
		{
			return ((Parameter)d).EditorName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEditorOptions(object d, object e)
		{
			((Parameter)d).EditorOptions = (object[])e;
		}

		/// <summary>
		/// Hands the dialog the edited parameters and their links in one SetParameters call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyParameters(object d, object e, object o)
		{
			((ParameterConfigurationDialog)d).SetParameters((Parameter[])e, (ParameterLink[])o);
		}
	}
}
