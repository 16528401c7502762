/*
 * A WPF control that holds the current document editor, subject object and path, and calls
 * overridable hooks when the editor or subject is assigned. At construction it subscribes to the
 * mode provider's ModeChanged event, and each mode change sets IsEnabled. Dispose removes that
 * handler, so it must run once the control is no longer used.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;

namespace Cognex.Designer.IDE.ToolWindows
{
	public class EditorContent : UserControl, IDisposable
	{
		private DocumentEditor _Editor;
		private object _Subject;
		private string _Path;
		private readonly IDevEnvModeProvider _modeProvider;

		public EditorContent(IDevEnvModeProvider modeProvider)
		{
			HorizontalAlignment = HorizontalAlignment.Stretch;
			VerticalAlignment = VerticalAlignment.Stretch;
			// In the designer the constructor stops here, leaving the provider unset and no
			// handler attached.
			if (DesignerProperties.GetIsInDesignMode(this))
				return;
			_modeProvider = modeProvider;
			DevEnvModeProvider.ModeChanged += OnDevEnvModeChanged;
		}

		public object ActiveSubject
		{
			get => _Subject;
			set
			{
				// The hook runs on every assignment, even when the value is unchanged.
				_Subject = value;
				OnSubjectChanged();
			}
		}

		public string ActivePath
		{
			get => _Path;
			set => _Path = value;
		}

		public DocumentEditor ActiveEditor
		{
			get => _Editor;
			set
			{
				_Editor = value;
				OnEditorChanged();
			}
		}

		public void Dispose() => DevEnvModeProvider.ModeChanged -= OnDevEnvModeChanged;

		protected IDevEnvModeProvider DevEnvModeProvider => _modeProvider;

		protected virtual void OnEditorChanged()
		{
		}

		protected virtual void OnSubjectChanged()
		{
		}

		protected virtual void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
		{
			// Editing is allowed only in design mode. Disabling also disables every child
			// control.
			IsEnabled = args.Mode == DevEnvMode.Program;
		}
	}
}
