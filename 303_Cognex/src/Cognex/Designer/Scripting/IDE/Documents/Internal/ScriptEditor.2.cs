/*
 * Hosts one reusable script editor for the script at Path on a scriptable subject, and adds
 * toolbars, change tracking, saving and encryption. Setting Subject unhooks protection events from
 * the old subject and hooks the new one. It then runs LoadSubject → Reload → ResetToContents,
 * which configures the injected editor and installs it as Editor; Path is read during that load,
 * so it should be set before Subject. ScriptsModified events and renames of referenced handles set
 * subjectModifiedOutsideEditor. When the control becomes visible, that flag triggers a queued
 * reload prompt. SaveChanges compiles through Editor.Save under the processing flag and
 * re-encrypts the script when the subject is protected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using Action = System.Action;
using System.Linq;
using System.Security;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Internal.ScriptTextEditorToolBar;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;
using ScriptEditorToolBarUi;
using Cognex.Launcher.Sdk.Internal;

namespace Cognex.Designer.Scripting.IDE.Documents.Internal;

public partial class ScriptEditor : UserControl, INotifyPropertyChanged, IDisposable
{
	/// <summary>
	/// Read only by the F6 handler, which saves only in Program mode.
	/// </summary>
	private readonly IDevEnvModeProvider modeProvider;

	/// <summary>
	/// The single injected editor instance; ResetToContents reconfigures it for the current subject
	/// and path on every reload instead of creating a new one.
	/// </summary>
	private readonly ScriptEditorBase scriptEditor;

	private readonly IEnumerable<IScriptEditorExtensionToolbarProvider> extensions;

	/// <summary>
	/// Handles whose NameChanged is currently subscribed, kept so UnsubscribeHandles can detach
	/// them before ReferenceTracking subscribes again.
	/// </summary>
	private readonly List<Handle> subscriptionHandles = new List<Handle>();

	/// <summary>
	/// Guards InitializeComp so the button and visibility handlers are wired only once.
	/// </summary>
	private bool constructed;

	/// <summary>
	/// Object whose ScriptsModified event is subscribed; AttachSubject keeps it equal to Subject.
	/// </summary>
	private IScriptableObject observedObject;

	private ScriptEditorBase editor;

	/// <summary>
	/// Starts true so an editor that has not saved yet reports success.
	/// </summary>
	private bool compileResult = true;

	private string currentMessage;

	/// <summary>
	/// Set by outside script changes and handle renames; cleared after a successful save or after
	/// the reload prompt. While set, HasContentChanged is true.
	/// </summary>
	private bool subjectModifiedOutsideEditor;

	/// <summary>
	/// Set while a reload prompt is waiting on the dispatcher, so repeated visibility changes do
	/// not queue a second prompt.
	/// </summary>
	private bool reloadQueued;

	/// <summary>
	/// True during Editor.Save, so the save's own ScriptsModified event is not counted as an
	/// outside change.
	/// </summary>
	private bool processing;

	/// <summary>
	/// Password used to encrypt on save and to restore encrypted content; set by the Password
	/// setter or by a protection change.
	/// </summary>
	private SecureString password;

	private IScriptDefinition currentDefinition;

	private IScriptableObject subject;

	private EventHandler scriptDefinitionChanged;

	private PropertyChangedEventHandler propertyChanged;

	private IScriptableObject scriptableObject;

	public ScriptEditor(IDevEnvModeProvider modeProvider, ScriptEditorBase scriptEditor, IEnumerable<IScriptEditorExtensionToolbarProvider> extensions)
	{
		// Must run before InitializeComp, which hooks SaveButton and DeleteButton created by the
		// markup.
		InitializeComponent();
		this.modeProvider = modeProvider;
		this.scriptEditor = scriptEditor;
		this.extensions = extensions;
		InitializeComp();
		// handledEventsToo is true, so F6 still reaches this handler when a child control has
		// already marked the key handled.
		AddHandler(PreviewKeyDownEvent, new KeyEventHandler(UserControl_PreviewKeyDown), true);
	}

	public event EventHandler ScriptDefinitionChanged
	{
		add
		{
			// Lock-free add: combine with the delegate just read, and retry if another thread
			// replaced the field before the compare-exchange.
			EventHandler eventHandler = scriptDefinitionChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref scriptDefinitionChanged, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler eventHandler = scriptDefinitionChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref scriptDefinitionChanged, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
	}

	/// <summary>
	/// Same lock-free compare-exchange pattern as ScriptDefinitionChanged.
	/// </summary>
	public event PropertyChangedEventHandler PropertyChanged
	{
		add
		{
			PropertyChangedEventHandler propertyChangedEventHandler = propertyChanged;
			PropertyChangedEventHandler propertyChangedEventHandler2;
			do
			{
				propertyChangedEventHandler2 = propertyChangedEventHandler;
				PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
				propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref propertyChanged, value2, propertyChangedEventHandler2);
			}
			while (propertyChangedEventHandler != propertyChangedEventHandler2);
		}
		remove
		{
			PropertyChangedEventHandler propertyChangedEventHandler = propertyChanged;
			PropertyChangedEventHandler propertyChangedEventHandler2;
			do
			{
				propertyChangedEventHandler2 = propertyChangedEventHandler;
				PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
				propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref propertyChanged, value2, propertyChangedEventHandler2);
			}
			while (propertyChangedEventHandler != propertyChangedEventHandler2);
		}
	}

	public IScriptDefinition CurrentDefinition
	{
		get
		{
			return currentDefinition;
		}
		// Moves the ReferencedComponentsChanged subscription to the new definition and rebuilds
		// the handle subscriptions; null leaves nothing subscribed.
		set
		{
			if (currentDefinition != null)
			{
				currentDefinition.ReferencedComponentsChanged -= CurrentDefinition_ReferencedComponentsChanged;
			}
			currentDefinition = value;
			ReferenceTracking();
			if (currentDefinition != null)
			{
				currentDefinition.ReferencedComponentsChanged += CurrentDefinition_ReferencedComponentsChanged;
			}
		}
	}

	public IScriptableObject ScriptableObject
	{
		get
		{
			return scriptableObject;
		}
		set
		{
			scriptableObject = value;
		}
	}

	public ScriptEditorBase Editor
	{
		get
		{
			return editor;
		}
		set
		{
			// ResetToContents assigns the same instance on every reload, so this early return
			// prevents DefinitionChanged from being subscribed twice.
			if (editor == value)
			{
				return;
			}
			if (editor != null)
			{
				editor.DefinitionChanged -= HandleDefinitionChanged;
			}
			editor = value;
			if (editor != null)
			{
				editor.DefinitionChanged += HandleDefinitionChanged;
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
			RaisePropertyChanged("CompileResult");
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
			RaisePropertyChanged("CurrentMessage");
		}
	}

	public string Path { get; set; }

	public IScriptableObject Subject
	{
		get
		{
			return subject;
		}
		// Order matters: unhook protection from the old subject, assign, then attach, which either
		// loads the new subject or clears the view for null.
		set
		{
			DetachSubject();
			subject = value;
			AttachSubject();
		}
	}

	public bool HasContentChanged
	{
		get
		{
			// A pending outside change counts as a change even when the editor text is unchanged;
			// a null Editor counts as unchanged.
			if (subjectModifiedOutsideEditor)
			{
				return true;
			}
			ScriptEditorBase scriptEditor = Editor;
			return scriptEditor?.HasChanged() ?? false;
		}
	}

	public SecureString Password
	{
		set
		{
			password = value;
		}
	}

	private IScriptableObject ObservedObject
	{
		get
		{
			return observedObject;
		}
		set
		{
			if (observedObject != value)
			{
				if (observedObject != null)
				{
					observedObject.ScriptsModified -= ScriptableObject_ScriptsModified;
				}
				observedObject = value;
				if (observedObject != null)
				{
					observedObject.ScriptsModified += ScriptableObject_ScriptsModified;
				}
			}
		}
	}

	private IEncryptableScriptDefinition EncryptableDefinition
	{
		get
		{
			// Looked up afresh on each read; null when there is no observed object or the
			// definition at Path is not encryptable.
			return ObservedObject?.GetDefinition(Path) as IEncryptableScriptDefinition;
		}
	}

	private bool IsSubjectProtected
	{
		get
		{
			IProtectable protectable = Subject as IProtectable;
			return protectable != null && protectable.IsProtected;
		}
	}

	public void Reload()
	{
		// Dereferences ScriptableObject, so a subject must already be loaded.
		CurrentDefinition = ScriptableObject.GetDefinition(Path);
		ResetToContents();
	}

	public bool SaveChanges()
	{
		try
		{
			CurrentMessage = Editor.ProcessingStateText;
			// Lets the UI show the processing text before the blocking save.
			WpfApplication.DoEvents();
			processing = true;
			// Set false first, so if Save throws, the finally block still reports failure before
			// the exception propagates.
			CompileResult = false;
			CompileResult = Editor.Save();
			if (IsSubjectProtected)
			{
				// For a protected subject, the stored definition is encrypted with the password
				// and its content is then restored with the same password; each step is skipped
				// when the lookup by Path returns null.
				IEncryptableScriptDefinition encryptableScriptDefinition = EncryptableDefinition;
				if (encryptableScriptDefinition != null)
				{
					((IEncryptable)encryptableScriptDefinition).Encrypt(SecureStrings.ToInsecureString(password));
				}
				IEncryptableScriptDefinition encryptableScriptDefinition2 = EncryptableDefinition;
				encryptableScriptDefinition2?.RestoreContent(SecureStrings.ToInsecureString(password));
			}
		}
		finally
		{
			processing = false;
			if (CompileResult)
			{
				// A successful save supersedes any pending outside change, so no reload prompt
				// follows.
				subjectModifiedOutsideEditor = false;
				CurrentMessage = Editor.SuccesfulProcessingText;
			}
			else
			{
				CurrentMessage = Editor.ProcessingFailedText;
			}
		}
		return CompileResult;
	}

	public bool CanClose(string title)
	{
		// Closing is allowed outright without changes. Cancel blocks it, and DontSave clears this
		// editor's project errors and closes. Any other answer closes only if the save compiles.
		if (!HasContentChanged)
		{
			return true;
		}
		SaveDialogResult saveDialogResult = UnsavedChangesDialog.ShowUnsavedChanges(new string[1] { title });
		if (saveDialogResult == SaveDialogResult.Cancel)
		{
			return false;
		}
		if (saveDialogResult == SaveDialogResult.DontSave)
		{
			ProjectErrors.ClearErrors(this.Editor.ID);
			return true;
		}
		return SaveChanges();
	}

	public void CheckForOutsideModification()
	{
		// Prompts only when visible, an outside change is pending and no prompt is queued yet.
		if (!IsVisible || !subjectModifiedOutsideEditor || reloadQueued)
		{
			return;
		}
		reloadQueued = true;
		BeginPromptForReload();
	}

	public void Dispose()
	{
		// Nulling Editor, CurrentDefinition and ObservedObject runs their setters, which detach
		// DefinitionChanged, ReferencedComponentsChanged and ScriptsModified.
		Editor = null;
		CurrentDefinition = null;
		UnsubscribeHandles();
		if (Subject is IProtectable protectable)
		{
			protectable.ProtectionChanged -= Protectable_ProtectionChanged;
		}
		ObservedObject = null;
	}

	protected virtual void RemoveScript()
	{
		Editor.Remove();
		// After removing the script, closes the open editor for this subject and path through the
		// document manager.
		Locator.Current.GetInstance<IDocumentManager>(null).CloseEditor(Subject, Path);
	}

	protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
	{
		propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	private void InitializeScriptToolbars()
	{
		// The built-in toolbar is added first; extension toolbars follow only when their provider
		// Supports this editor, and null toolbars are skipped.
		AddScriptToolbar(new ScriptEditorToolBarControl(new ScriptTextEditorToolBarViewModel(this)));
		foreach (IScriptEditorExtensionToolbarProvider item in extensions.Where((IScriptEditorExtensionToolbarProvider a) => a.Supports(this)))
		{
			ToolBar toolBar = item.GetToolBar(this);
			if (toolBar != null)
			{
				AddScriptToolbar(toolBar);
			}
		}
	}

	private void AddScriptToolbar(ToolBar a)
	{
		ScriptEditorTopHeader.ToolBars.Add(a);
		if (a is IKeyboardShortcutProvider keyboardShortcutProvider)
		{
			foreach (Action<object, KeyEventArgs> keyPressHandler in keyboardShortcutProvider.KeyPressHandlers)
			{
				// Rebuilds each shortcut Action as a KeyEventHandler from the same target and
				// method, so it can be registered as a routed handler that also sees handled keys.
				AddHandler(PreviewKeyDownEvent, Delegate.CreateDelegate(typeof(KeyEventHandler), keyPressHandler.Target, keyPressHandler.Method), true);
			}
		}
	}

	private void DispseScriptToolbar()
	{
		// Copied with ToArray so the collection can be modified in the loop; every toolbar except
		// the first is removed and its shortcut handlers unhooked.
		ToolBar[] array = ScriptEditorTopHeader.ToolBars.Skip(1).ToArray();
		ToolBar[] array2 = array;
		for (int i = 0; i < array2.Length; i++)
		{
			ScriptEditorTopHeader.ToolBars.Remove(array2[i]);
			if (array2[i] is IKeyboardShortcutProvider keyboardShortcutProvider)
			{
				foreach (Action<object, KeyEventArgs> keyPressHandler in keyboardShortcutProvider.KeyPressHandlers)
				{
					// Builds the delegate from the same target and method used in
					// AddScriptToolbar.
					RemoveHandler(PreviewKeyDownEvent, Delegate.CreateDelegate(typeof(KeyEventHandler), keyPressHandler.Target, keyPressHandler.Method));
				}
			}
		}
	}

	private void BeginPromptForReload()
	{
		// Queued on the dispatcher rather than shown inline, so the dialog opens after the current
		// event finishes.
		base.Dispatcher.BeginInvoke(new Action(PromptForReload), Array.Empty<object>());
	}

	private void PromptForReload()
	{
		try
		{
			if (MessageBox.Show(global::Cognex.Designer.Scripting.IDE.Properties.Resources.TheScriptHasBeenModifiedOutsideOfTheEditorWould, global::Cognex.Designer.Scripting.IDE.Properties.Resources.Reload, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
			{
				Reload();
			}
		}
		finally
		{
			// Cleared whether the user answers Yes or No or the reload throws, so a declined
			// reload is not asked again until another outside change.
			subjectModifiedOutsideEditor = false;
			reloadQueued = false;
		}
	}

	private void AttachSubject()
	{
		if (Subject is IProtectable protectable)
		{
			protectable.ProtectionChanged += Protectable_ProtectionChanged;
		}
		// ObservedObject follows Subject; old handle subscriptions are dropped before loading,
		// since Reload rebuilds them through CurrentDefinition.
		ObservedObject = Subject;
		UnsubscribeHandles();
		if (Subject == null)
		{
			// With no subject, the editor is detached from the host and every toolbar but the
			// first is removed.
			scriptEditor.ScriptableObject = null;
			editorContent.Child = null;
			DispseScriptToolbar();
		}
		else
		{
			LoadSubject();
			InitializeScriptToolbars();
		}
	}

	/// <summary>
	/// Undoes what AttachSubject subscribed to, before the subject changes.
	/// </summary>
	private void DetachSubject()
	{
		if (Subject is IProtectable protectable)
		{
			protectable.ProtectionChanged -= Protectable_ProtectionChanged;
		}
	}

	private void Protectable_ProtectionChanged(object sender, ProtectionChangedEventArgs args)
	{
		// Keeps a secure copy of the new password, or null when protection is removed; a non-null
		// password also restores the encrypted definition's content.
		this.password = args.Password == null ? null : SecureStrings.ToSecureString(args.Password);
		if (args.Password != null)
		{
			IEncryptableScriptDefinition obj = EncryptableDefinition;
			obj?.RestoreContent(args.Password);
		}
	}

	private void CurrentDefinition_ReferencedComponentsChanged(object sender, EventArgs e)
	{
		ReferenceTracking();
	}

	private void LoadSubject()
	{
		ScriptableObject = Subject;
		Reload();
	}

	private void ResetToContents()
	{
		ScriptEditorBase editorBase = scriptEditor;
		editorBase.ScriptableObject = ScriptableObject;
		editorBase.Path = Path;
		editorBase.Definition = CurrentDefinition;
		// Resolves the script point for Path from the subject's script points.
		editorBase.ScriptPoint = ScriptablePointExtensions.GetScriptPoint(ScriptableObject.ScriptPoints, Path);
		editorContent.Child = editorBase;
		Editor = editorBase;
		Editor.Update();
		HeaderTextBox.Text = Editor.Header;
		// Listeners are told only after the editor has been updated and the header text copied.
		this.scriptDefinitionChanged?.Invoke(this, new EventArgs());
	}

	private void SaveButton_Click(object sender, RoutedEventArgs e)
	{
		SaveChanges();
	}

	private void ScriptableObject_ScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
	{
		// Only an Attach event for this script, with Path compared case-insensitively, and not
		// during this editor's own save, counts as an outside change.
		if (string.Compare(e.ScriptID, Path, StringComparison.OrdinalIgnoreCase) == 0
			&& e.Action == ScriptReferenceModifiedEventArgs.ActionType.Attach // the collection reports a replaced script as a new Attach
			&& !processing)
		{
			subjectModifiedOutsideEditor = true;
		}
	}

	private void DeleteButton_Click(object sender, RoutedEventArgs e)
	{
		if (MessageBoxHelper.ShowQuestion(global::Cognex.Designer.Scripting.IDE.Properties.Resources.AreYouSureYouWishToDeleteThisScript, global::Cognex.Designer.Scripting.IDE.Properties.Resources.DeleteScript) == MessageBoxResult.Yes)
		{
			RemoveScript();
		}
	}

	private void HandleDefinitionChanged(object sender, EventArgs e)
	{
		// Going through the setter also rebuilds the handle name tracking for the new definition.
		CurrentDefinition = editor.Definition;
		this.scriptDefinitionChanged?.Invoke(this, new EventArgs());
	}

	private void ReferenceTracking()
	{
		UnsubscribeHandles();
		if (CurrentDefinition != null)
		{
			// References are sorted by Ptr so duplicates are adjacent, and num remembers the last
			// Ptr subscribed. For Ptrs 3, 3, 7, handles 3 and 7 are subscribed once each. The
			// first handle is subscribed unless its Ptr is -1.
			int num = -1;
			foreach (ScriptObjectReference item in from reference in CurrentDefinition.ReferencedComponents
				orderby reference.Handle.Ptr
				select reference)
			{
				if (item.Handle.Ptr != num)
				{
					item.Handle.NameChanged += Handle_NameChanged;
					subscriptionHandles.Add(item.Handle);
					num = item.Handle.Ptr;
				}
			}
		}
	}

	private void Handle_NameChanged(object sender, NameChangedEventArgs e)
	{
		// A rename of a referenced component marks the script as changed outside the editor, which
		// leads to a reload prompt when the control is visible.
		subjectModifiedOutsideEditor = true;
	}

	private void UnsubscribeHandles()
	{
		foreach (Handle subscriptionHandle in subscriptionHandles)
		{
			subscriptionHandle.NameChanged -= Handle_NameChanged;
		}
		subscriptionHandles.Clear();
	}

	private void InitializeComp()
	{
		if (constructed)
		{
			return;
		}
		constructed = true;
		SaveButton.Click += SaveButton_Click;
		DeleteButton.Click += DeleteButton_Click;
		base.IsVisibleChanged += UserControl_IsVisibleChanged;
	}

	private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
		CheckForOutsideModification();
	}

	private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
	{
		// F6 saves only in Program mode, and marks the key handled only when it saves.
		if (e.Key != Key.F6)
		{
			return;
		}
		if (modeProvider.Mode != DevEnvMode.Program)
		{
			return;
		}
		SaveChanges();
		e.Handled = true;
	}
}
