/*
 * A WPF document editor that shows several device displays, each a Windows Forms control placed
 * into a WindowsFormsHost that an items control generates, and that passes status, mode, focus and
 * save requests to its view model. When the items source changes, doItemsLoaded walks the
 * generated containers and gives each host the Display of the device at the same index, keeping
 * the hosts in a list. On close, the hosts are emptied and disposed, the items-source listener is
 * removed, and the view model is closed and released, in that order. Clicks on labels and toolbars
 * go to the view model, and key presses in hosted displays are raised as WPF key events.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Forms.Integration;

using Cognex.Common.Wpf.Extensions;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.InSight.Devices;
using Cognex.InSight.Controls.Display;

namespace Cognex.Designer.InSight.IDE.MultiCamera
{
	/// <summary>
	/// Interaction logic for MultiCameraEditor.xaml
	/// </summary>
	public partial class MultiCameraEditor : DocumentEditor, IRunModeAllowed
	{
		/// <summary>
		/// Set by the composition container when the editor is composed.
		/// </summary>
		[System.Composition.Import]
		public IResultProviderFactory _resultProviderFactory { get; set; }

		private void OnStatusInformationChanged(object sender, EventArgs e)
		{
			Status.Content = ViewModel.StatusInformation;
			var state = ViewModel.StatusInformationState;
			switch (state)
			{
				// Error and Warning both turn the status background red, while Information and any
				// other state make it transparent.
				case SolmetorStatusInformationState.Error:
				case SolmetorStatusInformationState.Warning:
					Status.Background = Brushes.Red;
					break;
				case SolmetorStatusInformationState.Information:
					Status.Background = Brushes.Transparent;
					break;
				default:
					Status.Background = Brushes.Transparent;
					break;
			}
		}

		#region DocumentEditor Overrides
		protected override bool GetIsVisibleInTestMode()
		{
			return true;
		}

		private void doItemsSourceChanged(object source, RoutedEventArgs e)
		{
			// Displays are loaded at once, then the editor listens for later ItemsSource changes;
			// removing the handler before adding it keeps a single subscription if this runs more
			// than once.
			doItemsLoaded(source, EventArgs.Empty);

			System.ComponentModel.DependencyPropertyDescriptor descriptor =
				System.ComponentModel.DependencyPropertyDescriptor.FromProperty(ItemsControl.ItemsSourceProperty,
					typeof(ItemsControl));
			if (descriptor != null)
			{
				descriptor.RemoveValueChanged(_itemsControl, new EventHandler(doItemsLoaded));
				descriptor.AddValueChanged(_itemsControl, new EventHandler(doItemsLoaded));
			}
		}

		private void doDemandLoadDisplays(bool value)
		{
			// Each display is detached from its host before the host is disposed.
			foreach (WindowsFormsHost host in _winFormsHosts)
			{
				host.Child = null;
				host.Dispose();
			}
			_winFormsHosts.Clear();
		}

		#region Items Control section
		private void doItemsLoaded(object sender, EventArgs e)
		{
			try
			{
				List<WindowsFormsHost> hosts = new List<WindowsFormsHost>();
				// Item index i is paired with ViewModel.Devices[i], so both must be in the same
				// order; for example, the third item gets Devices[2].Display.
				for (int i = 0; i < _itemsControl.Items.Count; i++)
				{
					// ContainerFromItem gives null for containers not yet generated, so those
					// items are skipped and their hosts are not tracked.
					ContentPresenter container =
						(ContentPresenter)_itemsControl.ItemContainerGenerator.ContainerFromItem(
							_itemsControl.Items[i]);
					if (container != null)
					{
						// Applying the template first makes sure the named host exists before
						// FindName looks for it.
						container.ApplyTemplate();
						WindowsFormsHost host = container.ContentTemplate.FindName("SolmetorDisplayHost", container) as WindowsFormsHost;
						if (host != null)
						{
							hosts.Add(host);
							try
							{
								host.Child = ViewModel.Devices[i].Display;
							}
							catch (Exception)
							{
								host.Child = ViewModel.Devices[i].Display;
							}
						}
					}
				}
				_winFormsHosts = hosts;
			}
			catch (Exception)
			{
				//no logging available here ...
			}
		}
		#endregion

		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			MultiCameraBlock = Subject as MultiCameraBlock;
		}

		protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
		{
			// RunMode is true only for Runtime and Runtest; every other mode sets it to false.
			ViewModel.RunMode = (args.Mode == DevEnvMode.Runtime || args.Mode == DevEnvMode.Runtest);
		}

		protected override bool GetHasContentChanged()
		{
			// When image properties have changed, this returns true without asking the base class.
			return ViewModel.ImagePropertiesChanged() || base.GetHasContentChanged();
		}

		protected override bool SaveChanges()
		{
			// Image properties are saved before the base save runs.
			ViewModel.SaveImageProperties();
			return base.SaveChanges();
		}

		protected override void OnClose()
		{
			// Hosts are disposed and the listener removed while ViewModel is still set; it is
			// closed and only then set to null.
			doDemandLoadDisplays(true);
			DataContext = null;

			System.ComponentModel.DependencyPropertyDescriptor descriptor =
				System.ComponentModel.DependencyPropertyDescriptor.FromProperty(ItemsControl.ItemsSourceProperty,
					typeof(ItemsControl));
			if (descriptor != null)
			{
				descriptor.RemoveValueChanged(_itemsControl, new EventHandler(doItemsLoaded));
			}

			ViewModel.OnClose();
			ViewModel = null;
			base.OnClose();
		}
		#endregion

		protected override void OnCurrentDocumentChanged(bool isCurrent)
		{
			// On losing focus the view model is told first, and then its displays are turned on or
			// off to match isCurrent.
			if (!isCurrent && ViewModel != null)
				ViewModel.OnLostFocus();

			if (ViewModel != null)
				ViewModel.SetDisplaysActive(isCurrent);
		}

		private MultiCameraBlock MultiCameraBlock
		{
			// The block is kept on the view model, so a set is ignored when there is no view
			// model.
			get { return ViewModel != null ? ViewModel.MultiCameraBlock : null; }
			set
			{
				if (ViewModel != null)
					ViewModel.MultiCameraBlock = value;
			}
		}

		#region IRunModeAllowed Interface
		public bool IsRunModeAllowed
		{
			get { return ViewModel.IsRunModeAllowed; }
		}
		#endregion

		#region Event Handling
		private void doGlobalizeLabel(object sender, MouseButtonEventArgs e)
		{
			Label label = sender as Label;
			if (label != null)
			{
				// The label's Content is cast to string and passed on as the device identifier.
				String labelText = (string)label.Content;
				ViewModel.OnLabelMouseDown(labelText);
			}
		}
		#endregion

		#region Tool Bar
		private void doToolBarTrayMouseDown(object sender, MouseButtonEventArgs e)
		{
			ToolBarTray tray = sender as ToolBarTray;
			// The tray's DataContext supplies the device, whose Name is passed on the same way as
			// a label click.
			DeviceItem deviceItem = tray?.DataContext as DeviceItem;

			if (deviceItem != null)
			{
				this.ViewModel.OnLabelMouseDown((string)deviceItem.Name);
			}
		}
		#endregion
		#region Hosted Display Key Forwarding

		/// <summary>
		///  Forwards a key press of the hosted Windows Forms display to the WPF element tree.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cHostGotfocus(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// No event is raised when the conversion returns null.
			KeyEventArgs evt = e.ToWpfKeyEventArgs(this, KeyDownEvent);
			if (evt != null)
				RaiseEvent(evt);
		}
		#endregion
	}
}
