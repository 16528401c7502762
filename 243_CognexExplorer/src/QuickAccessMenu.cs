namespace Cognex.Explorer {
	using System;
	using System.Diagnostics;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Threading;
	using System.Windows.Forms;
	using Cognex.InSight;
	using Cognex.InSight.Controls.Internal;
	using Cognex.InSight.Controls.UI;
	using Cognex.Reflection;
	using Telerik.WinControls.UI;

	internal class QuickAccessMenu {
		readonly Control mOwner;
		readonly RadContextMenu mMenu;

		internal static void Install(Control owner) {
			// The menu is installed only under a debugger, or when the EnableDeveloperTools app
			// setting is "true" in any case. Otherwise nothing is attached.
			var developerMode = Debugger.IsAttached || string.Equals(System.Configuration.ConfigurationManager.AppSettings["EnableDeveloperTools"], "true", StringComparison.InvariantCultureIgnoreCase);
			if(developerMode) {
				// The instance stays alive through the MouseDown handler it attaches to the owner,
				// so the reference is not kept.
				new QuickAccessMenu(owner);
			}
		}

		private QuickAccessMenu(Control owner) {
			mOwner = owner;
			mOwner.MouseDown += HandleMouseDown;

			mMenu = new RadContextMenu();
			mMenu.Items.Add(CreateLanguageMenu());
			mMenu.Items.Add(CreateSimpleMenu("Clear Dialog Caches", HandleClearDialogCacheClicked));
			mMenu.Items.Add(CreateSimpleMenu("Force Restart Emulator", RestartEmulator));
			mMenu.Items.Add(CreateSimpleMenu("Reset Options and Restart", HandleResetOptionsAndRestart));
			mMenu.Items.Add(CreateSimpleMenu("Force Quit", QuitApp));
		}

		/// <summary>
		/// User pressed the right mouse button, show the menu if
		/// control, alt and shift are pressed also and the mouse is near the right edge.
		/// </summary>
		private void HandleMouseDown(object sender, MouseEventArgs e) {
			if(e.Button == MouseButtons.Right && Control.ModifierKeys.HasFlag(Keys.Control) && Control.ModifierKeys.HasFlag(Keys.Alt) && Control.ModifierKeys.HasFlag(Keys.Shift)) {
				// Opens only when the click is within 100 pixels of the owner's right edge.
				if(mOwner.Width - e.X < 100) {
					mMenu.Show(mOwner, e.Location);
				}
			}
		}

		/// <summary>
		/// Insert the items to change the language.
		/// </summary>
		private RadMenuItem CreateLanguageMenu() {
			var languageCodes = new System.Collections.Generic.Dictionary<string, string> {
				{ "English", "en-US" },
				{ "French", "fr" },
				{ "German", "de" },
				{ "Japanese", "ja" },
				{ "Spanish", "es" },
				{ "Chinese", "zh-CN" },
				{ "Korean", "ko" }
			};
			var result = new RadMenuItem {Text = "Change Runtime Language to:"};
			foreach(var kvp in languageCodes) {
				var item = new RadMenuItem(kvp.Key) {Tag = kvp.Value};
				result.Items.Add(item);
				item.Click += HandleLanguageMenuItemClicked;
			}

			return result;
		}

		/// <summary>
		/// Build a menu with one item.
		/// </summary>
		private RadMenuItem CreateSimpleMenu(string text, EventHandler clickAction) {
			var result = new RadMenuItem { Text = text };
			result.Click += clickAction;

			return result;
		}

		/// <summary>
		/// The language contained in the clicked item.
		/// </summary>
		private void HandleLanguageMenuItemClicked(object sender, EventArgs e) {
			var item = (RadMenuItem)sender;
			var culture = (string)item.Tag;
			// Throws on an unknown culture name. The list above uses only valid names.
			var cultureInfo = CultureInfo.GetCultureInfo(culture);
			// Changes only the UI thread's UI culture. Text that is already shown keeps its old
			// language until it is loaded again.
			Thread.CurrentThread.CurrentUICulture = cultureInfo;
		}

		/// <summary>
		/// Remove all dialog state and position information.
		/// </summary>
		private void HandleClearDialogCacheClicked(object sender, EventArgs e) {
			if(Dialog.DialogStateCache == null) {
				return;
			}
			var result = SolmetorMessageBox.Show("This will remove all dialog position/location information and remove all dialog specific state information.  Are you sure you'd like to continue?", 
				"Remove All State?", SolmetorMessageBoxButtons.OKCancel, SolmetorMessageBoxIcons.Warning);

			// OKCancel buttons are compared with Yes here, so whether state is cleared depends on
			// how SolmetorMessageBox maps OK.
			if(result == SolmetorDialogResult.Yes) {
				Dialog.DialogStateCache.ClearAllState();
			}
		}

		/// <summary>
		/// Force restart the emulator.  Useful for a minor issue where the emulator crashed
		/// or fails to auto-start.
		/// </summary>
		/// <remarks>
		/// Not for production use.
		/// </remarks>
		private void RestartEmulator(object sender, EventArgs e) {
			try {
				// The plugin type is looked up by name, so a rename of it or of its assembly
				// causes a silent failure in the catch below.
				var pluginType = Type.GetType("Cognex.Explorer.InSight.SolmetorInSightPlugin, Cognex.InSight.ExplorerPlugin");
				var emulator = Process.GetProcessesByName("In-Sight").FirstOrDefault();
				if(emulator != null) {
					emulator.Kill();
				}

				// Reflection reaches private static state of the plugin to start the emulator
				// again.
				DynamicReflector.ForType(pluginType).sPlugin.mEmulator.Start();
			} catch {
				// this is just a quick and dirty access menu, shouldn't put time into bullet proofing it.
			}
		}

		/// <summary>
		/// Clears the options file and restarts Explorer
		/// </summary>
		private void HandleResetOptionsAndRestart(object sender, EventArgs e)
		{
			try
			{
				// A relative option file name is taken as relative to the ISE write directory.
				var filename = Path.IsPathRooted(SystemOptions.OptionsFileName)
					? SystemOptions.OptionsFileName
					: Path.Combine(Options.ISEWriteDirectory, SystemOptions.OptionsFileName);

				File.Delete(filename);
				var myself = Process.GetCurrentProcess();
				// The new instance is started before this process is killed, so the app is never
				// left fully closed.
				Process.Start(Application.ExecutablePath);
				myself.Kill();

			}
			catch(Exception ex)
			{
				Cognex.Common.ExceptionHelper.LogAndDebug(ex);
			}
		}

		/// <summary>
		/// Kill off any processes we like.
		/// </summary>
		private void QuitApp(object sender, EventArgs e) {
			// Kills every process with these names, including ones this app did not start.
			var emulator = Process.GetProcessesByName("In-Sight");
			var ranorexSpy = Process.GetProcessesByName("Ranorex.Spy");
			foreach(var pid in emulator.Concat(ranorexSpy)) {
				pid.Kill();
			}

			var self = Process.GetCurrentProcess();
			self.Kill();
		}
	}
}
