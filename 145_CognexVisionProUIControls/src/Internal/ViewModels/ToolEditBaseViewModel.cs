/*
 * Base view model for a tool's edit control: it exposes toolbar buttons and commands to run,
 * reset, open and save the tool, and keeps a status bar and a tree of records in step with it.
 * Toolbar button models are built in the constructor around relay commands whose can-execute
 * checks mostly depend on SubjectInUse. A derived class can swap any file or run command for its
 * own action through the delegate properties. When the subject changes, runs, or raises a change
 * event, the status bar, the current and last-run records and the combined TopRecord are rebuilt
 * and pushed to the local and floating displays. Dispose detaches from the subject and closes
 * every window this class opened.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Rbbt;
using MivaNix;
using EventArgs = System.EventArgs;
using MivaNix.Implementation;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.VisionProUI.Controls.Internal.Controls;
using Cognex.VisionProUI.Controls.Internal.Models;
using Cognex.VisionProUI.Controls.Internal.Utils;
using Cognex.VisionProUI.Controls.Properties;
using Cognex.VisionProUI.Implementation.Internal;
using Microsoft.Win32;
using RelayCommand = Cognex.VisionProUI.Controls.Internal.Models.RelayCommand;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    /// <summary>
    /// Derived classes must supply EditControlName, HelpXml and GetToolResult. T is the tool type
    /// being edited, and its Ran event drives the status bar.
    /// </summary>
    public abstract class ToolEditBaseViewModel<T> : EditBaseViewModel<T>, IToolEditViewModel<T>, ISubjectEventListener,
        IDisposable, IElectricViewModel, INotifyPropertyChanged, ITooltipServiceSupporter
        where T : class, ITool, IChangedEvent
    {
        /// <summary>
        /// Raised by BrowseToFile each time a file dialog is confirmed and Filename has been
        /// updated.
        /// </summary>
        public event EventHandler FilenameChanged;
        /// <summary>
        /// Raised by ReplaceSubject after the new subject is set, carrying the cause and the old
        /// and new subjects.
        /// </summary>
        public event EventHandler SubjectReplaced;
        // The general relay command to open the context menu of cog tool edit control.
        public RelayCommand OpenContextMenu { get; }

        // The relay command of help for cog tool edit control
        public RelayCommand HelpCommand { get; }

        // The relay command of object editor for cog tool edit control
        public RelayCommand ObjectEditor { get; }

        /// <summary>
        /// Display name last computed by UpdateToolNameEverywhere: the tool's name, or its type
        /// name when the name is empty.
        /// </summary>
        private string _mCachedToolName = "";

        #region Status bar
        /// <summary>
        /// The status bar values start as "0ms" and empty strings, and UpdateStatusBar overwrites
        /// them in the constructor and after every run or subject change.
        /// </summary>
        private string _runStatusProcessingTime = "0ms";
        private string _runStatusTotalTime = "0ms";
        private string _runStatusMessage = "";
        private string _runStatusMessageTip = "";
        private string _runStatusTip = "";
        private string _runStatusIconPath = "";
        #endregion

        /// <summary>
        /// Creates a Pack URI for an image located in this assembly.
        /// </summary>
        /// <param name="fileName">Name of the image file</param>
        /// <returns>The Pack URI</returns>
        protected static string CreateImageUri(string fileName)
        {
            // Prefixes the file name with the pack URI of this assembly's Images folder, so the
            // image must be compiled into the assembly as a resource.
            return "pack://application:,,,/Cognex.VisionProUI.Controls;Component/Images/" + fileName;
        }

        /// <summary>
        /// Creates a Pack URI for an image located in this assembly.
        /// </summary>
        /// <param name="fileName">Name of the image file</param>
        /// <returns>The Pack URI</returns>
        protected static string CreateResourcesImageUri(string fileName)
        {
            // Same as CreateImageUri, but points at the Resources folder instead of Images.
            return "pack://application:,,,/Cognex.VisionProUI.Controls;Component/Resources/" + fileName;
        }

        /// <summary>
        /// Optional owner window. ShowErrorDialog uses it as the parent of its message box when
        /// set.
        /// </summary>
        public Window Window { get; set; }

        /// <summary>
        /// Path last chosen in an open or save dialog. Save and SaveMinimumTool write back to it,
        /// and BrowseToFile starts its dialog in its directory. It stays empty until the first
        /// dialog is confirmed.
        /// </summary>
        public string Filename { get; private set; } = "";
        public Visual Visual { get; set; }

        public ToolEditBaseViewModel()
        {
            // Fills the status bar from the current subject's run status. A missing subject or run
            // status gives "0ms" times and no icon.
            UpdateStatusBar();

            // Help reuses the context-menu opener, so clicking the help button opens the menu
            // built from the help file. Unlike the other file commands, it stays enabled while
            // SubjectInUse is true.
            HelpCommand = new RelayCommand(o => OnOpenContextMenuClick(o), o => true);
            OpenContextMenu = new RelayCommand(o => OnOpenContextMenuClick(o), o => !SubjectInUse);

            // Default Run command. It calls the subject's own Run and is disabled when there is no
            // subject or SubjectInUse is true. Setting RunDelegate replaces it.
            Run = new RelayCommand(o => Subject.Run(), o => Subject != null && !SubjectInUse);
            IsLocalDisplayVisible = true;

            ShowFloatingDisplay = new RelayCommand(o => OnShowFloatingDisplayClick(), o => true);

            Open = new RelayCommand(o => OnOpenClick(), o => !SubjectInUse);
            Save = new RelayCommand(o => OnSaveClick(), o => !SubjectInUse);
            SaveAs = new RelayCommand(o => OnSaveAsClick(), o => !SubjectInUse);

            Reset = new RelayCommand(o => OnResetClick(), o => !SubjectInUse);
            Help = new RelayCommand(o => { }, o => true);

            // Toggles the object editor window: the first execution opens it and the next one
            // closes it.
            ObjectEditor = new RelayCommand(o => HandleObjectEditor(), o => Subject != null && !SubjectInUse);

            SaveMinimumTool = new RelayCommand(o => OnSaveMinimumToolClick(), o => !SubjectInUse);
            SaveMinimumToolAs = new RelayCommand(o => OnSaveMinimumToolAsClick(), o => !SubjectInUse);

            // TopRecord is only created at run time. In the designer it stays null.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                TopRecord = new Record();
            }

            ToolBarItems = new ObservableCollection<ToolBarItemBaseViewModel>();

            RunToolBarButton = new ToolBarButtonViewModel
            {
                Command = Run,
                IconPath = CreateImageUri("Run.png"),
                ToolTip = Resources.RktbbRunCogToolEditControlBase
            };

            // The toggle's checked state is bound to IsElectricModeEnabled. The attached command
            // does nothing on execute, and its can-execute check reports false while SubjectInUse
            // is true.
            ElectricModeToolBarToggleButton = new ToolBarToggleButtonViewModel(this, nameof(IsElectricModeEnabled))
            {
                IconPath = CreateImageUri("Electric.png"),
                ToolTip = Resources.RktbbElectricCogToolEditControlBase,
                Command = new RelayCommand(o => { }, o => !SubjectInUse)
            };

            LocalDisplayToolBarToggleButton = new ToolBarToggleButtonViewModel(this, nameof(IsLocalDisplayVisible))
            {
                IconPath = CreateImageUri("LocalDisplay.png"),
                ToolTip = Resources.RktbbLocalDisplayCogToolEditControlBase
            };

            FloatingDisplayToolBarButton = new ToolBarButtonViewModel
            {
                Command = ShowFloatingDisplay,
                IconPath = CreateImageUri("FloatingDisplay.png"),
                ToolTip = Resources.RktbbFloatingDisplayCogToolEditControlBase
            };

            ToolBarSeparator = new ToolBarSeparatorViewModel();

            OpenToolBarButton = new ToolBarButtonViewModel
            {
                Command = Open,
                IconPath = CreateImageUri("FileOpen.png"),
                ToolTip = Resources.RktbbOpenCogToolEditControlBase
            };
            // The save button's own command only opens its context menu. The two menu items carry
            // the real Save and SaveMinimumTool commands, and the delegate setters later find them
            // by their display names.
            SaveToolBarButton = new ToolBarButtonViewModel
            {
                Command = OpenContextMenu,
                IconPath = CreateImageUri("FileSave.png"),
                ToolTip = Resources.RktbbSaveCogToolEditControlBase,
                ContextMenu = new List<ToolBarButtonContextMenu>
                {
                    new ToolBarButtonContextMenu
                    {
                        Name = Resources.RkSaveWholeTool,
                        Command = Save
                    },
                    new ToolBarButtonContextMenu
                    {
                        Name = Resources.RkSaveMinimumTool,
                        Command = SaveMinimumTool
                    }
                }
            };
            SaveAsToolBarButton = new ToolBarButtonViewModel
            {
                Command = OpenContextMenu,
                IconPath = CreateImageUri("FileSaveAs.png"),
                ToolTip = Resources.RktbbSaveAsCogToolEditControlBase,
                ContextMenu = new List<ToolBarButtonContextMenu>
                {
                    new ToolBarButtonContextMenu
                    {
                        Name = Resources.RkSaveWholeTool,
                        Command = SaveAs
                    },
                    new ToolBarButtonContextMenu
                    {
                        Name = Resources.RkSaveMinimumTool,
                        Command = SaveMinimumToolAs
                    }
                }
            };
            ResetToolBarButton = new ToolBarButtonViewModel
            {
                Command = Reset,
                IconPath = CreateImageUri("Reset.png"),
                ToolTip = Resources.RktbbResetCogToolEditControlBase
            };

            ShowFloatingResultsToolBarButton = new ToolBarToggleButtonViewModel(this, nameof(ShowFloatingResults))
            {
                IconPath = CreateImageUri("FloatingResults.png"),
                ToolTip = Resources.RktbbFloatingResultsCogToolEditControlBase
            };

            ShowObjectEditorToolBarButton = new ToolBarToggleButtonViewModel(this, nameof(ShowObjectEditor))
            {
                IconPath = CreateImageUri("ObjectEditor.png"),
                ToolTip = Resources.RktbbObjectEditorToolTipText,
                Command = ObjectEditor
            };

            ShowToolTipsToolBarToggleButton = new ToolBarToggleButtonViewModel(this, nameof(ShowToolTips))
            {
                IconPath = CreateImageUri("ToolTip.png"),
                ToolTip = Resources.RkToolBarButtonShowToolTips
            };

            // This calls the abstract EditControlName and HelpXml from the base constructor. The
            // derived overrides run before the derived constructor body, so they must not depend
            // on fields that constructor sets.
            HelpToolBarButton = new ToolBarCustomContextMenuButtonViewModel(HelpFileParser.GetContextMenu(EditControlName, HelpXml))
            {
                Command = HelpCommand,
                IconPath = CreateImageUri("Help.png"),
                ToolTip = Resources.RkToolBarButtonHelp
            };

            _floatDisplayWindows = new List<Window>();

            // Listens to this view model's own property changes so that any change of SubjectInUse
            // closes the object editor.
            PropertyChanged += OnPropertyChanged;
        }

        #region Public Properties

        public Action RunDelegate
        {
            get => _runDelegate;
            set
            {
                _runDelegate = value;
                // A null value restores the default Run command, and any other action replaces it.
                // Either way the command keeps the same can-execute rule.
                Run = _runDelegate is null
                    ? new RelayCommand(o => Subject.Run(), o => Subject != null && !SubjectInUse)
                    : new RelayCommand(o => { _runDelegate.Invoke(); }, o => Subject != null && !SubjectInUse);
                // The run button holds its own reference to the command, so it has to be rebound
                // here, or it would keep running the old action.
                RunToolBarButton.Command = Run;
            }
        }
        public Action ResetDelegate
        {
            get => _resetDelegate;
            set
            {
                _resetDelegate = value;
                Reset = _resetDelegate is null
                    ? new RelayCommand(o => OnResetClick(), o => !SubjectInUse)
                    : new RelayCommand(o => { _resetDelegate.Invoke(); }, o => !SubjectInUse);
                ResetToolBarButton.Command = Reset;
            }
        }
        public Action OpenDelegate
        {
            get => _openDelegate;
            set
            {
                _openDelegate = value;
                Open = _openDelegate is null
                    ? new RelayCommand(o => OnOpenClick(), o => !SubjectInUse)
                    : new RelayCommand(o => { _openDelegate.Invoke(); }, o => !SubjectInUse);
                OpenToolBarButton.Command = Open;
            }
        }
        public Action SaveDelegate
        {
            get => _saveDelegate;
            set
            {
                _saveDelegate = value;
                // Replaces the Save command and then rebinds the save button's "whole tool" menu
                // item, which it finds by comparing item names with the resource text. Only the
                // first match is changed.
                Save = _saveDelegate is null
                    ? new RelayCommand(o => OnSaveClick(), o => !SubjectInUse)
                    : new RelayCommand(o => { _saveDelegate.Invoke(); }, o => !SubjectInUse);
                foreach (var item in SaveToolBarButton.ContextMenu)
                {
                    if (item.Name == Resources.RkSaveWholeTool)
                    {
                        item.Command = Save;
                        break;
                    }
                }
            }
        }
        public Action SaveAsDelegate
        {
            get => _saveAsDelegate;
            set
            {
                _saveAsDelegate = value;
                // Same pattern as SaveDelegate, but it rebinds the "whole tool" item of the
                // save-as button's menu.
                SaveAs = _saveAsDelegate is null
                    ? new RelayCommand(o => OnSaveAsClick(), o => !SubjectInUse)
                    : new RelayCommand(o => { _saveAsDelegate.Invoke(); }, o => !SubjectInUse);
                foreach (var item in SaveAsToolBarButton.ContextMenu)
                {
                    if (item.Name == Resources.RkSaveWholeTool)
                    {
                        item.Command = SaveAs;
                        break;
                    }
                }
            }
        }
        public Action SaveMinimumToolDelegate
        {
            get => _saveMinimumToolDelegate;
            set
            {
                _saveMinimumToolDelegate = value;
                // Replaces SaveMinimumTool and rebinds the "minimum tool" item in the save
                // button's menu. SaveMinimumToolAsDelegate does the same for the save-as menu.
                SaveMinimumTool = _saveMinimumToolDelegate is null
                    ? new RelayCommand(o => OnSaveMinimumToolClick(), o => !SubjectInUse)
                    : new RelayCommand(o => { _saveMinimumToolDelegate.Invoke(); }, o => !SubjectInUse);
                foreach (var item in SaveToolBarButton.ContextMenu)
                {
                    if (item.Name == Resources.RkSaveMinimumTool)
                    {
                        item.Command = SaveMinimumTool;
                        break;
                    }
                }
            }
        }
        public Action SaveMinimumToolAsDelegate
        {
            get => _saveMinimumToolAsDelegate;
            set
            {
                _saveMinimumToolAsDelegate = value;
                SaveMinimumToolAs = _saveMinimumToolAsDelegate is null
                    ? new RelayCommand(o => OnSaveMinimumToolAsClick(), o => !SubjectInUse)
                    : new RelayCommand(o => { _saveMinimumToolAsDelegate.Invoke(); }, o => !SubjectInUse);
                foreach (var item in SaveAsToolBarButton.ContextMenu)
                {
                    if (item.Name == Resources.RkSaveMinimumTool)
                    {
                        item.Command = SaveMinimumToolAs;
                        break;
                    }
                }
            }
        }
        #endregion

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SubjectInUse))
            {
                // Both the start and the end of a long operation close the editor, because
                // SubjectInUse changes on each.
                CloseObjectEditor();
            }
        }

        private void HandleObjectEditor()
        {
            // A null field means no editor window is open, because the Closed handler clears the
            // field whenever the window closes.
            if (_objectEditor == null)
            {
                _objectEditor = new ObjectEditor {Subject = Subject};
                _objectEditor.Closed += ObjectEditorOnClosed;
                _objectEditor.Show();
                _objectEditor.Focus();
            }
            else
            {
                // Closing raises Closed, and ObjectEditorOnClosed then does the cleanup.
                CloseObjectEditor();
            }
        }

        private void ObjectEditorOnClosed(object sender, EventArgs e)
        {
            // Detaches and forgets the window first, then clears ShowObjectEditor so the toggle
            // button unchecks, whether the user or the code closed the window.
            CleanUpObjectEditor();
            ShowObjectEditor = false;
        }

        private void CloseObjectEditor()
        {
            _objectEditor?.Close();
        }

        private void CleanUpObjectEditor()
        {
            // Callers must ensure _objectEditor is set. This only runs from the window's own
            // Closed event.
            _objectEditor.Closed -= ObjectEditorOnClosed;
            _objectEditor = null;
        }

        public virtual void OnElectricTrigger()
        {
            // Goes through whichever Run command is current, so a RunDelegate set after
            // construction is also used for electric triggers.
            Run?.Execute(null);
        }

        private void OnOpenContextMenuClick(object parameter)
        {
            // The command parameter must be the clicked Button. Any other parameter does nothing.
            // The menu is placed under the button and opened in code.
            if (parameter is Button button)
            {
                button.ContextMenu.Visibility = Visibility.Visible;
                button.ContextMenu.PlacementTarget = button;
                button.ContextMenu.IsOpen = true;
                // The handler is added each time the menu opens and removed when it closes, so it
                // never piles up.
                button.ContextMenu.Closed += ContextMenu_Closed;
            }
        }

        void ContextMenu_Closed(object sender, RoutedEventArgs e)
        {
            if (sender is ContextMenu contextMenu)
            {
                // Unhooks itself and collapses the menu again, undoing what OnOpenContextMenuClick
                // made visible.
                contextMenu.Closed -= ContextMenu_Closed;
                contextMenu.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Sets the subject to null and creates a new subject (equivalent to when this
        /// vpp editor control is created).
        /// </summary>
        protected virtual void OnResetClick()
        {
            // The type of the new subject comes from reflection on the subject property, so Reset
            // builds the same declared type, not the runtime type of the current subject.
            var subjectPropertyType = GetSubjectPropertyInfo().PropertyType;

            if (subjectPropertyType == null)
            {
                throw new ApplicationException(Resources.RkResetOnlyImpl);
            }

            // A null result means the user cancelled, and the current subject is kept.
            var newSubject = OnResetSubject(subjectPropertyType);
            if (newSubject == null)
            {
                return;
            }

            // Goes through ReplaceSubject, so the new tool takes the old tool's name and
            // SubjectReplaced fires with the Reset cause.
            ReplaceSubject(newSubject, SubjectChangeEventArgs.SubjectChangeTriggerConstants.Reset);
        }

        protected virtual object OnResetSubject(Type subjectType)
        {
            // Asks for confirmation. Cancel, including closing the box, returns null and nothing
            // is reset.
            MessageBoxResult result = MessageBox.Show(Resources.Rk1040,
                                                      Resources.Rk1042,
                                                      MessageBoxButton.OKCancel);

            if (result == MessageBoxResult.Cancel)
            {
                return null;
            }

            object newObj = null;

            try
            {
                if (result == MessageBoxResult.OK)
                {
                    // Activator.CreateInstance needs a public parameterless constructor. Any
                    // exception it throws is swallowed by the empty catch.
                    newObj = Activator.CreateInstance(subjectType);
                }
            }
            catch
            {
            }
            finally
            {
                // A swallowed creation failure leaves newObj null, so the finally block turns it
                // into an ApplicationException with a localized message.
                if (newObj == null)
                {
                    throw new ApplicationException(Resources.RkFailedCreateSubject);
                }
            }
            return newObj;
        }

        private void OnSaveAsClick()
        {
            var saveDialog = new SaveFileDialog();
            if (BrowseToFile(saveDialog))
            {
                // Saves only if the dialog was confirmed. By then BrowseToFile has already stored
                // the chosen path in Filename, so a later Save reuses it.
                OnSaveSubject(Subject, saveDialog.FileName,
                              SerializerOptionsConstants.IncludeAll);
            }
        }

        protected virtual void OnSaveClick()
        {
            // With no file chosen yet, Save behaves like Save As and prompts for a path.
            if (string.IsNullOrEmpty(Filename))
            {
                OnSaveAsClick();
            }
            else
            {
                OnSaveSubject(Subject, Filename, SerializerOptionsConstants.IncludeAll);
            }
        }

        protected virtual void OnSaveMinimumToolAsClick()
        {
            var saveDialog = new SaveFileDialog();
            if (BrowseToFile(saveDialog))
            {
                // Same as Save As, but uses NoDesign instead of IncludeAll as the serializer
                // option.
                OnSaveSubject(Subject, saveDialog.FileName,
                              SerializerOptionsConstants.NoDesign);
            }
        }

        protected virtual void OnSaveMinimumToolClick()
        {
            if (string.IsNullOrEmpty(Filename))
            {
                OnSaveMinimumToolAsClick();
            }
            else
            {
                OnSaveSubject(Subject, Filename, SerializerOptionsConstants.NoDesign);
            }
        }

        protected virtual void OnShowFloatingDisplayClick()
        {
            // Each click opens a new, independent window whose content shows the current
            // TopRecord, so several floating displays can be open at once.
            var floatDisplayWindow = new Window
            {
                Title = string.Format(Resources.RkDisplayTitle, Subject?.Name ?? string.Empty),
                Icon = new System.Windows.Media.Imaging.BitmapImage(new Uri(CreateImageUri("FloatingDisplay.png"))),
                Content = new RecordCollectionDisplayControl { Record = TopRecord },
                Height = 450,
                Width = 500
            };
            // Every floating display is kept so that name updates, record refreshes and
            // CloseFloatingWindows can reach it. A window is removed from the list when it
            // closes.
            _floatDisplayWindows.Add(floatDisplayWindow);
            floatDisplayWindow.Closed += (s, e) => _floatDisplayWindows.Remove(floatDisplayWindow);
            // Show is modeless, so the method returns at once and the window lives until the user
            // closes it or CloseFloatingWindows runs.
            floatDisplayWindow.Show();
        }

        protected virtual void OnOpenClick()
        {
            object objLoaded = null;

            var openDialog = new OpenFileDialog { RestoreDirectory = true };
            // Loads only when the dialog was confirmed and the file still exists. Otherwise
            // objLoaded stays null and nothing changes.
            if (BrowseToFile(openDialog) && File.Exists(openDialog.FileName))
            {
                objLoaded = OnLoadSubject(openDialog.FileName);
                if (objLoaded == null)
                {
                    return;
                }
            }
            // A load that failed or had the wrong type has already shown a message in
            // OnLoadSubject and returned null, so only a valid object gets here.
            if (objLoaded != null)
            {
                ReplaceSubject(objLoaded, SubjectChangeEventArgs.SubjectChangeTriggerConstants.Persistence);
            }
        }

        protected void ReplaceSubject(object newSubject,
            SubjectChangeEventArgs.SubjectChangeTriggerConstants cause)
        {
            ReplaceSubject(newSubject, cause, false);
        }

        protected void ReplaceSubject(object newSubject,
            SubjectChangeEventArgs.SubjectChangeTriggerConstants cause,
            bool guaranteedSafe)
        {
            object oldSubject = Subject;

            // The old name is kept only when both the old and the new subject are tools, so a
            // reset or load does not rename the tool in the UI.
            if (oldSubject is ITool && newSubject is ITool)
            {
                // Always keep the same name
                ((ITrackingCollectionTrackedItem)newSubject).Name = ((ITrackingCollectionTrackedItem)oldSubject).Name;
            }

            // "as T" turns an object of another type into null, so such an object would clear the
            // subject.
            SetSubject(newSubject as T);

            // event to attached tools or wrapper controls
            OnSubjectReplaced(new SubjectChangeEventArgs(
                                  cause,
                                  oldSubject, newSubject));
            // Rebuilds both the current and the last-run record from the new subject and refreshes
            // TopRecord.
            UpdateToolRecords(true, true);
        }

        protected virtual object OnLoadSubject(string filename)
        {
            object objLoaded;

            try
            {
                using (new WaitCursor())
                {
                    // The using block disposes the WaitCursor when loading ends, whether or not it
                    // throws.
                    objLoaded = Serializer.LoadObjectFromFile(filename);

                    if (objLoaded is ITool tool)
                    {
                        // A loaded tool is replaced by a copy made with the UseDesign copy mode,
                        // and the copy becomes the subject.
                        objLoaded = tool.CopyBase(ToolCopyModeConstants.UseDesign);
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows the inner exception's message when there is one, else the outer message,
                // then returns null so the caller keeps the current subject.
                if (ex.InnerException != null)
                {
                    MessageBox.Show(ex.InnerException.Message, Resources.RkInvalidFile,
                        MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    MessageBox.Show(ex.Message, Resources.RkInvalidFile,
                        MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                return null;
            }

            PropertyInfo subjectProperty = GetSubjectPropertyInfo();
            // Accepts the exact type of the subject property or a class derived from it.
            // IsSubclassOf follows class inheritance only. For example, with property type A, a
            // loaded subclass of A passes, and an unrelated type is rejected with a message naming
            // both types.
            if (subjectProperty != null &&
                objLoaded != null &&
                subjectProperty.PropertyType != objLoaded.GetType() &&
                !objLoaded.GetType().IsSubclassOf(subjectProperty.PropertyType))
            {
                MessageBox.Show(
                    String.Format(Resources.RkNotContain, subjectProperty.PropertyType.Name),
                    String.Format(Resources.RkWrongToolType, objLoaded.GetType().Name),
                    MessageBoxButton.OK, MessageBoxImage.Hand);
                return null;
            }

            return objLoaded;
        }

        protected virtual void OnSaveSubject(object subject, string path,
            SerializerOptionsConstants serializationOptions)
        {
            // A null subject saves nothing and shows no message.
            if (subject == null)
            {
                return;
            }

            try
            {
                using (new WaitCursor())
                {
                    // Serializer options choose how much is written: IncludeAll for the whole
                    // tool, NoDesign for the minimum tool.
                    Serializer.SaveObjectToFile(subject as IObject, path, serializationOptions);
                }
            }
            catch (Exception ex)
            {
                // Save errors are only shown to the user and are not rethrown, so callers cannot
                // tell whether the save worked.
                MessageBox.Show(ex.Message, Resources.RkSaveError,
                    MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        protected bool BrowseToFile(FileDialog fileDialog)
        {
            FileInfo fileInfo = null;
            // The dialog opens in the folder of the last chosen file, if any.
            if (!string.IsNullOrEmpty(Filename))
            {
                fileInfo = new FileInfo(Filename);
            }

            if (fileInfo != null)
            {
                fileDialog.InitialDirectory = fileInfo.DirectoryName;
            }

            // Save dialogs get the binary file filter with its first entry preselected, because
            // FilterIndex counts from 1. Open dialogs get the general file filter.
            if (fileDialog is SaveFileDialog)
            {
                fileDialog.Filter = Resources.RkBinaryVPPFileFormatFilter;
                fileDialog.FilterIndex = 1;
            }
            else
            {
                fileDialog.Filter = Resources.RkVPPFileFilter;
            }

            fileDialog.RestoreDirectory = false;

            // ShowDialog returns a nullable bool, so only an explicit true counts as confirmed.
            // False or null leaves Filename unchanged.
            if (fileDialog.ShowDialog() == true)
            {
                // Filename is updated and FilenameChanged raised as soon as the dialog is
                // confirmed, before the caller loads or saves.
                Filename = fileDialog.FileName;
                OnFilenameChanged(EventArgs.Empty);
                return true;
            }
            return false;
        }

        protected virtual void OnFilenameChanged(EventArgs e)
        {
            FilenameChanged?.Invoke(this, e);
        }

        protected virtual void OnSubjectReplaced(SubjectChangeEventArgs e)
        {
            SubjectReplaced?.Invoke(this, e);
        }

        public abstract string EditControlName { get; }

        public abstract string HelpXml { get; }

        #region MVVM ViewModel

        public RelayCommand Run { get; private set; }

        #region Toolbar

        #region Filters

        # region Tool results
        /// <summary>
        /// Gets a value indicating whether show floating results window
        /// </summary>
        public bool ShowFloatingResults
        {
            get => _showFloatingResults;
            set
            {
                // The window is handled after the field is stored, so HandleFloatResultsWindow
                // sees the new value.
                SetBackingField(ref _showFloatingResults, value);
                // Opens a results window when the flag is true and closes the existing one when it
                // is false.
                HandleFloatResultsWindow();
            }
        }
        //Need to toggle the ShowFloatingResult if the tool results window is closed
        private void FloatResultsWindowOnClosed(object sender, EventArgs e)
        {
            // Clearing the flag unchecks the toggle button when the user closes the results
            // window.
            if (sender != null)
            {
                ShowFloatingResults = false;
            }
        }

        private void HandleFloatResultsWindow()
        {
            // The content comes from the derived class's GetToolResult at the moment the window
            // opens.
            if (ShowFloatingResults)
            {
                // create result ui
                FloatResultsWindow = new Window
                {
                    Title = String.Format(Resources.RkResultsTitle, Subject?.Name ?? string.Empty),
                    Icon = new System.Windows.Media.Imaging.BitmapImage(new Uri(CreateImageUri("FloatingResults.png"))),
                    Height = 450,
                    Width = 550,
                    Content = GetToolResult()
                };
                // The Closed handler keeps ShowFloatingResults in step when the user closes the
                // window.
                FloatResultsWindow.Closed += FloatResultsWindowOnClosed;
                FloatResultsWindow.Show();
            }
            else if (FloatResultsWindow != null)
            {
                // Unhooks before closing, so closing from code does not call back into the
                // ShowFloatingResults setter.
                FloatResultsWindow.Closed -= FloatResultsWindowOnClosed;
                FloatResultsWindow.Close();
            }
        }

        protected abstract object GetToolResult();
        #endregion

        #region Tool display
        private bool _isLocalDisplayVisible;
        /// <summary>
        /// Gets or sets a value indicating whether show the local display control
        /// </summary>
        public bool IsLocalDisplayVisible
        {
            get => _isLocalDisplayVisible;
            set => SetBackingField(ref _isLocalDisplayVisible, value);
        }

        public RelayCommand ShowFloatingDisplay { get; }

        //Update the image again after the image in the record been changed
        //As the image property not been implement INotify...event now
        protected void UpdateImageInFloatingDisplayWindows()
        {
            // Null entries are skipped. The list normally holds only windows that are still open.
            foreach (var floatDisplayWindow in _floatDisplayWindows.Where(
                floatDisplayWindow =>
                floatDisplayWindow != null))
            {
                // Dispatcher.Invoke runs the update on each window's own thread and waits for it,
                // so it can be called from the thread that raises tool events.
                floatDisplayWindow.Dispatcher.Invoke(new Action(() =>
                {
                    if (floatDisplayWindow.Content is RecordCollectionDisplayControl displayControl)
                    {
                        // Assigning the Record again, even when it is the same TopRecord instance,
                        // makes the display control reread it.
                        displayControl.Record = TopRecord;
                    }
                }));
            }
        }
        #endregion
        #endregion

        #region Run file
        public RelayCommand Open { get; private set; }
        public RelayCommand Save { get; private set; }
        public RelayCommand SaveAs { get; private set; }
        public RelayCommand Reset { get; private set; }
        public RelayCommand SaveMinimumToolAs { get; private set; }
        #endregion

        #region Help
        private bool _showFloatingResults;
        private bool _showObjectEditor;
        private bool _showToolTips;
        private ObservableCollection<ToolBarItemBaseViewModel> _toolBarItems;

        /// <summary>
        /// Gets a value indicating whether show object editor window
        /// </summary>
        public bool ShowObjectEditor
        {
            get => _showObjectEditor;
            set => SetBackingField(ref _showObjectEditor, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether is ToolTips enabled
        /// </summary>
        public bool ShowToolTips
        {
            get => _showToolTips;
            set => SetBackingField(ref _showToolTips, value);
        }
        /// <summary>
        /// Gets a command that when executed will open a context menu which has the help menus of all sections
        /// </summary>
        public RelayCommand Help { get; }
        public RelayCommand SaveMinimumTool { get; private set; }
        #endregion

        /// <summary>
        /// Gets or sets the toolbar items
        /// </summary>
        public ObservableCollection<ToolBarItemBaseViewModel> ToolBarItems
        {
            get => _toolBarItems;
            set => SetBackingField(ref _toolBarItems, value);
        }
        #endregion
        #endregion
        #region Run status

        /// <summary>
        /// Gets the image for the status
        /// </summary>
        public string RunStatusIconPath
        {
            get => _runStatusIconPath;
            set => SetBackingField(ref _runStatusIconPath, value);
        }

        /// <summary>
        /// Gets the caption of the status
        /// </summary>
        public string RunStatusTooltip
        {
            get => _runStatusTip;
            set => SetBackingField(ref _runStatusTip, value);
        }

        /// <summary>
        /// Gets the processing time of the last run
        /// </summary>
        public string ProcessingTime
        {
            get => _runStatusProcessingTime;
            set => SetBackingField(ref _runStatusProcessingTime, value);
        }

        /// <summary>
        /// Gets the total time of the last run
        /// </summary>
        public string TotalTime
        {
            get => _runStatusTotalTime;
            set => SetBackingField(ref _runStatusTotalTime, value);
        }

        /// <summary>
        /// Gets the message from the last run
        /// </summary>
        public string Message
        {
            get => _runStatusMessage;
            set => SetBackingField(ref _runStatusMessage, value);
        }

        /// <summary>
        /// Gets the tip for next button
        /// </summary>
        public string MessageTooltip
        {
            get => _runStatusMessageTip;
            set => SetBackingField(ref _runStatusMessageTip, value);
        }
        #endregion
        #region Toolbar buttons
        protected ToolBarButtonViewModel RunToolBarButton { get; }
        protected ToolBarToggleButtonViewModel ElectricModeToolBarToggleButton { get; }
        protected ToolBarToggleButtonViewModel LocalDisplayToolBarToggleButton { get; }
        protected ToolBarButtonViewModel FloatingDisplayToolBarButton { get; }
        protected ToolBarSeparatorViewModel ToolBarSeparator { get; }
        protected ToolBarButtonViewModel OpenToolBarButton { get; }
        protected ToolBarButtonViewModel SaveToolBarButton { get; }
        protected ToolBarButtonViewModel SaveAsToolBarButton { get; }
        protected ToolBarButtonViewModel ResetToolBarButton { get; }
        protected ToolBarToggleButtonViewModel ShowFloatingResultsToolBarButton { get; }
        protected ToolBarToggleButtonViewModel ShowObjectEditorToolBarButton { get; }
        protected ToolBarToggleButtonViewModel ShowToolTipsToolBarToggleButton { get; }
        protected ToolBarCustomContextMenuButtonViewModel HelpToolBarButton { get; }
        #endregion

        /// <summary>
        /// Moves the Ran handler from the old subject to the new one, so only the current subject
        /// updates the status bar.
        /// </summary>
        protected override void SetSubject(T newSubject)
        {
            if (Subject != null)
            {
                Subject.Ran -= Subject_Ran;
            }

            // The base class stores the subject. The status bar is refreshed right after, so it
            // never shows the previous tool's run.
            base.SetSubject(newSubject);
            UpdateStatusBar();

            if (Subject != null)
            {
                Subject.Ran += Subject_Ran;
            }
        }

        private void Subject_Ran(object sender, EventArgs e)
        {
            UpdateStatusBar();
        }

        private void UpdateStatusBar()
        {
            // Custom numeric format with up to four decimals and a literal "ms" suffix. For
            // example, 12.34567 gives "12.3457ms", 5.0 gives "5ms", and a missing run status gives
            // "0ms".
            const string nocache = "{0:0.####ms}";

            ProcessingTime = String.Format(nocache, Subject?.RunStatus?.ProcessingTime ?? 0.0);
            TotalTime = String.Format(nocache, Subject?.RunStatus?.TotalTime ?? 0.0);

            Message = Subject?.RunStatus?.Message ?? "";
            // Both tooltips switch on one case only: an Error result picks the error text, and any
            // other result, or none, picks the other text.
            MessageTooltip = Subject?.RunStatus?.Result == ToolResultConstants.Error
                ? Resources.RkiPanel3CogToolEditControlBase
                : Resources.RkiPanel31CogToolEditControlBase;
            RunStatusTooltip = Subject?.RunStatus?.Result == ToolResultConstants.Error
                ? Resources.RkiPanel0CogToolEditControlBase
                : Resources.RkiPanel01CogToolEditControlBase;

            var image = "";
            // Each of the four results maps to its own icon. A null subject, a missing run status
            // or any other value leaves the path empty, so no icon is shown.
            switch (Subject?.RunStatus?.Result)
            {
                case ToolResultConstants.Accept:
                    image = CreateImageUri("StatusAccept.ico");
                    break;
                case ToolResultConstants.Error:
                    image = CreateImageUri("StatusError.ico");
                    break;
                case ToolResultConstants.Reject:
                    image = CreateImageUri("StatusReject.ico");
                    break;
                case ToolResultConstants.Warning:
                    image = CreateImageUri("StatusWarn.ico");
                    break;
            }

            RunStatusIconPath = image;
        }

        protected override void OnSubjectChanged()
        {
            // After the base handling, this re-announces the status bar, rebuilds both records
            // from the new subject and pushes them to every display.
            base.OnSubjectChanged();
            UpdateProperties();
            UpdateToolRecords(true, true);
            PushRecordsToDisplays();
        }

        private void UpdateProperties()
        {
            // Raises change notifications for all six status bar values, even if they are
            // unchanged, so bindings reread them.
            OnPropertyChanged(nameof(RunStatusIconPath));
            OnPropertyChanged(nameof(ProcessingTime));
            OnPropertyChanged(nameof(TotalTime));
            OnPropertyChanged(nameof(Message));
            OnPropertyChanged(nameof(MessageTooltip));
            OnPropertyChanged(nameof(RunStatusTooltip));
        }

        protected override void OnSubjectValuesChanged(object sender, ChangedEventArgs e)
        {
            base.OnSubjectValuesChanged(sender, e);

            // StateFlags is a bit mask, so one event can carry several triggers, and each one is
            // tested on its own.
            bool fNameEvent = (e.StateFlags & ToolChangedEventArgs.ChangeTrigger.NameChanged) != 0;
            bool fResultsEvent = (e.StateFlags & ToolChangedEventArgs.ChangeTrigger.ResultsChanged) != 0;
            bool fRunParamsEvent = (e.StateFlags & ToolChangedEventArgs.ChangeTrigger.RunParamsChanged) != 0;

            if (fNameEvent)
            {
                UpdateToolNameEverywhere();
            }

            // Rebuilds only the parts that changed. For example, a ResultsChanged-only event
            // recreates CurrentRecord and keeps LastRunRecord, while RunParamsChanged recreates
            // LastRunRecord.
            if (fResultsEvent || fRunParamsEvent)
            {
                UpdateToolRecords(fResultsEvent, fRunParamsEvent);
                PushRecordsToDisplays();
            }
        }

        private void UpdateToolNameEverywhere()
        {
            if (Subject == null)
            {
                _mCachedToolName = "";
            }
            else
            {
                // An empty name falls back to the full type name from Type.ToString, so window
                // titles are never left without a name.
                _mCachedToolName = (Subject.Name == "") ? Subject.GetType().ToString() : Subject.Name;
            }

            foreach (var floatingDisplaoyWindow in _floatDisplayWindows)
            {
                floatingDisplaoyWindow.Title = String.Format(Resources.RkDisplayTitle, _mCachedToolName);
            }

            if (FloatResultsWindow != null)
            {
                FloatResultsWindow.Title = String.Format(Resources.RkResultsTitle, _mCachedToolName);
            }
        }

        private void PushRecordsToDisplays()
        {
            // TopRecord keeps the same instance after a rebuild. This notification, together with
            // reassigning the record in floating windows, makes the displays read it again.
            OnPropertyChanged(nameof(TopRecord));
            UpdateImageInFloatingDisplayWindows();
        }

        public Record TopRecord
        {
            // The setter raises no change notification. RebuildTopRecord and PushRecordsToDisplays
            // announce changes instead.
            get => _mTopRecord;
            set => _mTopRecord = value;
        }

        #region record building

        private void UpdateToolRecords(bool bCurrent, bool bLastRun)
        {
            // Without a subject both records are cleared, and TopRecord is then rebuilt empty
            // except for UserRecord.
            if (Subject == null)
            {
                CurrentRecord = null;
                LastRunRecord = null;
            }
            else
            {
                if (bCurrent)
                {
                    try
                    {
                        // If building fails, the previous CurrentRecord is kept and no error is
                        // reported.
                        CurrentRecord = Subject.CreateCurrentRecord();
                    }
                    catch
                    {
                        // Bugzilla #660: try/catch it again if anything goes wrong with CurrentRecord
                    }
                }

                if (bLastRun)
                {
                    // Unlike CurrentRecord, this call is not guarded, so an exception here reaches
                    // the caller and TopRecord is not rebuilt.
                    LastRunRecord = Subject.CreateLastRunRecord();
                }
            }
            // Runs after every update so that TopRecord always reflects the latest sub-records.
            RebuildTopRecord();
        }

        private void RebuildTopRecord()
        {
            // remove all the sub-records
            TopRecord.SubRecords.Clear();

            // Bugzilla #637: in Combined mode, the Inspection or Caliper objects create their LastRunRecords
            //                the same way and so they share the same RecordKey and could overwrite each
            //                other's entries in the TopRecord collection. Using SetRecord() instead of
            //                Add() should be avoid the dup key issue.
            Record record = CurrentRecord;
            // Sub-records are added in a fixed order: current, then last run, then user. Null
            // records are skipped.
            if (record != null)
            {
                TopRecord.SubRecords.SetRecord(record.RecordKey, record);
            }

            record = LastRunRecord;
            if (record != null)
            {
                TopRecord.SubRecords.SetRecord(record.RecordKey, record);
            }

            record = UserRecord;
            if (record != null)
            {
                TopRecord.SubRecords.SetRecord(record.RecordKey, record);
            }

            // Announces the rebuilt TopRecord so the local display refreshes.
            OnPropertyChanged(nameof(TopRecord));
        }

        /// <summary>
        /// Each record setter raises its own change notification, and RebuildTopRecord reads these
        /// properties to build TopRecord.
        /// </summary>
        public Record CurrentRecord
        {
            get => _mCurrentRecord;
            set
            {
                _mCurrentRecord = value;
                OnPropertyChanged(nameof(CurrentRecord));
            }
        }

        public Record LastRunRecord
        {
            get => _mLastRunRecord;
            set
            {
                _mLastRunRecord = value;
                OnPropertyChanged(nameof(LastRunRecord));
            }
        }

        /// <summary>
        /// Extra record for derived code. It is added last to TopRecord, but setting it does not
        /// rebuild TopRecord until the next record update.
        /// </summary>
        protected internal Record UserRecord
        {
            get => _mUserRecord;
            set
            {
                _mUserRecord = value;
                OnPropertyChanged(nameof(UserRecord));
            }
        }
        #endregion
        public override void ResumeEvents()
        {
            if (Subject != null)
            {
                // Removing before adding keeps the handler from being attached twice if
                // ResumeEvents runs without a matching SuspendEvents.
                Subject.Ran -= Subject_Ran;
                Subject.Ran += Subject_Ran;
            }
            // Re-announces the status bar values before the base resumes events, so bindings catch
            // up on runs they missed while suspended.
            UpdateProperties();
            base.ResumeEvents();
        }

        public override void SuspendEvents()
        {
            if (Subject != null)
            {
                // While suspended, runs no longer refresh the status bar.
                Subject.Ran -= Subject_Ran;
            }
            base.SuspendEvents();
        }

        protected void CloseFloatingWindows()
        {
            // Iterates over a copy, because each Close raises Closed, which removes the window
            // from _floatDisplayWindows, and changing the list during foreach would throw.
            foreach (var floatDisplayWindow in _floatDisplayWindows.ToList())
            {
                floatDisplayWindow?.Close();
            }
            // Closing the results window raises its Closed handler, which clears
            // ShowFloatingResults so the toggle unchecks.
            FloatResultsWindow?.Close();
        }

        /// <summary>
        /// Detaches from the subject's Ran event and closes the object editor and every floating
        /// window this view model opened.
        /// </summary>
        public virtual void Dispose()
        {
            if (Subject != null)
            {
                Subject.Ran -= Subject_Ran;
            }
            CloseObjectEditor();
            CloseFloatingWindows();
        }

        public async Task RunLongOperation(Func<Task> func)
        {
            // Setting SubjectInUse disables most commands and closes the object editor for the
            // duration of the operation.
            SubjectInUse = true;

            try
            {
                await func();
            }
            catch (Exception e)
            {
                // Errors from the operation are shown to the user and not rethrown, so the
                // returned task completes normally.
                ShowErrorDialog(e);
            }
            finally
            {
                try
                {
                    // Any exception from resetting the flag is swallowed, so the command refresh
                    // below always runs.
                    SubjectInUse = false;
                }
                catch {}

                // Asks WPF's CommandManager to re-query can-execute, so buttons re-enable now that
                // SubjectInUse is false.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public void ShowErrorDialog(Exception ex, string caption = null)
        {
            ShowErrorDialog(ex.Message, caption);
        }

        public void ShowErrorDialog(string message, string caption = null)
        {
            // Title is the subject name, followed by ": caption" when the caption is not blank.
            // For example, "Blob1" with "Run" gives "Blob1: Run". A null subject contributes
            // nothing, giving ": Run".
            var titleBarText = Subject?.Name + (string.IsNullOrWhiteSpace(caption) ? "" : ": " + caption);

            // With an owner window set, the message box is parented to it. Otherwise it has no
            // owner.
            if (Window != null)
            {
                InvokeAction(new Action(() => { MessageBox.Show(Window, message, titleBarText, MessageBoxButton.OK, MessageBoxImage.Hand); }));
            }
            else
            {
                InvokeAction(new Action(() => { MessageBox.Show(message, titleBarText, MessageBoxButton.OK, MessageBoxImage.Hand); }));
            }
        }

        #region Private Fields

        private bool _isElectricModeEnabled;
        /// <summary>
        /// The current floating results window. It is set when ShowFloatingResults turns on and
        /// closed when it turns off.
        /// </summary>
        protected Window FloatResultsWindow;
        /// <summary>
        /// Open floating display windows. Entries are added on open and removed by each window's
        /// Closed handler.
        /// </summary>
        private readonly List<Window> _floatDisplayWindows;
        /// <summary>
        /// The open object editor window, or null when none is open.
        /// </summary>
        private ObjectEditor _objectEditor;
        /// <summary>
        /// Optional replacement actions for the default commands. Null means the built-in handler
        /// is used.
        /// </summary>
        private Action _runDelegate;
        private Action _resetDelegate;
        private Action _openDelegate;
        private Action _saveDelegate;
        private Action _saveAsDelegate;
        private Action _saveMinimumToolDelegate;
        private Action _saveMinimumToolAsDelegate;

        /// <summary>
        /// Gets or sets a value indicating whether show toolbar button for electric mode
        /// </summary>
        public bool IsElectricModeEnabled
        {
            get => _isElectricModeEnabled;
            // Backs the electric-mode toggle button, and setting it raises a change notification.
            set => this.SetBackingField(ref _isElectricModeEnabled, value);
        }

        private Record _mLastRunRecord;
        private Record _mCurrentRecord;
        private Record _mTopRecord;
        private Record _mUserRecord;
        #endregion
    }
}
