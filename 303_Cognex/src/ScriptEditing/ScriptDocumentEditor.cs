/*
 * Hosts a script editor control for the one script of the current subject that is named by Path.
 * When the subject changes, the class moves its protection and script-modified handlers to the new
 * subject, loads the definition and shows the editor. Changes made outside the editor, either a
 * Modified event for this script or a rename of a referenced handle, set isModifiedOutside. The
 * next time the document becomes active or visible, that flag queues a single reload prompt on the
 * dispatcher. Saving goes through the editor, publishes CompileResult and CurrentMessage, and for
 * protected subjects encrypts again with the stored password.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Windows;
using System.Windows.Input;

namespace ScriptEditing
{
	internal partial class ScriptDocumentEditor : DocumentEditor
	{
		/// <summary>
		/// The setter moves the ReferencedComponentsChanged handler to the new definition and
		/// rebuilds the handle subscriptions from it.
		/// </summary>
		private IScriptDefinition scriptDefinition;

		private ScriptEditorBase editor;

		/// <summary>
		/// ShowEditor reuses this one instance for every load and reload, so it must be set before
		/// a subject loads or ShowEditor throws on null.
		/// </summary>
		private ScriptEditorBase scriptEditor;

		private bool compileResult;

		private string currentMessage;

		/// <summary>
		/// Makes GetHasContentChanged report true. It is cleared after a successful save and after
		/// PromptReload, whatever the user answered.
		/// </summary>
		private bool isModifiedOutside;

		/// <summary>
		/// Keeps at most one PromptReload pending when activation and visibility changes fire close
		/// together.
		/// </summary>
		private bool reloadQueued;

		private IScriptableObject observedScriptableObject;

		private IProtectable observedProtectable;

		/// <summary>
		/// Used on save to encrypt protected scripts and restore their content. OnProtectionChanged
		/// replaces it.
		/// </summary>
		private SecureString password;

		/// <summary>
		/// Stays true during SaveChanges so the ScriptsModified event raised by this editor's own
		/// save is not taken as an outside change.
		/// </summary>
		private bool isSaving;

		/// <summary>
		/// Holds each handle at most once, deduplicated by Ptr in SubscribeReferencedHandles, so
		/// each handler is attached once.
		/// </summary>
		private readonly List<Handle> referencedHandles = new List<Handle>();

		private bool eventsSubscribed;

		public event EventHandler ScriptChanged;

		public IScriptDefinition ScriptDefinition
		{
			get
			{
				return scriptDefinition;
			}
			set
			{
				if (scriptDefinition != null)
				{
					scriptDefinition.ReferencedComponentsChanged -= OnReferencedComponentsChanged;
				}
				scriptDefinition = value;
				// This runs after the assignment, so it releases the old definition's handles and
				// subscribes those of the new one. Assigning null leaves the list empty.
				SubscribeReferencedHandles();
				if (scriptDefinition != null)
				{
					scriptDefinition.ReferencedComponentsChanged += OnReferencedComponentsChanged;
				}
			}
		}

		public IScriptableObject ScriptableObject { get; set; }

		public ScriptEditorBase Editor
		{
			get
			{
				return editor;
			}
			set
			{
				// Reassigning the same editor returns early, which avoids attaching
				// DefinitionChanged a second time.
				if (editor == value)
				{
					return;
				}
				if (editor != null)
				{
					editor.DefinitionChanged -= OnEditorDefinitionChanged;
				}
				editor = value;
				if (editor != null)
				{
					editor.DefinitionChanged += OnEditorDefinitionChanged;
				}
			}
		}

		public bool CompileResult
		{
			get
			{
				return compileResult;
			}
			set
			{
				compileResult = value;
				RaisePropertyChanged(ResourceLookup.GetString(5558));
			}
		}

		public string CurrentMessage
		{
			get
			{
				return currentMessage;
			}
			set
			{
				currentMessage = value;
				RaisePropertyChanged(ResourceLookup.GetString(5588));
			}
		}

		private IScriptableObject ObservedScriptableObject
		{
			get
			{
				return observedScriptableObject;
			}
			set
			{
				if (observedScriptableObject == value)
				{
					return;
				}
				if (observedScriptableObject != null)
				{
					observedScriptableObject.ScriptsModified -= OnScriptsModified;
				}
				observedScriptableObject = value;
				if (observedScriptableObject != null)
				{
					observedScriptableObject.ScriptsModified += OnScriptsModified;
				}
			}
		}

		private IEncryptableScriptDefinition EncryptableDefinition
		{
			get
			{
				// The definition is looked up under a fixed resource key, not under base.Path. It
				// is fetched again on every access and is null when nothing is observed or the
				// result is not encryptable.
				if (!(ObservedScriptableObject?.GetDefinition(ResourceLookup.GetString(2766)) is IEncryptableScriptDefinition result))
				{
					return null;
				}
				return result;
			}
		}

		internal SecureString Password
		{
			set
			{
				password = value;
			}
		}

		private bool IsSubjectProtected
		{
			get
			{
				if (!(base.Subject is IProtectable protectable))
				{
					return false;
				}
				return protectable.IsProtected;
			}
		}

		public void NavigateToLine(int lineNumber, int startIndex, int endIndex)
		{
			// Queued so navigation runs after pending layout; DoEvents lets the caret move settle
			// before focus is taken.
			base.Dispatcher.BeginInvoke(new Action(() =>
			{
				base.IsActive = true;
				Editor.GoToLine(lineNumber, startIndex, endIndex);
				WpfApplication.DoEvents();
				Editor.Focus();
			}));
		}

		public override void ForceClose()
		{
			base.OnClose();
		}

		public void GoToLine(int lineNumber, int startIndex, int endIndex)
		{
			InternalGoTo(lineNumber);
		}

		public override void Remove()
		{
			base.Remove();
			// Setting these to null runs their setters, which detach the editor, definition and
			// scripts-modified handlers.
			Editor = null;
			ScriptDefinition = null;
			ObservedScriptableObject = null;
			if (observedProtectable != null)
			{
				observedProtectable.ProtectionChanged -= OnProtectionChanged;
				observedProtectable = null;
			}
			UnsubscribeReferencedHandles();
		}

		protected virtual void InternalGoTo(int lineNumber)
		{
			Editor.GoToLine(lineNumber, -1, -1);
		}

		protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs e)
		{
			// Editing is allowed only in Design mode.
			base.IsEnabled = e.Mode == DevEnvMode.Design;
		}

		protected override bool GetIsVisibleInTestMode()
		{
			return true;
		}

		protected override void OnActiveSet()
		{
			base.OnActiveSet();
			CheckOutsideModification();
		}

		private void CheckOutsideModification()
		{
			// A reload is prompted only when the document is shown, a change from outside is
			// pending and no prompt is already queued.
			if (base.IsVisible && isModifiedOutside && !reloadQueued)
			{
				reloadQueued = true;
				BeginPromptReload();
			}
		}

		private void BeginPromptReload()
		{
			base.Dispatcher.BeginInvoke(new Action(PromptReload));
		}

		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			// The handler on an earlier subject is removed before the new subject is subscribed.
			if (observedProtectable != null)
			{
				observedProtectable.ProtectionChanged -= OnProtectionChanged;
			}
			observedProtectable = base.Subject as IProtectable;
			if (observedProtectable != null)
			{
				observedProtectable.ProtectionChanged += OnProtectionChanged;
			}
			ObservedScriptableObject = base.Subject as IScriptableObject;
			// Old handles are released here. LoadSubject subscribes new ones through the
			// ScriptDefinition setter.
			UnsubscribeReferencedHandles();
			if (base.Subject == null)
			{
				// A null subject empties the content area, but Editor and ScriptDefinition keep
				// their earlier values.
				editorContent.Child = null;
				return;
			}
			LoadSubject();
		}

		protected override bool GetHasContentChanged()
		{
			if (!isModifiedOutside)
			{
				// A pending outside change counts as changed content even when the editor text is
				// untouched.
				return Editor?.HasChanged() ?? false;
			}
			return true;
		}

		protected virtual void RemoveScript()
		{
			Editor.Remove();
			Locator.Current.GetInstance<IDocumentManager>().CloseEditor(base.Subject, base.Path);
		}

		protected override void OnClose()
		{
			if (!base.ContentChanged)
			{
				base.OnClose();
				return;
			}
			// Cancel keeps the document open. No discards the edits and clears the project errors
			// stored under the editor ID. Yes closes only if the save compiled.
			SaveDialogResult saveDialogResult = UnsavedChangesDialog.ShowUnsavedChanges(new string[] { base.Title });
			if (saveDialogResult == SaveDialogResult.Cancel)
			{
				return;
			}
			if (saveDialogResult == SaveDialogResult.No)
			{
				ProjectErrors.ClearErrors(Editor.ID);
				base.OnClose();
				return;
			}
			if (SaveChanges())
			{
				base.OnClose();
			}
		}

		protected override bool SaveChanges()
		{
			try
			{
				CurrentMessage = Editor.ProcessingStateText;
				// Pumps the dispatcher so the processing text is drawn before the blocking save.
				WpfApplication.DoEvents();
				isSaving = true;
				// Resetting to false first means a Save that throws leaves the result false, and
				// the finally block then shows the failure text.
				CompileResult = false;
				CompileResult = Editor.Save();
				if (IsSubjectProtected)
				{
					// Both calls use the same stored password: the definition is encrypted first
					// and its content is then restored.
					EncryptableDefinition?.Encrypt(SecureStrings.ToInsecureString(password));
					EncryptableDefinition?.RestoreContent(SecureStrings.ToInsecureString(password));
				}
			}
			finally
			{
				isSaving = false;
				// The flag is cleared only on success, so a failed save still reports changed
				// content. Any exception still propagates after this block.
				if (CompileResult)
				{
					isModifiedOutside = false;
					CurrentMessage = Editor.SuccesfulProcessingText;
				}
				else
				{
					CurrentMessage = Editor.ProcessingFailedText;
				}
			}
			return CompileResult;
		}

		private void OnProtectionChanged(object sender, ProtectionChangedEventArgs e)
		{
			// A null password clears the stored one and skips restoring the content.
			password = e.Password == null ? null : SecureStrings.ToSecureString(e.Password);
			if (e.Password == null)
			{
				return;
			}
			EncryptableDefinition?.RestoreContent(e.Password);
		}

		private void OnReferencedComponentsChanged(object sender, EventArgs e)
		{
			SubscribeReferencedHandles();
		}

		private void LoadSubject()
		{
			ScriptableObject = base.Subject as IScriptableObject;
			// The subject is expected to implement IScriptableObject; otherwise the cast gives
			// null and this line throws.
			ScriptDefinition = ScriptableObject.GetDefinition(base.Path);
			ShowEditor();
		}

		private void ShowEditor()
		{
			ScriptEditorBase scriptEditorBase = scriptEditor;
			scriptEditorBase.ScriptableObject = ScriptableObject;
			scriptEditorBase.Path = base.Path;
			scriptEditorBase.Definition = ScriptDefinition;
			// The script point is looked up by the same path as the definition.
			scriptEditorBase.ScriptPoint = ScriptableObject.ScriptPoints.GetScriptPoint(base.Path);
			editorContent.Child = scriptEditorBase;
			Editor = scriptEditorBase;
			Editor.Update();
			HeaderTextBox.Text = Editor.Header;
			// Listeners are told a (re)load happened after the header text is refreshed.
			ScriptChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnSaveButtonClick(object sender, RoutedEventArgs e)
		{
			SaveChanges();
		}

		private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
		{
			// Paths are compared without regard to case. Only Modified actions for this script
			// count, and never while this editor is saving.
			if (string.Compare(e.ScriptID, base.Path, ignoreCase: true) != 0)
			{
				return;
			}
			if (e.Action != ScriptReferenceModifiedEventArgs.ActionType.Modified)
			{
				return;
			}
			if (isSaving)
			{
				return;
			}
			isModifiedOutside = true;
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
		}

		private void OnDeleteButtonClick(object sender, RoutedEventArgs e)
		{
			if (MessageBoxHelper.ShowQuestion(Cognex.Designer.Scripting.IDE.Properties.Resources.AreYouSureYouWishToDeleteThisScript, Cognex.Designer.Scripting.IDE.Properties.Resources.DeleteScript) == MessageBoxResult.Yes)
			{
				RemoveScript();
			}
		}

		private void OnEditorDefinitionChanged(object sender, EventArgs e)
		{
			ScriptDefinition = Editor.Definition;
			ScriptChanged?.Invoke(this, EventArgs.Empty);
		}

		private void SubscribeReferencedHandles()
		{
			UnsubscribeReferencedHandles();
			if (ScriptDefinition == null)
			{
				return;
			}
			int lastPtr = -1;
			// Ordering by Ptr puts duplicates next to each other. For example, Ptrs 7, 3, 7 become
			// 3, 7, 7, and only 3 and 7 are subscribed.
			foreach (ScriptObjectReference reference in ScriptDefinition.ReferencedComponents.OrderBy((ScriptObjectReference r) => r.Handle.Ptr))
			{
				if (reference.Handle.Ptr == lastPtr)
				{
					continue;
				}
				reference.Handle.NameChanged += OnHandleNameChanged;
				referencedHandles.Add(reference.Handle);
				lastPtr = reference.Handle.Ptr;
			}
		}

		private void OnHandleNameChanged(object sender, NameChangedEventArgs e)
		{
			// Renaming a referenced component marks the shown script as out of date.
			isModifiedOutside = true;
		}

		private void UnsubscribeReferencedHandles()
		{
			foreach (Handle handle in referencedHandles)
			{
				handle.NameChanged -= OnHandleNameChanged;
			}
			referencedHandles.Clear();
		}

		private void SubscribeEvents()
		{
			// The flag makes repeated calls harmless, so each button and visibility handler is
			// attached once.
			if (eventsSubscribed)
			{
				return;
			}
			eventsSubscribed = true;
			base.Loaded += OnLoaded;
			SaveButton.Click += OnSaveButtonClick;
			DeleteButton.Click += OnDeleteButtonClick;
			base.IsVisibleChanged += OnIsVisibleChanged;
		}

		private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			CheckOutsideModification();
		}

		private void HandleKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key != Key.F6)
			{
				return;
			}
			// F6 saves only in Design mode and then marks the key as handled.
			if (((IDevEnvModeProvider)base.DevEnvModeProvider).Mode != DevEnvMode.Design)
			{
				return;
			}
			SaveChanges();
			e.Handled = true;
		}

		private void PromptReload()
		{
			try
			{
				if (MessageBox.Show(Cognex.Designer.Scripting.IDE.Properties.Resources.TheScriptHasBeenModifiedOutsideOfTheEditorWould, Cognex.Designer.Scripting.IDE.Properties.Resources.Reload, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
				{
					// Yes fetches the definition again and redisplays it, dropping local edits. No
					// keeps the edits, but the finally block still clears the outside-change flag.
					ScriptDefinition = ScriptableObject.GetDefinition(base.Path);
					ShowEditor();
				}
			}
			finally
			{
				isModifiedOutside = false;
				reloadQueued = false;
			}
		}
	}
}
