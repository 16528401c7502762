/*
 * Explorer node for device configuration whose main job is editing a device connection's
 * parameters. EditDeviceParameters builds a ParameterConfigurationDialog from the driver's
 * required parameters and links, which are looked up by device category and driver name. If the
 * user confirms, it packs the entered values into a ProjectContent, passes it to deviceService,
 * and raises a property change. Nearly every other member is a static wrapper around a single
 * cast, member access or library call; each takes object arguments and casts them, so a wrong
 * argument type throws InvalidCastException.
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
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.UI.Utils;
using Localization;

namespace DeviceConfiguration
{
	internal partial class DeviceConfigNode : ExplorerBaseNode
	{
		/// <summary>
		/// Returns the field itself rather than a copy, so any change a caller makes also changes
		/// this node's list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<string> GetTypeNames()
		{
			return typeNames;
		}

		/// <summary>
		/// Same value as Text, so the help topic always follows the displayed node text.
		/// </summary>
		public override string HelpTopic
		{
			get
			{
				return nodeText;
			}
		}

		public override string Text
		{
			get
			{
				return nodeText;
			}
		}

		public override bool CanHaveChildren()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EditDeviceParameters(Cognex.Designer.Devices.IDE.Internal.DeviceConnection c)
		{
			// The category and driver name from the connection pick which parameter set and links
			// the dialog shows.
			ParameterConfigurationDialog d = CreateParameterDialog((string)GetDeviceCategory(c), c.DriverName);
			bool? e = WindowManager.ShowCenteredDialog(d);
			// A null result (dialog closed) or false (cancelled) leaves the project unchanged.
			if (!e.HasValue || !e.Value)
			{
				return;
			}
			// The content path is one of the entered values, read by the resource-292 key; a
			// missing key throws KeyNotFoundException, which the ArgumentException handler below
			// does not catch.
			string o = System.Convert.ToString(((Dictionary<string, object>)d.Values)[(string)GetResourceString(314)]);
			try
			{
				ProjectContent p = new ProjectContent();
				SetContentPath(p, o);
				// The type id is the name of the driver type resolved from the same category and
				// driver name used to build the dialog.
				SetContentTypeId(p, ResolveTypeName(ResolveDriverType(GetDeviceCategory(c), GetDriverName(c))));
				p.Content = d.Values;
				AttachProjectContent(deviceService, p);
				// Runs only after AttachProjectContent returns without throwing, so no change is
				// announced when attaching fails.
				NotifyConfigurationChanged();
			}
			catch (ArgumentException ex)
			{
				// Only ArgumentException from the steps above is reported here, using the
				// exception's message and the Error resource as caption.
				MessageBox.Show((string)GetExceptionMessage(ex), (string)GetErrorCaption(), MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ParameterConfigurationDialog CreateParameterDialog(string c, string d)
		{
			// The array e and the loop alias p refer to the same objects, so option changes made
			// in the loop reach the dialog through ApplyParameters.
			Parameter[] e = (Parameter[])GetRequiredParameters(c, d);
			ParameterLink[] o = (ParameterLink[])GetParameterLinks(c, d);
			Parameter[] p = e;
			for (int @as = 0; @as < p.Length; @as++)
			{
				Parameter br = p[@as];
				// Parameters without an editor name are skipped because StringEquals calls Equals
				// on its first argument and would throw on null.
				if (GetEditorName(br) == null)
				{
					continue;
				}
				// Only editors whose name matches resource string 596, ignoring case, get a
				// one-element options array built from resource string 282.
				if (StringEquals(GetEditorName(br), LocalizedStrings.kGiYElo4Ve(596), StringComparison.OrdinalIgnoreCase))
				{
					SetEditorOptions(br, new object[] { GetResourceString(282) });
				}
			}
			ParameterConfigurationDialog bv = new ParameterConfigurationDialog();
			ApplyParameters(bv, e, o);
			return bv;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void NotifyConfigurationChanged()
		{
			// The property name passed to OnPropertyChanged is resource string 608.
			RaisePropertyChanged(this, GetResourceString(608));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type ResolveType(RuntimeTypeHandle c)
		{
			return Type.GetTypeFromHandle(c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RegisterCompatibleType(object c, Type d)
		{
			((ExplorerBaseNode)c).AddCompatibleType(d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNodeSubject(object c, object d)
		{
			((BaseNode)c).Subject = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDeviceCategory(object c)
		{
			return ((Cognex.Designer.Devices.IDE.Internal.DeviceConnection)c).DeviceCategory;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceString(int c)
		{
			return LocalizedStrings.kGiYElo4Ve(c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContentPath(object c, object d)
		{
			((ProjectContent)c).ContentPath = (string)d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDriverName(object c)
		{
			return ((Cognex.Designer.Devices.IDE.Internal.DeviceConnection)c).DriverName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type ResolveDriverType(object c, object d)
		{
			// The type this returns is later turned into a name by ResolveTypeName and stored as
			// the content's type id.
			return DriverAssociations.GetDriverType((string)c, (string)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveTypeName(Type c)
		{
			return SystemTypeResolver.TypeToName(c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContentTypeId(object c, object d)
		{
			((ProjectContent)c).ContentTypeId = (string)d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachProjectContent(object c, object d)
		{
			DeviceServices.DeviceNode.WhPZvd8yQ((DeviceService)c, (ProjectContent)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object c)
		{
			return ((System.Exception)c).Message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetErrorCaption()
		{
			return Resources.Error;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRequiredParameters(object c, object d)
		{
			return DriverAssociations.GetRequiredParameters((string)c, (string)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetParameterLinks(object c, object d)
		{
			return DriverAssociations.GetParametersLinks((string)c, (string)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEditorName(object c)
		{
			return ((Parameter)c).EditorName;
		}

		/// <summary>
		/// The caller must ensure c is not null; d may be null, in which case Equals returns false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object c, object d, StringComparison e)
		{
			return ((string)c).Equals((string)d, e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEditorOptions(object c, object d)
		{
			((Parameter)c).EditorOptions = (object[])d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyParameters(object c, object d, object e)
		{
			((ParameterConfigurationDialog)c).SetParameters((Parameter[])d, (ParameterLink[])e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RaisePropertyChanged(object c, object d)
		{
			((NotifyObject)c).OnPropertyChanged((string)d);
		}
	}
}
