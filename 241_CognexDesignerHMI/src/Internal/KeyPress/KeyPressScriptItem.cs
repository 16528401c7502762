/*
 * Runs this item's "Main" script when a key combination is pressed while the runtime is not
 * stopped. The combination is parsed from the item's own Name each time Name changes, through its
 * PropertyChanged handler. The constructor subscribes to the global keyboard listener, and
 * detaching the script removes the item from its parent and unsubscribes.
 */
using System;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.HMI.Internal.Runtime;

namespace Cognex.Designer.HMI.Internal.KeyPress
{
	[TypeName("KeyPressScriptItem")]
	public class KeyPressScriptItem : ScriptItem, IDisplayFolder
	{
		public event EventHandler<NameChangedEventArgs> DisplayFolderChanged;
		string _displayFolder;
		KeyCombination _keyCombination;
		readonly IRuntime _runtime;

		public KeyPressScriptItem(IRuntime runtime)
			: base()
		{
			_runtime = runtime;

			Runtime.UIService.KeyboardListener.KeyDown += new RawKeyEventHandler(KeyboardListener_KeyDown);

			PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(KeyPressScriptItem_PropertyChanged);
		}

		[Saved]
		public string DisplayFolder
		{
			get
			{
				return _displayFolder;
			}
			set
			{
				string original = _displayFolder;
				_displayFolder = value;
				OnPropertyChanged("DisplayFolder");
				// The handler is copied to a local so a concurrent unsubscribe cannot null it
				// between the check and the call.
				var displayFolderChanged = DisplayFolderChanged;
				if (displayFolderChanged != null)
					displayFolderChanged(this, new NameChangedEventArgs(original, DisplayFolder));
			}
		}

        protected override void OnScriptDetached(string scriptName)
		{
			var parent = Parent;
			if (parent != null)
				parent.RemoveChild(this);
			// A new delegate for the same method and instance counts as equal to the one added in
			// the constructor, so this removes that subscription.
			Runtime.UIService.KeyboardListener.KeyDown -= new RawKeyEventHandler(KeyboardListener_KeyDown);
		}

		void KeyboardListener_KeyDown(object sender, RawKeyEventArgs e)
		{
			if (_runtime.Mode == RuntimeMode.Stop) return;

			// The key and modifier check runs on the WPF dispatcher thread, where
			// Keyboard.Modifiers is read.
			WpfApplication.RunOnThread(System.Windows.Application.Current.Dispatcher, (() =>
				{
					if (e.Key == _keyCombination.Key)
					{
						// Modifiers must match exactly, so Ctrl+Shift+A does not trigger a Ctrl+A
						// item.
						if (System.Windows.Input.Keyboard.Modifiers == _keyCombination.Modifier)
							RunScript("Main");
					}
				}));
		}

		void KeyPressScriptItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Name")
				_keyCombination = KeyCombination.FromString((string)this.Name);
		}
	}
}
