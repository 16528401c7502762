/*
 * Hosts one document in the IDE and keeps its activation, current-document, selection and title
 * state in step with bound views through PropertyChanged. Setting Subject moves a weak name-change
 * listener to the subject's handle, so renaming the component rebuilds Title. Closing runs from
 * CloseCommand through OnClose into Remove and then the Closed event. Remove clears the command
 * queue, detaches the mode listener, unregisters from the document manager and clears subject and
 * path. Saving and discarding go through ApplyChanges and DiscardChanges, which turn exceptions
 * into false, and virtual hooks let derived editors supply saving, change detection and activation
 * behaviour.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using ICommand = System.Windows.Input.ICommand;

namespace Cognex.Designer.IDE.Documents
{
	public partial class DocumentEditor : UserControl, ICommandQueue, INotifyPropertyChanged
	{
		/// <summary>
		/// Passes null for both collaborators, so CanClose always returns true for an editor built
		/// this way.
		/// </summary>
		public DocumentEditor()
			: this(null, null)
		{
		}

		public DocumentEditor(IDevEnvModeProvider devEnvModeProvider)
			: this(devEnvModeProvider, null)
		{
		}

		/// <summary>
		/// The editor of a document in the IDE's modes; with a view manager, its current view decides
		/// whether the editor may close.
		/// </summary>
		public DocumentEditor(IDevEnvModeProvider devEnvModeProvider, IDevEnvViewManager viewManager)
		{
			this.devEnvModeProvider = devEnvModeProvider;
			this.viewManager = viewManager;
		}

		[field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public event PropertyChangedEventHandler PropertyChanged;

		[field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public event EventHandler Closed;

		public virtual bool CanClose
		{
			get
			{
				IDevEnvViewManager devEnvViewManager = this.viewManager;
				// A null view manager never blocks closing; otherwise CurrentView is dereferenced
				// without a check, so a supplied view manager must always have a current view.
				return devEnvViewManager == null || devEnvViewManager.CurrentView.CanCloseEditor(this);
			}
		}

		public bool ContentChanged
		{
			get
			{
				// Read on each access from the virtual GetHasContentChanged, which is false in the
				// base class; no change notification is raised for this property.
				return this.GetHasContentChanged();
			}
		}

		public string ContentId
		{
			get
			{
				return this.contentId;
			}
			set
			{
				// The event is raised only when the string actually differs, so assigning the same
				// id twice notifies once.
				if (this.contentId != value)
				{
					this.contentId = value;
					this.RaisePropertyChanged("ContentId");
				}
			}
		}

		public IDocumentManager DocumentManager
		{
			get
			{
				return this.documentManager;
			}
			set
			{
				this.documentManager = value;
			}
		}

		public ImageSource IconSource
		{
			get
			{
				return this.iconSource;
			}
			protected set
			{
				this.iconSource = value;
			}
		}

		/// <summary>
		/// Read-only alias of IconSource; setting IconSource raises no PropertyChanged for either
		/// property, so bindings see a new icon only when they re-read it.
		/// </summary>
		public ImageSource Icon
		{
			get
			{
				return this.IconSource;
			}
		}

		public bool IsActive
		{
			get
			{
				return this.isActive;
			}
			set
			{
				// The field is stored before the hook runs, so OnActiveSetInternal and
				// OnInactiveSet already see the new value, and listeners are notified after the
				// hook.
				if (value != this.isActive)
				{
					this.isActive = value;
					if (this.isActive)
					{
						this.OnActiveSetInternal();
					}
					else
					{
						this.OnInactiveSet();
					}
					this.RaisePropertyChanged("IsActive");
				}
			}
		}

		public bool IsCurrentDocument
		{
			get
			{
				return this.isCurrentDocument;
			}
			set
			{
				if (this.isCurrentDocument != value)
				{
					// The hook receives the new value, which is already stored, before
					// PropertyChanged is raised.
					this.isCurrentDocument = value;
					this.OnCurrentDocumentChanged(value);
					this.RaisePropertyChanged("IsCurrentDocument");
				}
			}
		}

		public bool IncludeParentPath
		{
			get
			{
				return this.includeParentPath;
			}
			set
			{
				this.includeParentPath = value;
			}
		}

		/// <summary>
		/// A plain flag with no notification, separate from ContentChanged; nothing in this class
		/// sets it.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				return this.isDirty;
			}
			set
			{
				this.isDirty = value;
			}
		}

		public bool IsSelected
		{
			get
			{
				return this.isSelected;
			}
			set
			{
				if (this.isSelected != value)
				{
					this.isSelected = value;
					this.RaisePropertyChanged("IsSelected");
				}
			}
		}

		public bool IsVisibleInTestMode
		{
			get
			{
				return this.GetIsVisibleInTestMode();
			}
		}

		public string Path
		{
			get
			{
				return this.path;
			}
			set
			{
				this.path = value;
			}
		}

		public IDocumentProvider Provider
		{
			get
			{
				return this.provider;
			}
			set
			{
				this.provider = value;
			}
		}

		public string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				if (this.title != value)
				{
					this.title = value;
					this.RaisePropertyChanged("Title");
				}
			}
		}

		public string TestText
		{
			get
			{
				return this.testText;
			}
			set
			{
				this.testText = value;
			}
		}

		public IApplicationComponent Subject
		{
			get
			{
				return this.subject;
			}
			set
			{
				// OnSubjectChanging runs while the old subject is still stored, so an override can
				// compare old and new. There is no equality check, so assigning the same subject
				// again still swaps the handle listener and rebuilds the title.
				this.OnSubjectChanging(value);
				this.subject = value;
				if (this.subject == null)
				{
					this.SubjectHandle = null;
				}
				else
				{
					this.SubjectHandle = this.subject.Handle;
				}
				this.OnSubjectChanged();
			}
		}

		public CommandQueue Queue
		{
			get
			{
				return this.queue;
			}
		}

		public ICommand CloseCommand
		{
			get
			{
				if (this.closeCommand == null)
				{
					// Created once on first read; CanExecuteClose re-reads CanClose each time the
					// command is queried.
					this.closeCommand = new RelayCommand(new Action<object>(this.ExecuteClose), new Predicate<object>(this.CanExecuteClose));
				}
				return this.closeCommand;
			}
		}

		public ICommand CloseAllButThisCommand
		{
			get
			{
				if (this.closeAllButThisCommand == null)
				{
					this.closeAllButThisCommand = new RelayCommand(new Action<object>(this.ExecuteCloseAllButThis), new Predicate<object>(this.CanExecuteCloseAllButThis));
				}
				return this.closeAllButThisCommand;
			}
		}

		/// <summary>
		/// Any exception from SaveChanges is logged and reported to callers only as false, meaning
		/// "not saved".
		/// </summary>
		public bool ApplyChanges()
		{
			bool flag;
			try
			{
				flag = this.SaveChanges();
			}
			catch (Exception ex)
			{
				// Logged as an error; DiscardChanges, by contrast, swallows its exceptions without
				// logging.
				Logger.ErrorException("SaveChanges failed", ex);
				flag = false;
			}
			return flag;
		}

		public bool DiscardChanges()
		{
			bool flag;
			try
			{
				flag = this.CancelChanges();
			}
			catch (Exception)
			{
				// Any exception from CancelChanges is swallowed without a log entry and reported
				// only as false.
				flag = false;
			}
			return flag;
		}

		public virtual void ForceClose()
		{
			// Routes through CloseCommand so a forced close takes the same OnClose, Remove and
			// Closed path as the user's close command.
			this.CloseCommand.Execute(null);
		}

		public virtual void Remove()
		{
			// Order matters here. Clearing Subject also clears SubjectHandle, which drops the
			// name-change listener. The following UpdateTitle returns early on the null subject,
			// so Title keeps its last text. Path is emptied before the document manager is told to
			// close the document.
			this.Queue.Clear();
			WeakEventManager<IDevEnvModeProvider, DevEnvModeChangedEventArgs>.RemoveHandler(this.DevEnvModeProvider, "ModeChanged", new EventHandler<DevEnvModeChangedEventArgs>(this.OnDevEnvModeChanged));
			this.DocumentManager.RemoveEditor(this);
			this.Subject = null;
			this.Path = "";
			this.DocumentManager.CloseDocument(this);
		}

		public void Activate()
		{
			// IsCurrentDocument is set first, so the deferred check queued by setting IsActive
			// finds it true and OnActiveSet runs.
			this.IsCurrentDocument = true;
			this.IsActive = true;
		}

		protected IDevEnvModeProvider DevEnvModeProvider
		{
			get
			{
				return this.devEnvModeProvider;
			}
			private set
			{
				this.devEnvModeProvider = value;
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "We want this to be overridable")]
		protected virtual void OnActiveSet()
		{
		}

		protected virtual void OnActiveSetInternal()
		{
			// Deferred to Loaded priority so the hook runs after pending layout. When it runs it
			// rechecks IsCurrentDocument only, so an editor that stopped being current in the
			// meantime skips OnActiveSet, even if it is still active.
			base.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(delegate()
			{
				if (this.IsCurrentDocument)
				{
					this.OnActiveSet();
				}
			}));
		}

		[SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "We want this to be overridable")]
		protected virtual void OnInactiveSet()
		{
		}

		[SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "We want this to be overridable")]
		protected virtual void OnCurrentDocumentChanged(bool isCurrent)
		{
		}

		protected virtual bool SaveChanges()
		{
			return true;
		}

		protected virtual bool CancelChanges()
		{
			return true;
		}

		protected virtual bool GetHasContentChanged()
		{
			return false;
		}

		protected virtual bool GetIsVisibleInTestMode()
		{
			return false;
		}

		[SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "We want this to be overridable")]
		protected virtual void OnSubjectChanging(object value)
		{
		}

		[SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "We want this to be overridable")]
		protected virtual void OnSubjectChanged()
		{
			this.UpdateTitle();
		}

		/// <summary>
		/// Content is enabled only in Program mode; content that is not a UIElement is left
		/// untouched.
		/// </summary>
		protected virtual void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
		{
			UIElement uielement = base.Content as UIElement;
			if (uielement != null)
			{
				uielement.IsEnabled = (args.Mode == DevEnvMode.Program);
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "We want this to be overridable")]
		protected virtual void OnClose()
		{
			// Remove runs before Closed is raised, so Closed handlers see an editor already
			// detached from its manager and subject.
			this.Remove();
			this.OnClosed();
		}

		protected virtual void OnClosed()
		{
			// Copying the delegate to a local keeps the null check and the call on the same
			// handler list.
			EventHandler closed = this.Closed;
			if (closed != null)
			{
				closed(this, EventArgs.Empty);
			}
		}

		protected virtual void OnCloseAllButThis()
		{
			// The document manager decides which other editors to close; CanCloseAllButThis always
			// allows it in the base class.
			this.DocumentManager.CloseAllButThis(this);
		}

		protected virtual bool CanCloseAllButThis()
		{
			return true;
		}

		protected virtual void RaisePropertyChanged(string propertyName)
		{
			if (this.PropertyChanged == null)
			{
				return;
			}
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		protected virtual void ComponentHandleNameChanged(object sender, EventArgs e)
		{
			this.UpdateTitle();
		}

		private void ExecuteClose(object parameter)
		{
			this.OnClose();
		}

		private bool CanExecuteClose(object parameter)
		{
			return this.CanClose;
		}

		private void ExecuteCloseAllButThis(object parameter)
		{
			this.OnCloseAllButThis();
		}

		private bool CanExecuteCloseAllButThis(object parameter)
		{
			return this.CanCloseAllButThis();
		}

		private Handle SubjectHandle
		{
			get
			{
				return this.subjectHandle;
			}
			set
			{
				// The old handle is unsubscribed before the new one is subscribed, so at most one
				// name-change subscription exists. WeakEventManager keeps the handle from holding
				// the editor alive.
				if (this.subjectHandle != value)
				{
					if (this.subjectHandle != null)
					{
						WeakEventManager<Handle, NameChangedEventArgs>.RemoveHandler(this.subjectHandle, "NameChanged", new EventHandler<NameChangedEventArgs>(this.ComponentHandleNameChanged));
					}
					this.subjectHandle = value;
					if (this.subjectHandle != null)
					{
						WeakEventManager<Handle, NameChangedEventArgs>.AddHandler(this.subjectHandle, "NameChanged", new EventHandler<NameChangedEventArgs>(this.ComponentHandleNameChanged));
					}
				}
			}
		}

		private void UpdateTitle()
		{
			if (this.Subject == null)
			{
				return;
			}
			string text;
			// For example, with IncludeParentPath set, a parent named "Job", a handle named
			// "Tool1" and Path "Main", Title becomes "Job - Tool1 - Main"; with no parent or an
			// empty Path, those parts and their separators are dropped.
			if (this.IncludeParentPath && this.Subject.Handle.Parent != null)
			{
				text = this.Subject.Handle.Parent.ShortName + " - " + this.Subject.Handle.ShortName;
			}
			else
			{
				text = this.Subject.Handle.ShortName;
			}
			if (string.IsNullOrEmpty(this.Path))
			{
				this.Title = text;
			}
			else
			{
				this.Title = text + " - " + this.Path;
			}
		}

		/// <summary>
		/// Created once with the editor and never replaced; Remove only clears its contents.
		/// </summary>
		private readonly CommandQueue queue = new CommandQueue();

		private Handle subjectHandle;

		private RelayCommand closeAllButThisCommand;

		private ICommand closeCommand;

		private string contentId;

		private bool isActive;

		private bool isSelected;

		private string path;

		private IApplicationComponent subject;

		private string title;

		/// <summary>
		/// One logger shared by every editor instance, used only for SaveChanges failures.
		/// </summary>
		private static readonly ILogger Logger = LogManager.GetLogger(typeof(DocumentEditor));

		private readonly IDevEnvViewManager viewManager;

		private IDocumentManager documentManager;

		private ImageSource iconSource;

		private bool isCurrentDocument;

		private bool includeParentPath;

		private bool isDirty;

		private IDocumentProvider provider;

		private string testText;

		private IDevEnvModeProvider devEnvModeProvider;
	}
}
