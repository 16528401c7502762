/*
 * Shows a dialog listing the simulation devices of a caller-chosen type and records which one the
 * user picks by its full handle name. The caller sets the device type, and optionally a
 * preselected name, before the window loads. On load the list is rebuilt from the host register,
 * and the stored name is selected again if it is still present. Selection changes then overwrite
 * the stored name, which the caller reads back after OK sets the dialog result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Themes.Controls;

namespace DeviceSelection
{
	internal partial class DeviceSelectionDialog : DesignerDialogWindow
	{
		/// <summary>
		/// Pairs the short name shown in the list with the full handle name, which serves as the
		/// selection key.
		/// </summary>
		private class DeviceItem
		{
			private string displayName;

			private string handleName;

			public string DisplayName
			{
				get
				{
					return displayName;
				}
				set
				{
					displayName = value;
				}
			}

			public string GetHandleName()
			{
				return handleName;
			}

			public void SetHandleName(string name)
			{
				handleName = name;
			}
		}

		private bool eventsHooked;

		/// <summary>
		/// While true, selection events raised by rebuilding the list are ignored, so clearing and
		/// refilling it cannot replace the stored name.
		/// </summary>
		private bool isLoading;

		private string selectedDeviceName;

		private Type deviceType;

		public DeviceSelectionDialog()
		{
			InitializeComponent();
			HookEvents();
		}

		public string GetSelectedDeviceName()
		{
			return selectedDeviceName;
		}

		public void SetSelectedDeviceName(string name)
		{
			selectedDeviceName = name;
		}

		public Type GetDeviceType()
		{
			return deviceType;
		}

		public void SetDeviceType(Type type)
		{
			deviceType = type;
		}

		private void OnOkButtonClicked(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
		}

		private void OnListBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (isLoading)
			{
				return;
			}
			// Clearing the selection leaves the last chosen name in place.
			DeviceItem item = (DeviceItem)ListBox1.SelectedItem;
			if (item != null)
			{
				SetSelectedDeviceName(item.GetHandleName());
			}
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			isLoading = true;
			ListBox1.Items.Clear();
			// Sorting by full handle name happens before simulation filtering, so listed items
			// stay in that order.
			IEnumerable<IDevice> devices = ((IEnumerable)Host.Register.FindComponents(GetDeviceType()))
				.OfType<IDevice>()
				.OrderBy(device => ((Handle)((IApplicationComponent)device).Handle).Name);
			foreach (IDevice device in devices)
			{
				if (!device.IsSimulation)
				{
					continue;
				}
				Handle handle = (Handle)((IApplicationComponent)device).Handle;
				DeviceItem item = new DeviceItem();
				item.SetHandleName(handle.Name);
				item.DisplayName = handle.ShortName;
				ListBox1.Items.Add(item);
			}
			string selectedName = GetSelectedDeviceName();
			// If no item matches, nothing is selected and the stored name stays as given.
			ListBox1.SelectedItem = ListBox1.Items.OfType<DeviceItem>().FirstOrDefault(item => item.GetHandleName() == selectedName);
			isLoading = false;
		}

		private void HookEvents()
		{
			// Guards against subscribing twice, which would run each handler twice per event.
			if (eventsHooked)
			{
				return;
			}
			eventsHooked = true;
			Loaded += OnLoaded;
			OkButtonClicked += OnOkButtonClicked;
			ListBox1.SelectionChanged += OnListBoxSelectionChanged;
		}
	}
}
