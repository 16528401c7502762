/*
 * Wraps a WPF password box (editTextbox) as a designer Element, so the designer can edit and bind
 * its appearance, tab order, alignment and password. Every exposed property reads and writes the
 * inner box directly, with no state of its own apart from the keyboard popup mode. The constructor
 * builds the visual tree, resolves a window manager, then subscribes to the box's events. Mouse
 * and password events are forwarded to scripts through RunScript. A press on the box can open a
 * touch keyboard dialog whose accepted text is written back through Password.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.HMI.Internal.Input;
using Cognex.Designer.Scripting;
using Cognex.ServiceLocator;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using UCZ5ykmIXrr6PwMpsv;
namespace Cognex.Designer.HMI.Controls
{
	[DescriptionAttribute(typeof(Properties.Resources), "DisplaysATextBoxWherePasswordsCanBeEntered")]
	[CategoryAttribute(typeof(Properties.Resources), "UserInputs", "User Inputs")]
	[DisplayNameAttribute(typeof(Properties.Resources), "PasswordBox")]
	[TypeNameAttribute("WPFPasswordBox")]
	public partial class PasswordBox : Element
	{
		#region Fields
		/// <summary>
		/// Resolved once in the constructor and used only to show the touch keyboard as a centered
		/// dialog.
		/// </summary>
		private readonly Cognex.Designer.UI.Utils.IWindowManager windowManager;
		/// <summary>
		/// Set on the first AttachEventHandlers call so that a repeated call does not subscribe
		/// every handler a second time.
		/// </summary>
		private bool isLoaded = false;
		/// <summary>
		/// Backing field for KeyBoardMode; its default is None (0), so no keyboard opens until the
		/// mode is set.
		/// </summary>
		private PopupBehavior popupBehavior;
		#endregion

		#region Properties
		[BindableAttribute]
		[EditableAttribute(true)]
		[DisplayNameAttribute(typeof(Properties.Resources), "Background")]
		[CategoryAttribute(typeof(Properties.Resources), "Appearance")]
		public System.Windows.Media.Color Background_
		{
			get
			{
				// The setter always stores a SolidColorBrush, and the getter reads that brush's
				// Color back.
				return ((System.Windows.Media.SolidColorBrush)editTextbox.Background  ).Color;
			}
			set
			{
				editTextbox.Background = new System.Windows.Media.SolidColorBrush(value);
			}
		}

		[BindableAttribute]
		[EditableAttribute(true)]
		[DisplayNameAttribute(typeof(Properties.Resources), "Font")]
		[CategoryAttribute(typeof(Properties.Resources), "Appearance")]
		[TypeEditorAttribute("Font")]
		public string Font
		{
			get
			{
				// Returns the family name as text, which the setter turns back into a FontFamily.
				return editTextbox.FontFamily.ToString();
			}
			set
			{
				editTextbox.FontFamily = new System.Windows.Media.FontFamily(value);
			}
		}

		[BindableAttribute]
		[EditableAttribute(true)]
		[DisplayNameAttribute(typeof(Properties.Resources), "FontSize")]
		[CategoryAttribute(typeof(Properties.Resources), "Appearance")]
		public double FontSize_
		{
			get
			{
				return  editTextbox.FontSize;
			}
			set
			{
				editTextbox.FontSize= value;
			}
		}

		[BindableAttribute]
		[EditableAttribute(true)]
		[DisplayNameAttribute(typeof(Properties.Resources), "Foreground")]
		[CategoryAttribute(typeof(Properties.Resources), "Appearance")]
		public System.Windows.Media.Color Foreground_
		{
			get
			{
				return  ((System.Windows.Media.SolidColorBrush)editTextbox.Foreground).Color;
			}
			set
			{
				editTextbox.Foreground = new System.Windows.Media.SolidColorBrush(value);
			}
		}

		[EditableAttribute(true)]
		[DisplayNameAttribute(typeof(Properties.Resources), "HorizontalAlignment")]
		[CategoryAttribute(typeof(Properties.Resources), "Appearance")]
		public System.Windows.HorizontalAlignment HorizontalTextAlignment
		{
			get
			{
				return editTextbox.HorizontalContentAlignment;
			}
			set
			{
				editTextbox.HorizontalContentAlignment = value;
			}
		}

		[BindableAttribute]
		[EditableAttribute(true)]
		[DisplayNameAttribute(typeof(Properties.Resources), "PopupKeyboard")]
		[CategoryAttribute(typeof(Properties.Resources), "Behavior")]
		public PasswordBox.PopupBehavior KeyBoardMode
		{
			get
			{
				return popupBehavior;
			}
			set
			{
				popupBehavior = value;
			}
		}

		[BindableAttribute]
		[PublishedAttribute]
		[EditableAttribute(true)]
		[DispatcherAttribute("UI")]
		[DisplayNameAttribute(typeof(Properties.Resources), "Password")]
		[CategoryAttribute(typeof(Properties.Resources), "FrequentlyUsed")]
		public string Password
		{
			get
			{
				return editTextbox.Password;
			}
			set
			{
				// An equal value leaves the inner box untouched, so assigning the current password
				// does not write to it again.
				if (string.Compare(editTextbox.Password, value)!=(0))
				{
				  editTextbox.Password=(value);
				}
			}
		}

		[BindableAttribute]
		[EditableAttribute(true)]
		[DisplayNameAttribute(typeof(Properties.Resources), "TabIndex")]
		[CategoryAttribute(typeof(Properties.Resources), "Behavior")]
		public int TabOrder
		{
			get
			{
				return editTextbox.TabIndex;
			}
			set
			{
				editTextbox.TabIndex = value;
			}
		}

		[EditableAttribute(true)]
		[DisplayNameAttribute(typeof(Properties.Resources), "VerticalAlignment")]
		[CategoryAttribute(typeof(Properties.Resources), "Appearance")]
		public System.Windows.VerticalAlignment VerticalTextAlignment
		{
			get
			{
				return  editTextbox.VerticalContentAlignment;
			}
			set
			{
				editTextbox.VerticalContentAlignment = value;
			}
		}
		#endregion

		#region Constructor
		public PasswordBox()
		{
			// Must run first: it creates editTextbox, which AttachEventHandlers subscribes to.
			this.InitializeComponent();
			this.windowManager = Locator.Current.GetInstance<Cognex.Designer.UI.Utils.IWindowManager>(null);
			AttachEventHandlers();
		}
		#endregion

		#region Methods
		protected override Cognex.Designer.Scripting.ScriptablePoint[] GetScriptPoints()
		{
			// The first argument is the same key that _password_TextChanged passes to RunScript,
			// which ties this script point to password changes.
			return  new Cognex.Designer.Scripting.ScriptablePoint[] { new Cognex.Designer.Scripting.ScriptablePoint(qVOPs6dHkDxI8XyR8G.pi2meFEwPg(3506), qVOPs6dHkDxI8XyR8G.pi2meFEwPg(3540), Cognex.Designer.HMI.Controls.Properties.Resources.RunsTheScriptWhenTheTextInThePasswordHasBeen, false) };
		}

		protected override void SetFocus()
		{
			this.editTextbox.Focus();
		}

		private void AttachEventHandlers()
		{
			if (this.isLoaded)
			{
			  return;
			}
			this.isLoaded = true;
			// The true argument (handledEventsToo) makes the script run even when the inner box
			// has already marked the mouse event handled.
			this.editTextbox.AddHandler(System.Windows.UIElement.MouseDownEvent, new System.Windows.Input.MouseButtonEventHandler(PasswordBox_MouseDown), true);
			this.editTextbox.AddHandler(System.Windows.UIElement.MouseUpEvent, new System.Windows.Input.MouseButtonEventHandler(PasswordBox_MouseUp), true);
			this.editTextbox.PasswordChanged += new System.Windows.RoutedEventHandler(_password_TextChanged);
			this.editTextbox.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(MouseDown_Textbox);
			this.editTextbox.MouseEnter += new System.Windows.Input.MouseEventHandler(MouseEnter_Textbox);
			this.editTextbox.MouseMove += new System.Windows.Input.MouseEventHandler(MouseMove_Textbox);
			this.editTextbox.MouseLeave += new System.Windows.Input.MouseEventHandler(MouseLeave_Textbox);
		}

		private void _password_TextChanged(object sender, System.Windows.RoutedEventArgs e)
		{
			// When RunEnabled is false, a password change raises neither the property notification
			// nor the script.
			if (!this.RunEnabled)
			{
			  return;
			}
			OnPropertyChanged(qVOPs6dHkDxI8XyR8G.pi2meFEwPg(3582));
			RunScript(qVOPs6dHkDxI8XyR8G.pi2meFEwPg(3506), new object[] { sender, e });
		}

		private void MouseDown_Textbox(object sender, MouseButtonEventArgs e)
		{
			if (this.KeyBoardMode==(PasswordBox.PopupBehavior.None))
			{
			    return;
			}
			// SingleClick opens on a press with ClickCount 1 and DoubleClick on ClickCount 2. In
			// SingleClick mode, the second press of a double click has ClickCount 2, so it does
			// not open a second keyboard.
			bool openKeyboard = (this.KeyBoardMode == PasswordBox.PopupBehavior.SingleClick && e.ClickCount == 1)
				|| (this.KeyBoardMode == PasswordBox.PopupBehavior.DoubleClick && e.ClickCount == 2);
			if (!openKeyboard)
			{
			    return;
			}
			// The keyboard starts with the current password and is flagged as a password entry.
			TouchKeyboard inputPanel = new TouchKeyboard()
			{
				Text = this.Password, 
				IsPasswordEntry =  true,
				Zoom = 1,
				Topmost = true
			};

			// BeginInvoke opens the modal dialog after the current mouse handler has returned, not
			// inside it.
			base.Dispatcher.BeginInvoke(new System.Action(() =>
			{
				// A null dialog result counts as false, so only an accepted dialog copies its text
				// into Password.
				if (this.windowManager.ShowCenteredDialog(inputPanel).GetValueOrDefault())
				{
					this.Password = inputPanel.Text;
				}
			}));
		}

		private void MouseEnter_Textbox(object sender, MouseEventArgs e)
		{
			// The mouse scripts run whatever the value of RunEnabled, unlike the password-change
			// script.
			RunScript(qVOPs6dHkDxI8XyR8G.pi2meFEwPg(1342), new object[] { sender, e });
		}

		private void MouseMove_Textbox(object sender, MouseEventArgs e)
		{
			RunScript(qVOPs6dHkDxI8XyR8G.pi2meFEwPg(1390), new object[] { sender, e });
		}

		private void MouseLeave_Textbox(object sender, MouseEventArgs e)
		{
			RunScript(qVOPs6dHkDxI8XyR8G.pi2meFEwPg(1366), new object[] { sender, e });
		}

		private void PasswordBox_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.RunScript(qVOPs6dHkDxI8XyR8G.pi2meFEwPg(1316), new object[] { sender, e });
		}

		private void PasswordBox_MouseUp(object sender, MouseButtonEventArgs e)
		{
			RunScript(qVOPs6dHkDxI8XyR8G.pi2meFEwPg(1412), new object[] { sender, e });
		}
		#endregion

		/// <summary>
		/// The numeric values 0–2 match the click counts that MouseDown_Textbox checks, with None
		/// disabling the popup.
		/// </summary>
		public enum PopupBehavior : int
		{
			None = 0,
			SingleClick = 1,
			DoubleClick = 2
		}
	}
}
