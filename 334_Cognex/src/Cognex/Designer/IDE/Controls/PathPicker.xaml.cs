/*
 * A path-entry control that pairs a text box with a browse button. Setting Path first runs a
 * validator that rejects wildcard and platform-invalid path characters. An accepted change then
 * raises the bubbling PathChanged routed event and re-coerces the read-only IsValid property.
 * IsValid mirrors the text box's validation error state and is re-evaluated when the path changes
 * or the box reports an error change. The browse button opens a file or folder dialog, chosen by
 * BrowserButtonMode and seeded from the absolute form of the current path, and writes back any
 * non-empty selection.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Cognex.Designer.IDE.Controls
{
	public partial class PathPicker : UserControl
	{
		#region Fields
		#region Static
		/// <summary>
		/// Built once in the static constructor from '*', '?' and the platform's invalid path
		/// characters, and checked by OnValidatePath.
		/// </summary>
		private static readonly char[] invalidPathChars;

		public static readonly DependencyProperty BrowserButtonModeProperty;
		public static readonly DependencyProperty PathProperty;
		public static readonly RoutedEvent PathChangedEvent;
		private static readonly DependencyPropertyKey IsValidPropertyKey;
		public static readonly DependencyProperty IsValidProperty;
		#endregion
		#endregion

		#region Ctor
		static PathPicker()
		{
			char[] invalidFileNameChars = {
				'*',
				'?'
			};

			char[] invalidDriveNameChars = System.IO.Path.GetInvalidPathChars();
			// Joins the arrays in order: two wildcard characters plus N invalid path characters
			// give an array of 2+N, and duplicates are kept.
			invalidPathChars = Concate(invalidFileNameChars, invalidDriveNameChars);

			// Registered through a key so only this class can write IsValid; it starts false and
			// its value comes from OnCoerceIsValid.
			IsValidPropertyKey = DependencyProperty.RegisterReadOnly(
				"IsValid",
				typeof(bool),
				typeof(PathPicker),
				new PropertyMetadata(
					false,
					OnIsValidChanged,
					OnCoerceIsValid));

			PathProperty = DependencyProperty.Register(
				"Path",
				typeof(string),
				typeof(PathPicker),
				new FrameworkPropertyMetadata(
					string.Empty,
					FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPathChanged),
				new ValidateValueCallback(OnValidatePath));

			PathChangedEvent = EventManager.RegisterRoutedEvent(
				"PathChanged",
				RoutingStrategy.Bubble,
				typeof(RoutedEventHandler),
				typeof(PathPicker));

			BrowserButtonModeProperty = DependencyProperty.Register(
				"BrowserButtonMode",
				typeof(BrowseMode),
				typeof(PathPicker),
				new PropertyMetadata(BrowseMode.OpenFile));

			IsValidProperty = IsValidPropertyKey.DependencyProperty;
		}

		public PathPicker()
		{
			InitializeComponent();
		}
		#endregion

		#region Event Handlers
		public event RoutedEventHandler PathChanged
		{
			add { AddHandler(PathChangedEvent, value); }
			remove { RemoveHandler(PathChangedEvent, value); }
		}

		/// <summary>
		/// Ignores the base value and returns true exactly when PART_textBox has no validation
		/// errors; any other object type gets false.
		/// </summary>
		private static object OnCoerceIsValid(DependencyObject d, object e)
		{
			PathPicker obj = d as PathPicker;
			if (obj == null)
				return false;

			return !System.Windows.Controls.Validation.GetHasError(obj.PART_textBox);
		}

		private static void OnPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			PathPicker pathPicker = (PathPicker)d;
			pathPicker.OnPathChanged((string)e.OldValue, (string)e.NewValue);
		}

		private static void OnIsValidChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}

		private static bool OnValidatePath(object value)
		{
			// A null value fails the "is string" test, so Path can never be set to null.
			if (!(value is string))
			{
				return false;
			}

			string path = (string)value;
			if (string.IsNullOrEmpty(path))
			{
				// An empty path means nothing is chosen yet and is allowed.
				return true;
			}

			// For example, "C:\data\*.txt" is rejected because of the '*'.
			return (path.IndexOfAny(invalidPathChars) < 0);
		}

		private void PART_button_Click(object sender, RoutedEventArgs e)
		{
			string path = null;

			switch (BrowserButtonMode)
			{
				case BrowseMode.OpenFile:
					path = this.GetOpenFilePath();
					break;

				case BrowseMode.SaveFile:
					path = this.GetSaveFilePath();
					break;

				case BrowseMode.OpenFolder:
					path = this.GetOpenFolderPath();
					break;

				case BrowseMode.SaveFolder:
					path = this.GetSaveFolderPath();
					break;
			}

			// A cancelled dialog returns null, which leaves Path unchanged.
			if (!string.IsNullOrEmpty(path))
			{
				this.Path = path;
			}
		}

		private void PART_textBox_ErrorChanged(object sender, ValidationErrorEventArgs e)
		{
			// Re-runs OnCoerceIsValid so IsValid follows the text box's validation state.
			this.CoerceValue(IsValidProperty);
		}
		#endregion

		#region Properties
		public BrowseMode BrowserButtonMode
		{
			get { return (BrowseMode)GetValue(BrowserButtonModeProperty); }
			set { this.SetValue(BrowserButtonModeProperty, value); }
		}
		public string Path
		{
			get { return (string)this.GetValue(PathProperty); }
			set { this.SetValue(PathProperty, value); }
		}

		public bool IsValid
		{
			get { return (bool)GetValue(IsValidProperty); }
		}

		/// <summary>
		/// The absolute form of Path, used to seed the dialogs; any exception from GetFullPath,
		/// such as on an empty path, yields null.
		/// </summary>
		protected string FullPath
		{
			get
			{
				try { return System.IO.Path.GetFullPath(Path); }
				catch { return null; }
			}
		}
		#endregion

		#region Methods
		protected string GetOpenFilePath()
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Multiselect = false;
			// The dialog itself refuses files that do not exist, so only an existing file can come
			// back.
			dialog.CheckFileExists = true;
			dialog.CheckPathExists = true;
			dialog.FileName = FullPath;

			return this.GetFilePath(dialog);
		}

		protected string GetSaveFilePath()
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.FileName = FullPath;

			return this.GetFilePath(dialog);
		}

		protected string GetFilePath(FileDialog dialog)
		{
			// Only an explicit true counts as acceptance; both false and null return null.
			bool? result = dialog.ShowDialog();
			if (result == true)
			{
				return dialog.FileName;
			}

			return null;
		}

		protected string GetOpenFolderPath()
		{
#pragma warning disable 612, 618
			using (CommonOpenFileDialog dialog = new CommonOpenFileDialog())
			{
				dialog.IsFolderPicker = true;
				dialog.InitialDirectory = FullPath;

				return this.GetFolderPath(dialog);
			}
#pragma warning restore 612, 618
		}

		protected string GetSaveFolderPath()
		{
#pragma warning disable 612, 618
			// Same folder-picker setup as GetOpenFolderPath, with the disposal written out as
			// try/finally so the dialog is released after ShowDialog returns.
			CommonOpenFileDialog dialog = new CommonOpenFileDialog();
			try
			{
				dialog.IsFolderPicker = true;
				dialog.InitialDirectory = FullPath;

				return this.GetFolderPath(dialog);
			}
			finally
			{
				if (dialog != null)
				{
					((IDisposable)dialog).Dispose();
				}
			}
#pragma warning restore 612, 618
		}

		protected string GetFolderPath(CommonOpenFileDialog dialog)
		{
			CommonFileDialogResult result = dialog.ShowDialog();
			if (result == CommonFileDialogResult.Ok)
			{
				// For a folder picker, FileName holds the chosen folder.
				return dialog.FileName;
			}

			return null;
		}

		/// <summary>
		/// Overridable hook that runs after every accepted Path change.
		/// </summary>
		protected virtual void OnPathChanged(string oldPath, string newPath)
		{
			RoutedPropertyChangedEventArgs<string> args
				= new RoutedPropertyChangedEventArgs<string>(oldPath, newPath, PathChangedEvent);

			RaiseEvent(args);
			// Coerced after the event is raised, so PathChanged handlers still see the previous
			// IsValid.
			this.CoerceValue(IsValidProperty);
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Sums the lengths first, then copies each array at a running offset into one exact-size
		/// result.
		/// </summary>
		private static char[] Concate(params char[][] args)
		{
			int i, k, length = 0;
			for (i = 0; i < args.Length; i++)
			{
				length += args[i].Length;
			}

			char[] concate = new char[length];

			for (i = 0, k = 0; i < args.Length; i++)
			{
				// length is reused here as the current array's size, which advances the write
				// offset k.
				length = args[i].Length;

				args[i].CopyTo(concate, k);
				k += length;
			}

			return concate;
		}
		#endregion
	}
}
