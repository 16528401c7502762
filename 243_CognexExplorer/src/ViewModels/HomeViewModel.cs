using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cognex.Explorer.Common;
using Cognex.Explorer.Emulators;
using Cognex.Explorer.Internal;
using Cognex.Explorer.Views;
using Cognex.Explorer.Views.Settings;

namespace Cognex.Explorer.ViewModels
{
	internal class HomeViewModel : ContentPageViewModel
	{
		private readonly IActionHost host;
		private readonly IEmulatorManager emulatorManager;
		private readonly Network.INetworkManagementViewModel networkManagementViewModel;
		private readonly TargetDetailDefaultViewModel targetDefaultPage;
		private readonly MainWindow mainWindow;

		/// <summary>
		/// Gets and sets the value indicating whether this is the active content of the main windows container or not.
		/// </summary>
		public override bool IsActive { get; set; }

		/// <summary>
		/// Gets the value indicating whether the content is requesting attention (i.e. session connection error etc.) or not.
		/// </summary>
		public override bool IsRequestingAttention => false;

		/// <summary>
		/// Gets the reference to the application icon.
		/// </summary>
		public static ImageSource AppIcon = new BitmapImage(new Uri("pack://application:,,,/Resources/Icons/exp_app_logo.ico"));

		/// <summary>
		/// Determines whether the content can be closed or not.
		/// </summary>
		/// <returns>True when content can be closed, false when it cannot.</returns>
		public override bool CanClose()
		{
			// The home page always stays open; the window cannot close it.
			return false;
		}

		/// <summary>
		/// Gets the boolean value indicating if Emulator management is allowed
		/// </summary>
		public bool IsEmulatorAvailable => emulatorManager?.Emulators.Any() ?? false;

		/// <inheritdoc />
		public override bool HasChanges => false;

		/// <inheritdoc />
		public override void SaveChanges()
		{
			// HasChanges is always false, so callers that only save when there are changes never
			// reach this.
			throw new NotImplementedException();
		}

		/// <inheritdoc />
		public override string Title => Strings.HomeViewTitle;

		/// <inheritdoc />
		public override string ToolTip => AppInfo.GetProductNameAndVersion();

		/// <inheritdoc />
		public override ImageSource Icon => AppIcon;

		/// <summary>
		/// Gets the application title.
		/// </summary>
		public string ApplicationTitle => AppInfo.GetProductNameAndVersion();

		/// <summary>
		/// Clears the current selection.
		/// </summary>
		public RelayCommand<object> GoHome { get; private set; }

		/// <summary>
		/// The target browser view model.
		/// </summary>
		public ITargetBrowserViewModel BrowserViewModel { get; set; }

		/// <summary>
		/// The help view model.
		/// </summary>
		public IHelpViewModel HelpViewModel { get; set; }

		/// <summary>
		/// The target details view model.
		/// </summary>
		[SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
		public ConfigurationPanelViewModel TargetDetailsViewModel
		{
			get => targetDetailsViewModel;
			set => this.RaiseAndSetIfChanged(ref targetDetailsViewModel, value, nameof(TargetDetailsViewModel));
		}

		private ConfigurationPanelViewModel targetDetailsViewModel;

		/// <summary>
		/// Gets the current selected target.
		/// </summary>
		public IManagedTarget[] SelectedTargets
		{
			get => selectedTarget;
			set
			{
				// The previous details panel is disposed before it is replaced, so its resources
				// are released even when the new selection is empty; the shared default page is
				// not disposed here when it is not IDisposable.
				if (TargetDetailsViewModel is IDisposable disposable)
				{
					disposable.Dispose();
				}

				selectedTarget = value;
				// Setting null throws here, since Length is read without a null check; an empty
				// array shows the default page instead of a configuration panel.
				if (selectedTarget.Length == 0)
				{
					TargetDetailsViewModel = targetDefaultPage;
				}
				else
				{
					// A new panel is built for each selection, covering one or more targets at
					// once.
					TargetDetailsViewModel = new TargetConfigurationViewModel(selectedTarget, host);
				}
			}
		}

		private IManagedTarget[] selectedTarget;
		private GridLength dividerPosition;
		private RelayCommand<object> openGeneralSettings;
		private RelayCommand<object> openEmulators;
		private RelayCommand<object> openRemoteSubnetSettings;
		private readonly RelayCommand<object> openEmulatorRegistration;
		private readonly Emulators.EmulatorSettingsContextMenuViewModel emulatorSettingsContextMenuViewModel;

		/// <summary>
		/// The column/row divider position.
		/// </summary>
		public GridLength DividerPosition
		{
			get => dividerPosition;
			// No change notification is raised, so the binding keeps the position for the view but
			// the view is not told of changes made from code.
			set => dividerPosition = value;
		}

		/// <summary>
		/// The machine name.
		/// </summary>
		public string MachineName => Environment.MachineName;

		/// <summary>
		/// The open host network settings command.
		/// </summary>
		public ICommand OpenHostNetworkSettings => networkManagementViewModel.OpenNetworkSettings;

		/// <summary>
		/// Opens the general settings window.
		/// </summary>
		public RelayCommand<object> OpenGeneralSettings
		{
			get => openGeneralSettings;
			set => openGeneralSettings = value;
		}

		/// <summary>
		/// Opens the emulator settings window.
		/// </summary>
		public RelayCommand<object> OpenEmulators
		{
			get => openEmulators;
			set => openEmulators = value;
		}

		/// <summary>
		/// Opens the remote subnet settings window.
		/// </summary>
		public RelayCommand<object> OpenRemoteSubnetSettings
		{
			get => openRemoteSubnetSettings;
			set => openRemoteSubnetSettings = value;
		}

		/// <summary>
		/// Opens the emulator registration key window.
		/// </summary>
		public RelayCommand<object> OpenEmulatorRegistration => openEmulatorRegistration;

		public Emulators.EmulatorSettingsContextMenuViewModel EmualtorSettingsMenuItem => emulatorSettingsContextMenuViewModel;
	}
}
