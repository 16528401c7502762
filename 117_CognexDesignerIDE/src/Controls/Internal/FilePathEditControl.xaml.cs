/*
 * Edits a file path through a text box and a browse button, both feeding the Value dependency
 * property. Typing copies text into Value, a chosen file replaces it, and each change to Value is
 * written back into the text box.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.ServiceLocator;
using Microsoft.Win32;

namespace Cognex.Designer.IDE.Controls.Internal
{
	/// <summary>
	/// Interaction logic for FilePathEditControl.xaml
	/// </summary>
	public partial class FilePathEditControl : UserControl
	{
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
			"Value", typeof (string), typeof (FilePathEditControl),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, OnValuePropertyChanged));

		/// <summary>
		/// True only while SetText writes the box, so the resulting TextChanged does not assign
		/// Value again.
		/// </summary>
		private bool _settingText;

		public FilePathEditControl()
		{
			InitializeComponent();
		}

		public bool CheckPathExists { get; set; }

		public string Filter { get; set; }

		public string Value
		{
			get { return GetValue(ValueProperty) as string; }
			set { SetValue(ValueProperty, value); }
		}

		private void BtnSearch_Click(object sender, RoutedEventArgs e)
		{
			var diag = new OpenFileDialog();
			if(Value == null)
				diag.Filter = Filter;
			else
			{
				try
				{
					// Value is made absolute before choosing the dialog's start folder, and any
					// failure keeps the default folder.
					var absolute = ServiceLocator.Locator.Current.GetInstance<IEnvironmentPathConverter>().ConvertToAbsoluteFilePath(Value);
					if(Directory.Exists(absolute))
						diag.InitialDirectory = absolute;
					else
					{
						// A file path opens the dialog in the folder that holds it.
						var fileInfo = new FileInfo(absolute);
						diag.InitialDirectory = fileInfo.DirectoryName;
					}
				}
				catch(Exception)
				{}
				diag.Filter = Filter;
			}

			diag.CheckPathExists = CheckPathExists;
			// One flag drives both checks, so false accepts a file that does not exist.
			diag.CheckFileExists = CheckPathExists;
			var bOk = diag.ShowDialog();
			if(bOk == true)
				Value = diag.FileName;
		}

		private void TxtFilepath_OnTextChanged(object sender, TextChangedEventArgs e)
		{
			if(_settingText)
				return;
			Value = TxtFilepath.Text;
		}

		private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((FilePathEditControl) d).SetText();
		}

		private void SetText()
		{
			_settingText = true;
			TxtFilepath.Text = Value;
			_settingText = false;
		}
	}
}
