/*
 * A WPF user control that serves as the base for document editors docked in an AvalonDock layout.
 * It tracks active, current and selected state and a display title, and shows one application
 * component, the Subject. Setting Subject watches that component's handle for name changes through
 * weak events, so the title is rebuilt from the handle's short names and Path. Closing runs
 * through CloseCommand into Remove, which clears the queue, detaches handlers and hands the editor
 * back to DocumentManager, and then raises Closed. Subclasses change behaviour by overriding the
 * virtual hooks for saving, content changes, test-mode visibility and activation.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using AvalonDock;
using AvalonDock.Layout;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Documents
{
    public partial class DocumentEditor :
        UserControl,
        Internal.ICommandQueue,
        INotifyPropertyChanged
    {
        /// <summary>
        /// A single logger shared by every instance; ApplyChanges uses it to record exceptions
        /// thrown by SaveChanges.
        /// </summary>
        private static readonly ILogger logger_ = LogManager.GetLogger(typeof(DocumentEditor));

        private readonly CommandQueue queue_;

        /// <summary>
        /// The handle whose NameChanged event is currently watched. The Component setter keeps it
        /// in step with Subject, so at most one handle is subscribed at a time.
        /// </summary>
        private Handle component_;
        private bool canClose_;
        private RelayCommand closeAllButThisCommand_;
        private ICommand closeCommand_;
        private string contentId_;
        /// <summary>
        /// Set when Loaded fires while the editor sits in a floating window. The next Loaded then
        /// skips SetFocus once and clears the flag.
        /// </summary>
        private bool invokingModeHandlers_;
        private bool isActive_;
        private bool isCurrentDocument_;
        private bool includeParentPath_;
        private bool isDirty_;
        private bool isSelected_;
        private string path_;
        private IDocumentProvider provider_;
        private string title_;
        private IApplicationComponent value_;
        private IDocumentManager documentManager_;
        private string testText_;
        private ImageSource iconSource_;
        private IDevEnvModeProvider devEnvModeProvider_;

        /// <summary>
        /// Chains to the one-argument constructor, passing null.
        /// </summary>
        public DocumentEditor() : this(null)
        { }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler Closed;

        /// <summary>
        /// Also serves as CloseCommand's CanExecute. PropertyChanged is raised only when the value
        /// actually differs.
        /// </summary>
        public bool CanClose
        {
            get => canClose_;
            set
            {
                if (canClose_ == value)
                {
                    return;
                }

                canClose_ = value;
                RaisePropertyChanged(nameof(CanClose));
            }
        }
        /// <summary>
        /// Recomputed on every read through the virtual GetHasContentChanged, which returns false
        /// in the base class. No change notification is raised for it.
        /// </summary>
        public bool ContentChanged => GetHasContentChanged();

        public string ContentId
        {
            get => contentId_;
            set
            {
                if (contentId_ != value)
                {
                    contentId_ = value;
                    RaisePropertyChanged(nameof(ContentId));
                }
            }
        }

        /// <summary>
        /// A plain field with no notification. Remove, OnCloseAllButThis and the Loaded handler all
        /// dereference it, so it must be set before any of them runs.
        /// </summary>
        public IDocumentManager DocumentManager
        {
            get => documentManager_;
            set => documentManager_ = value;
        }

        /// <summary>
        /// Gets the icon of the document.
        /// </summary>
        public ImageSource IconSource
        {
            get => iconSource_;
            protected set => iconSource_ = value;
        }

        /// <summary>
        /// Gets the icon of the document.
        /// </summary>
        public ImageSource Icon => IconSource;

        /// <summary>
        /// Gets or sets whether the editor has focus.
        /// </summary>
        public bool IsActive
        {
            get => isActive_;
            // The hooks run after the field is updated and before the notification, so overrides
            // already see the new value. Assigning the current value does nothing.
            set
            {
                if (isActive_ == value)
                {
                    return;
                }

                isActive_ = value;

                if (isActive_)
                {
                    OnActiveSet();
                }
                else
                {
                    OnInactiveSet();
                }

                RaisePropertyChanged(nameof(IsActive));
            }
        }

        public bool IsCurrentDocument
        {
            get => isCurrentDocument_;
            // OnCurrentDocumentChanged receives the new value and runs before PropertyChanged is
            // raised.
            set
            {
                if (isCurrentDocument_ == value)
                {
                    return;
                }

                isCurrentDocument_ = value;
                OnCurrentDocumentChanged(value);
                RaisePropertyChanged(nameof(IsCurrentDocument));
            }
        }

        /// <summary>
        /// Read only in UpdateTitle. Changing it leaves Title as it is until the subject or the
        /// handle's name changes again.
        /// </summary>
        public bool IncludeParentPath
        {
            get => includeParentPath_;
            set => includeParentPath_ = value;
        }

        /// <summary>
        /// A plain flag with no notification, and nothing in this class ties it to ContentChanged.
        /// </summary>
        public bool IsDirty
        {
            get => isDirty_;
            set => isDirty_ = value;
        }

        /// <summary>
        /// Gets or sets whether the document is selected.
        /// </summary>
        public bool IsSelected
        {
            get => isSelected_;
            set
            {
                if (isSelected_ == value)
                {
                    return;
                }

                isSelected_ = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// Gets whether the editor wants to be displayed in the test tool.
        /// </summary>
        public bool IsVisibleInTestMode => GetIsVisibleInTestMode();

        /// <summary>
        /// Also read by UpdateTitle, where a non-empty path is appended to the title. Remove resets
        /// it to "".
        /// </summary>
        public string Path
        {
            get => path_;
            set => path_ = value;
        }

        public IDocumentProvider Provider
        {
            get => provider_;
            set => provider_ = value;
        }

        public string Title
        {
            get => title_;
            set
            {
                if (title_ == value)
                {
                    return;
                }

                title_ = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Gets or sets the text that is added to the editors name in the test tool.
        /// </summary>
        public string TestText
        {
            get => testText_;
            set => testText_ = value;
        }

        /// <summary>
        /// Gets or sets the value in view.
        /// </summary>
        public IApplicationComponent Subject
        {
            get => value_;
            // OnSubjectChanging receives the new value while value_ still holds the old one. The
            // handle subscription is then switched, and OnSubjectChanged runs, which in the base
            // class rebuilds the title. There is no equality check, so assigning the same subject
            // reruns both hooks and raises no PropertyChanged.
            set
            {
                OnSubjectChanging(value);
                value_ = value;

                if (value_ == null)
                {
                    Component = null;
                }
                else
                {
                    Component = value_.Handle;
                }

                OnSubjectChanged();
            }
        }

        public CommandQueue Queue => queue_;

        public ICommand CloseCommand
        {
            // Created on first read and reused afterwards. Its CanExecute simply returns CanClose.
            get
            {
                if (closeCommand_ == null)
                {
                    closeCommand_ = new RelayCommand(
                        a => OnClose(),
                        a => CanClose);
                }

                return closeCommand_;
            }
        }

        public ICommand CloseAllButThisCommand
        {
            // Created lazily and cached in the same way as CloseCommand.
            get
            {
                if (closeAllButThisCommand_ == null)
                {
                    closeAllButThisCommand_ = new RelayCommand(
                        a => OnCloseAllButThis(),
                        a => CanCloseAllButThis());
                }
                return closeAllButThisCommand_;
            }
        }

        /// <summary>
        /// Any exception from SaveChanges is logged and reported as false.
        /// </summary>
        public bool ApplyChanges()
        {
            // Returns SaveChanges' own result, which is always true in the base class.
            try
            {
                return SaveChanges();
            }
            catch (Exception ex)
            {
                logger_.ErrorException("SaveChanges failed", ex);
                return false;
            }
        }

        public virtual void ForceClose()
        {
            // Goes through the same command as the UI, so the OnClose path of Remove followed by
            // Closed runs.
            CloseCommand.Execute(null);
        }

        /// <summary>
        /// Sets the keyboard focus to the editor control.
        /// </summary>
        /// <remarks>
        /// If you override this method you should still call the base class version.
        /// </remarks>
        public virtual void SetFocus()
        {
            // Focus returns true only if this control actually took focus. Focus is then moved to
            // the last focusable element in the traversal order.
            if (Focus())
            {
                this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Last));
            }
        }

        public virtual void Remove()
        {
            // Pending commands are cleared and event handlers detached before the editor leaves
            // the manager, so nothing fires into a half-removed editor.
            Queue.Clear();
            WeakEventManager<IDevEnvModeProvider, DevEnvModeChangedEventArgs>.RemoveHandler(DevEnvModeProvider, nameof(IDevEnvModeProvider.DevEnvModeChanged), OnDevEnvModeChanged);
            Loaded -= new RoutedEventHandler(DocumentEditor_Loaded);

            DocumentManager.RemoveEditor(this);
            // Clearing Subject calls both subject hooks and sets Component to null, which removes
            // the NameChanged handler. UpdateTitle returns early on null, so Title keeps its last
            // text.
            Subject = null;
            Path = "";
            DocumentManager.CloseDocument(this);
        }

        public void Activate()
        {
            // IsActive is set first, so OnActiveSet runs before OnCurrentDocumentChanged.
            IsActive = true;
            IsCurrentDocument = true;
        }

        private Handle Component
        {
            get => component_;
            set
            {
                // When the handle is unchanged there is nothing to resubscribe. The weak handlers
                // mean the handle's event does not keep this editor alive.
                if (component_ == value)
                {
                    return;
                }

                if (component_ != null)
                {
                    WeakEventManager<Handle, NameChangedEventArgs>.RemoveHandler(component_, nameof(Handle.NameChanged), ComponentHandleNameChanged);
                }

                component_ = value;

                if (component_ != null)
                {
                    WeakEventManager<Handle, NameChangedEventArgs>.AddHandler(component_, nameof(Handle.NameChanged), ComponentHandleNameChanged);
                }
            }
        }

        protected IDevEnvModeProvider DevEnvModeProvider
        {
            get => devEnvModeProvider_;
            private set => devEnvModeProvider_ = value;
        }

        protected virtual void OnActiveSet()
        { }

        protected virtual void OnInactiveSet()
        { }

        protected virtual void OnCurrentDocumentChanged(bool isCurrent)
        { }

        /// <summary>
        /// In the base class, having nothing to save counts as success.
        /// </summary>
        protected virtual bool SaveChanges()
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

        protected virtual void OnSubjectChanging(object value)
        { }

        protected virtual void OnSubjectChanged()
        {
            UpdateTitle();
        }

        /// <summary>
        /// Occurs when the DevEnv mode changed.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="args">Event arguments.</param>
        protected virtual void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Only the control's Content is affected. It is enabled only in Program mode, and
            // every other mode disables it. Content that is not a UIElement is left alone.
            if (Content is UIElement element)
            {
                element.IsEnabled = (args.Mode == DevEnvMode.Program);
            }
        }
      
        protected virtual void OnClose()
        {
            // Remove runs before Closed, so listeners see an editor already detached from the
            // manager.
            Remove();
            OnClosed();
        }

        protected virtual void OnClosed()
        {
            // A local copy of the delegate is taken so that a handler unsubscribing between the
            // check and the call cannot cause a null invocation.
            var handler = Closed;
            if (handler == null)
            {
                return;
            }

            handler(this, EventArgs.Empty);
        }

        protected virtual void OnCloseAllButThis()
        {
            DocumentManager.CloseAllButThis(this);
        }

        protected virtual bool CanCloseAllButThis()
        {
            return true;
        }

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Any rename of the watched handle rebuilds the title.
        /// </summary>
        protected virtual void ComponentHandleNameChanged(object sender, EventArgs e)
        {
            UpdateTitle();
        }

        private void UpdateTitle()
        {
            if (Subject == null)
            {
                return;
            }

            string title;

            // For example, with IncludeParentPath set, parent "Cam1", handle "Tool" and Path
            // "Job", the result is "Cam1 - Tool - Job". With an empty Path it is "Cam1 - Tool".
            // This code assumes Subject.Handle is not null.
            if (IncludeParentPath && (Subject.Handle.Parent != null))
            {
                title = Subject.Handle.Parent.ShortName + " - " + Subject.Handle.ShortName;
            }
            else
            {
                title = Subject.Handle.ShortName;
            }

            if (!string.IsNullOrEmpty(Path))
            {
                Title = title + " - " + Path;
            }
            else
            {
                Title = title;
            }
        }

        private void DocumentEditor_Loaded(object aSender,
            RoutedEventArgs aArgs)
        {
            // A missing docking manager or layout is treated the same as having no floating
            // windows.
            var floatingWindows = DocumentManager.DockingManager?.Layout?.FloatingWindows;

            // Looks only at the direct children of each floating window, for a LayoutDocument
            // whose Content is this sender.
            if (floatingWindows != null &&
                floatingWindows.Any(floatingWindow => floatingWindow.Children.Any(layoutElement =>
                    aSender is DocumentEditor editor &&
                    layoutElement is LayoutDocument document &&
                    document.Content == editor)))
            {
                invokingModeHandlers_ = true;
                return;
            }

            // A normal load takes focus. The first load after a floating-window load skips
            // focusing once.
            if (!invokingModeHandlers_)
            {
                SetFocus();
            }
            else
            {
                invokingModeHandlers_ = false;
            }
        }
    }
}
