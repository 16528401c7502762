/*
 * Modal dialog for editing a script's name, argument list and optional return type. The caller
 * sets ScriptName, ScriptParentPath, Subject, Arguments and ReturnType before showing it. On
 * Loaded, LoadArguments copies those values into the list view and return-type controls. The name,
 * parent path and subject all go through one NameEntryViewModel attached to txtName. The add,
 * remove, up and down buttons edit the ArgumentEntry rows, and UpdateButtons re-evaluates which
 * buttons are enabled. On OK the entries are validated, an allowed rename goes to Host.Register,
 * and the results are written back to ScriptName, Arguments and ReturnType before DialogResult
 * becomes true.
 */
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Scripting.IDE.Internal.Windows
{
    /// <summary>
    /// Interaction logic for ScriptDefinitionEditorWindow.xaml
    /// </summary>
    public partial class ScriptDefinitionEditorWindow : DesignerDialogWindow, INotifyPropertyChanged
    {

        #region Fields

        /// <summary>
        /// Set by SetupEvents so the handlers are attached only once per window instance.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Input before the dialog is shown and output after OK; BtnOkClick replaces it with the
        /// validated argument list.
        /// </summary>
        private ArgumentDescriptor[] _arguments;
        /// <summary>
        /// Null or void means no return value; BtnOkClick stores null when the return-type check
        /// box is unchecked.
        /// </summary>
        private Type _returnType;
        private string _scriptName;
        private IScriptableObject _subject;
        private Type[] _customTypeList;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptDefinitionEditorWindow"/> class.
        /// </summary>
        public ScriptDefinitionEditorWindow()
            
        {
            // The name starts from a resource default; it is not pushed to the name view model
            // until the ScriptName setter runs.
            _scriptName = Cognex.Designer.Scripting.IDE.Properties.Resources.DefaultBlockName;
            InitializeComponent();
            SetupEvents();
            // Runs before any item is selected, so Remove, Up and Down all start disabled.
            UpdateButtons();
        }

        #endregion

        #region Overrides

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // The handler is copied to a local so a subscriber removed between the null check and
            // the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler == null)
            {
                return;
            }
            handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        ///   Gets or sets the script name.
        /// </summary>
        /// <value>
        ///   The script name.
        /// </value>
        public string ScriptName
        {
            get { return _scriptName; }
            set
            {
                _scriptName = value;
                // Keeps the text box's view model in step, so the name shown in the dialog matches
                // the property.
                GetNameEntryViewModel().ShortName = _scriptName;
            }
        }

        /// <summary>
        ///   Gets or sets the path of the script's parent object; 
        ///   this path is used in displaying the location of the new script.
        /// </summary>
        public string ScriptParentPath
        {
            // Stored only on the view model, so reading it before the view model exists creates
            // one.
            get { return GetNameEntryViewModel().ParentPath; }
            set
            {
                GetNameEntryViewModel().ParentPath = value;
            }
        }

        /// <summary>
        ///   Gets or sets the argument list.
        /// </summary>
        public ArgumentDescriptor[] Arguments { get { return _arguments; } set { _arguments = value; } }

        /// <summary>
        ///   Gets or sets the type of the return.
        /// </summary>
        public Type ReturnType { get { return _returnType; } set { _returnType = value; } }

        /// <summary>
        ///  Gets or sets whether the scripted object can be renamed.
        /// </summary>
        public bool AllowRename
        {
            // The flag lives on the text box itself; BtnOkClick reads it to decide whether to push
            // a rename.
            get { return txtName.IsEnabled; }
            set
            {
                txtName.IsEnabled = value;
            }
        }

        public Type[] CustomTypeList
        {
            get { return _customTypeList; }
            set
            {
                _customTypeList = value;
            }
        }

        public IScriptableObject Subject
        {
            get 
            {           
                return _subject; 
            }
            set
            {
                // Setting the same subject again does nothing, so the view model is not reset
                // needlessly.
                if (value == _subject)
                    return;
                _subject = value;
                if (_subject == null)
                {
                    // clear out data context
                    ((ViewModelBase)GetNameEntryViewModel()).SetModel((object)null);
                }
                else
                {
                    ((ViewModelBase)GetNameEntryViewModel()).SetModel(((Cognex.Designer.Core.IApplicationComponent)_subject).Handle);
                }
                // The notification is raised under the name "Reference", not "Subject".
                OnPropertyChanged("Reference");
            }
        }

        #endregion 

        #region Methods

        /// <summary>
        /// Lazily creates the view model and stores it on txtName, so every caller shares the same
        /// instance rather than a fresh one.
        /// </summary>
        private NameEntryViewModel GetNameEntryViewModel()
        {
            object viewModel = txtName.ViewModel;
            if (viewModel == null)
            {
                NameEntryViewModel newViewModel;
                txtName.ViewModel = newViewModel = new NameEntryViewModel();
                viewModel = newViewModel;
            }
            return (NameEntryViewModel)viewModel;
        }

        private void AddArg(object sender, RoutedEventArgs e)
        {
            // Tries "Arg", then "Arg1", "Arg2" and so on. The comparison ignores case, so with
            // "arg" and "Arg1" present the loop yields "Arg2".
            int argNum = 1;
            string argName = "Arg";
            while (true)
            {
                if (ListView.Items.OfType<ArgumentEntry>().Any(a => a.Name.Equals(argName, StringComparison.OrdinalIgnoreCase)))
                {
                    // Post-increment: the first collision yields "Arg1" and moves argNum to 2 for
                    // the next try.
                    argName = "Arg" + (argNum++).ToString();
                    continue;
                }
                var argument = new ArgumentEntry
                {
                    Name = argName,
                    Type = typeof(string),
                    IsMandatory = false
                };
                ListView.Items.Add(argument);
                break;
            }
        }

        private void BtnOkClick(object sender, RoutedEventArgs e)
        {
            var arguments = new Dictionary<string, ArgumentDescriptor>();
            var viewModel = GetNameEntryViewModel();
            // The name is checked first; on error the dialog stays open and nothing is applied.
            if (viewModel.HasError)
            {
                MessageBoxHelper.ShowError(viewModel.Error, Cognex.Designer.Scripting.IDE.Properties.Resources.ValidationFailed);
                return;
            }

            // Only the first row with errors is reported, using the message that ArgumentEntry
            // recorded under "Name".
            var argError = ListView.Items.OfType<ArgumentEntry>().FirstOrDefault(p => p.HasErrors);
            if (argError != null)
            {
                MessageBoxHelper.ShowError(argError.GetErrors("Name").FirstOrDefault(), Cognex.Designer.Scripting.IDE.Properties.Resources.ValidationFailed);
                return;
            }

            try
            {
                // A rename is pushed only when it is allowed, a model is bound and the short name
                // actually differs.
                if (AllowRename)
                {
                    if (viewModel.Model != null && !viewModel.Model.ShortName.Equals(viewModel.ShortName))
                    {
                        Host.Register.ChangeComponentName(viewModel.Model, viewModel.ShortName);
                    }
                }

                // The dictionary key is the exact name, so duplicate detection here is
                // case-sensitive, unlike the case-insensitive check in AddArg.
                foreach (ArgumentEntry argument in ListView.Items)
                {
                    // Throws ArgumentException on a bad name; the catch below shows its message
                    // and leaves the dialog open.
                    ValidateVariableName(argument.Name);
                    if (arguments.ContainsKey(argument.Name))
                    {
                        MessageBoxHelper.ShowError(Cognex.Designer.Scripting.IDE.Properties.Resources.ArgumentNamesMustBeUnique, Cognex.Designer.Scripting.IDE.Properties.Resources.ValidationFailed);
                        return;
                    }
                    arguments.Add(argument.Name, new ArgumentDescriptor(argument.Name, argument.Type));
                }

                ScriptName = viewModel.ShortName;
                _arguments = arguments.Values.ToArray();
                
                // The selector value is read first and then discarded when the check box is
                // unchecked, giving a null return type.
                _returnType = typeSelector.SelectedValue;
                if (ReturnTypeCheckBox.IsChecked == false)
                    _returnType = null;
                // Setting DialogResult closes the dialog; the early returns above leave it open.
                DialogResult = true;
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError(ex.Message, Cognex.Designer.Scripting.IDE.Properties.Resources.Error);
            }
        }

        private static void ValidateVariableName(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException(Cognex.Designer.Scripting.IDE.Properties.Resources.ArgumentIsEmpty);
            // Only the first character must be a letter, so "a1_" passes but "1a" and "_a" fail.
            if (!char.IsLetter(name[0]))
                throw new ArgumentException(Cognex.Designer.Scripting.IDE.Properties.Resources.ArgumentMustStartWithAlphaCharacter);
            if (HasInvalidCharacters(name))
                throw new ArgumentException(Cognex.Designer.Scripting.IDE.Properties.Resources.ArgumentMustBeAlphanumeric);
        }

        private static bool HasInvalidCharacters(string name)
        {
            // All returns true for an empty string, but ValidateVariableName rejects empty names
            // before calling this.
            return !name.All(chr => char.IsLetterOrDigit(chr) || chr == '_');
        }

        private void CancelClicked(object sender, RoutedEventArgs e)
        {
        }

        private void Up(object sender, RoutedEventArgs e)
        {
            int itemIndex = ListView.SelectedIndex;
            // Inserting above first shifts the selected item down one place, so its old copy is
            // now at itemIndex + 1.
            ListView.Items.Insert(itemIndex - 1, ListView.SelectedItem);
            ListView.Items.RemoveAt(itemIndex + 1);
            ListView.SelectedIndex = itemIndex - 1;
            UpdateButtons();
        }

        private void Down(object sender, RoutedEventArgs e)
        {
            int itemIndex = ListView.SelectedIndex;
            // Inserting at itemIndex + 2 puts the copy after the next row; removing the original
            // at itemIndex then moves it down exactly one place.
            ListView.Items.Insert(itemIndex + 2, ListView.SelectedItem);
            ListView.Items.RemoveAt(itemIndex);
            ListView.SelectedIndex = itemIndex + 1;
            UpdateButtons();

        }

        private void LeftClick(object sender, RoutedEventArgs e)
        {
            var arg = ListView.SelectedItem as ArgumentEntry;

            // Mandatory arguments are never removed here, even if UpdateButtons left the button
            // enabled.
            if (arg == null || arg.IsMandatory)
                return;
            
            ListView.Items.Remove(ListView.SelectedItem);
        }

        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            LoadArguments();
            txtName.Focus();
        }

        private void LoadArguments()
        {
            ListView.Items.Clear();
            // Void is treated like no return type: the check box is cleared and the selector shows
            // bool as a default choice.
            if (_returnType != null && _returnType != typeof(void))
            {
                typeSelector.SelectedValue = _returnType;
                ReturnTypeCheckBox.IsChecked = true;
            }
            else
            {
                typeSelector.SelectedValue = typeof(bool);
                ReturnTypeCheckBox.IsChecked = false;
            }
            if (_arguments != null)
            {
                foreach (var argument in _arguments)
                {
                    // IsMandatory is left false, so every loaded argument can be removed or moved.
                    var arg = new ArgumentEntry();
                    arg.Name = argument.Name;
                    arg.Type = argument.Type;
                    ListView.Items.Add(arg);
                }
            }

        }
        
        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// Setup any controls that may require initialization at the control level.
        /// </summary>
        private void SetupEvents()
        {
            if (_loaded)
                return;
            _loaded = true;

            Loaded += WindowLoaded;
            OkButtonClicked += BtnOkClick;
            CancelButtonClicked += CancelClicked;
            btnRemove.Click += LeftClick;
            btnUp.Click += Up;
            btnDown.Click += Down;
            btnAdd.Click += AddArg;
            ListView.SelectionChanged += ListView_SelectionChanged;
        }

        private void UpdateButtons()
        {
            // a?.IsMandatory == false is false for anything that is not an ArgumentEntry, so such
            // items also disable the button.
            btnRemove.IsEnabled = ListView.SelectedItems.Count > 0 && ListView.SelectedItems.Cast<object>().All(item =>
            {
                var a = item as ArgumentEntry;
                return a?.IsMandatory == false;
            });
            // Up also requires the row above to be non-mandatory, so non-mandatory rows cannot
            // move above a mandatory row.
            btnUp.IsEnabled = ListView.SelectedItems.Count > 0 && ListView.SelectedIndex > 0 && ListView.SelectedItems.Cast<object>().All(item =>
            {
                var a = item as ArgumentEntry;
                return a?.IsMandatory == false;
            }) && !(ListView.Items[ListView.SelectedIndex - 1] as ArgumentEntry).IsMandatory;
            // Down checks only the selected items and the list end, not the row below.
            btnDown.IsEnabled = ListView.SelectedItems.Count > 0 && ListView.SelectedIndex < ListView.Items.Count - 1 && ListView.SelectedItems.Cast<object>().All(item =>
            {
                var a = item as ArgumentEntry;
                return a?.IsMandatory == false;
            });
        }
        #endregion
        private class ArgumentEntry : Cognex.Designer.Core.ObjectModel.NotificationObject
        {
            #region Properties

            public string Name
            {
                get { return _name; }
                set
                {
                    // The old error is cleared before validation, so at most the latest message is
                    // kept under "Name", where BtnOkClick reads it.
                    ClearPropertyError("Name");
                    this.SetBackingField(ref _name, value, "Name");
                    var error = string.Empty;
                    if (!ObjectRegister.IsShortNameValid(_name, ref error))
                        SetPropertyError(error, "Name");
                }
            }

            public Type Type
            {
                get { return _type; }
                set { _type = value; }
            }

            public bool IsMandatory
            {
                get { return _isMandatory; }
                set { _isMandatory = value; }
            }

            #endregion

            #region Private

            [System.Runtime.CompilerServices.SpecialName]
            public string GetTypeName()
            {
                // Converts the type to its display name through SystemTypeResolver.
                return SystemTypeResolver.TypeToName(_type);
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetTypeFromName(string value)
            {
                // A null name leaves the current type unchanged instead of clearing it.
                if (value == null)
                    return;
                _type = SystemTypeResolver.TypeFromName(value);
            }

            #endregion

            #region Fields

            private Type _type;
            private string _name;
            private bool _isMandatory;

            #endregion
        }
    }
}
