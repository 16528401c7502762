/*
 * A modal dialog for editing a script's short name, its ordered parameter list and its optional
 * return type. The caller sets Subject, ScriptName, ScriptParentPath, Arguments, ReturnType and
 * AllowRename before showing it. On Loaded, the list and the return type controls are filled from
 * those values. The Add, Remove, Up and Down buttons edit the list, and UpdateUI re-enables them
 * after each change. On OK, HandleApply validates everything, may rename the component through
 * Host.Register, writes ScriptName, Arguments and ReturnType back, and sets DialogResult to true.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Controls.Internal.TypeBrowser;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Scripting.IDE.Internal.Windows
{
  /// <summary>
  /// Interaction logic for ScriptDefinitionEditorWindow.xaml
  /// </summary>
  public partial class ScriptDefinitionEditorWindow
    : DesignerDialogWindow, INotifyPropertyChanged
  {
    /// <summary>
    /// UpdateUI runs after the handlers are attached so that Remove, Up and Down start disabled,
    /// because nothing is selected yet.
    /// </summary>
    public ScriptDefinitionEditorWindow()
      : base()
    {
      InitializeComponent();
      AttachEventHandlers();
      UpdateUI();
    }

    /// <summary>
    /// The _handlersAttached flag makes repeated calls harmless, so no handler is subscribed twice
    /// and no click runs its handler twice.
    /// </summary>
    private void AttachEventHandlers()
    {
      if (_handlersAttached)
        return;
      _handlersAttached = true;

      this.OkButtonClicked += HandleApply;
      this.CancelButtonClicked += HandleCancel;
      this.Loaded += HandleWindowLoaded;

      this.btnAdd.Click += HandleAddClicked;
      this.btnRemove.Click += HandleRemoveClicked;

      this.btnUp.Click += HandleUpClicked;
      this.btnDown.Click += HandleDownClicked;
      ListView.SelectionChanged += ListItemSelectionChanged;
    }

    #region NotifyPropertyChanged<ScriptDefinitionEditorWindow>
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      var handler = PropertyChanged;
      if (handler == null)
        return; // Nothing will happen if OnPropertyChanged handler==null
      handler(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion

    /// <summary>
    /// The setter pushes the name into the name entry's view model. The getter returns only the
    /// cached field, so text typed by the user shows up here only after HandleApply copies
    /// ShortName back.
    /// </summary>
    public string ScriptName
    {
      get => _name;
      set
      {
        _name = value;
        txtName_ViewModel().ShortName = _name;
      }
    }

    public string ScriptParentPath
    {
      get { return txtName_ViewModel().ParentPath; }
      set { txtName_ViewModel().ParentPath = value; }
    }

    /// <summary>
    /// On load this supplies the initial list rows. HandleApply replaces it with a new array built
    /// from the list rows.
    /// </summary>
    public ArgumentDescriptor[] Arguments
    {
      get => _arguments;
      set => _arguments = value;
    }

    public Type ReturnType
    {
      get => _returnType;
      set
      {
        if (_returnType != value)
        {
          _returnType = value;
        }
      }
    }

    /// <summary>
    /// Besides locking the text box, this flag decides in HandleApply whether a changed name is
    /// applied to the model through ChangeComponentName.
    /// </summary>
    public bool AllowRename
    {
      get => txtName.IsEnabled;
      set => txtName.IsEnabled = value;
    }

    public Type[] CustomTypeList
    {
      get => _customTypeList;
      set
      {
        if (_customTypeList != value)
        {
          _customTypeList = value;
        }
      }
    }

    /// <summary>
    /// Points the name view model at the subject's Handle, or at null when cleared. PropertyChanged
    /// is raised only when the reference actually changes.
    /// </summary>
    public IScriptableObject Subject
    {
      get => _subject;
      set
      {
        if (value != _subject)
        {
          _subject = value;
          if (_subject != null)
            (txtName_ViewModel() as ViewModelBase<Handle>).SetModel(_subject.Handle);
          else
            (txtName_ViewModel() as ViewModelBase<Handle>).SetModel(null);
          OnPropertyChanged(nameof(Subject));
        }
      }
    }

    /// <summary>
    /// Creates the view model lazily and stores it on the text box, so every later call, including
    /// property setters used before loading, reaches the same instance.
    /// </summary>
    private NameEntryViewModel txtName_ViewModel()
    {
      return txtName.ViewModel ?? (txtName.ViewModel = new NameEntryViewModel());
    }

    #region Add/Remove handlers

    /// <summary>
    /// Picks the first name not already in use, ignoring case. For example, if Parameter and
    /// Parameter1 exist, "Parameter" is taken, then "Parameter1" is taken with counter moving to 2,
    /// and "Parameter2" is chosen.
    /// </summary>
    void HandleAddClicked(object sender, RoutedEventArgs e)
    {
      var newName = "Parameter";
      var counter = 1;
      while (ListView.Items.OfType<ParameterItem>().Any(x
        => x.Name.Equals(newName, StringComparison.OrdinalIgnoreCase)))
      {
        newName = $"Parameter{counter++}";
      }
      var newItem = new ParameterItem
      {
        Name = newName,
        Type = typeof(string),
        IsMandatory = false
      };
      ListView.Items.Add(newItem);
    }

    #region Validation methods


    /// <summary>
    /// Checks run in order: the name view model's error, then per-item errors, then the rename,
    /// then the per-item ValidateName and duplicate checks. Any failure shows a message and returns
    /// without setting DialogResult, so the dialog stays open.
    /// </summary>
    void HandleApply(object sender, RoutedEventArgs e)
    {
      var args = new Dictionary<string, ArgumentDescriptor>();
      if (txtName_ViewModel().HasError)
      {
        MessageBoxHelper.ShowError(txtName_ViewModel().Error, Properties.Resources.ValidationFailed);
        return;
      }
      var invalidParam = ListView.Items.OfType<ParameterItem>().FirstOrDefault(p => p.HasErrors);
      if (invalidParam != null)
      {
        // Only the first error of the Name property is shown. That is the only property
        // ParameterItem validates.
        MessageBoxHelper.ShowError(invalidParam.GetErrors(nameof(ParameterItem.Name)).FirstOrDefault(), Properties.Resources.ValidationFailed);
        return;
      }
      // Exceptions from ChangeComponentName or ValidateName end up in the catch below and are
      // shown as messages.
      try
      {
        if (AllowRename && txtName_ViewModel().Model != null
          && !txtName_ViewModel().Model.ShortName.Equals(txtName_ViewModel().ShortName))
        {
          Host.Register.ChangeComponentName(txtName_ViewModel().Model, txtName_ViewModel().ShortName);
        }
        foreach (ParameterItem item in ListView.Items)
        {
          ValidateName(item.Name);
          // The dictionary uses the default case-sensitive comparer, so names such as "a" and "A"
          // both pass here, although Add treats them as the same.
          if (args.ContainsKey(item.Name))
          {
            MessageBoxHelper.ShowError(Properties.Resources.ArgumentNamesMustBeUnique, Properties.Resources.ValidationFailed);
            return;
          }
          args.Add(item.Name, new ArgumentDescriptor(item.Name, item.Type));
        }
        ScriptName = txtName_ViewModel().ShortName; // at least in case of the new scripts this is required, does not do any harm for existing scripts
        Arguments = args.Values.ToArray();

        ReturnType = typeSelector.SelectedValue;
        // Only an explicit false clears the return type. An indeterminate (null) check state keeps
        // the selected type.
        bool? useReturn = ReturnTypeCheckBox.IsChecked;

        if (useReturn == false)
        {
          ReturnType = null;
        }
        DialogResult = true;
      }
      catch (Exception ex)
      {
        MessageBoxHelper.ShowError(ex.Message, Properties.Resources.Error);
        return;
      }
    }

    /// <summary>
    /// Throws ArgumentException for names that break the rules: the name must not be empty, must
    /// start with a letter, and may otherwise contain only letters, digits or underscores. For
    /// example, "x_1" passes, while "_x" and "x-1" fail.
    /// </summary>
    private static void ValidateName(string name)
    {
      if(string.IsNullOrEmpty(name))
        throw new ArgumentException("Name must not be empty.");

      if (!char.IsLetter(name[0]))
        throw new ArgumentException("First character must be a letter.");

      if (ContainsInvalidCharacters(name))
        throw new ArgumentException("Shortname can only contain letters or digits.");
    }

    private static bool ContainsInvalidCharacters(string name)
    {
      return !name.All(chr => char.IsLetterOrDigit(chr) || chr == '_');
    }

    /// <summary>
    /// Does nothing, so Cancel leaves ScriptName, Arguments and ReturnType as they were.
    /// </summary>
    void HandleCancel(object sender, RoutedEventArgs e)
    { }
    #endregion

    /// <summary>
    /// Removes only the single SelectedItem, and never removes a mandatory row.
    /// </summary>
    void HandleRemoveClicked(object sender, RoutedEventArgs e)
    {
      var selected = ListView.SelectedItem as ParameterItem;
      if (selected == null || selected.IsMandatory)
        return;
      ListView.Items.Remove(ListView.SelectedItem);
    }

    /// <summary>
    /// Inserts at idx+2 so the item lands after its next neighbour, then removes the original at
    /// idx, whose position has not shifted. For example, with [A,B,C] and B selected at 1, the
    /// insert gives [A,B,C,B] and the removal gives [A,C,B], with index 2 selected.
    /// </summary>
    void HandleDownClicked(object sender, RoutedEventArgs e)
    {
      var selectedIdx = ListView.SelectedIndex;
      ListView.Items.Insert(selectedIdx + 2, ListView.SelectedItem);
      ListView.Items.RemoveAt(selectedIdx);
      ListView.SelectedIndex = selectedIdx + 1;
      UpdateUI();
    }

    /// <summary>
    /// The insert at idx-1 shifts the original to idx+1, where it is then removed. For example,
    /// with [A,B,C] and C selected at 2, the insert gives [A,C,B,C] and the removal gives [A,C,B],
    /// with index 1 selected.
    /// </summary>
    void HandleUpClicked(object sender, RoutedEventArgs e)
    {
      var selectedIdx = ListView.SelectedIndex;
      ListView.Items.Insert(selectedIdx - 1, ListView.SelectedItem);
      ListView.Items.RemoveAt(selectedIdx + 1);
      ListView.SelectedIndex = selectedIdx - 1;
      UpdateUI();
    }

    void ListItemSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
      UpdateUI();
    }

    /// <summary>
    /// Each button needs a selection in which every item is a non-mandatory ParameterItem. Anything
    /// else counts as mandatory through "?? true". Up also needs an index above 0, and Down needs
    /// an index below the last row.
    /// </summary>
    void UpdateUI()
    {
      btnRemove.IsEnabled = ListView.SelectedItems.Count > 0 && ListView.SelectedItems.Cast<object>().All(item
        => ((item as ParameterItem)?.IsMandatory ?? true) == false);
      btnUp.IsEnabled = ListView.SelectedItems.Count > 0 && ListView.SelectedIndex > 0 && ListView.SelectedItems.Cast<object>().All(item
        => ((item as ParameterItem)?.IsMandatory ?? true) == false);
      btnDown.IsEnabled = ListView.SelectedItems.Count > 0 && ListView.SelectedIndex < ListView.Items.Count - 1 && ListView.SelectedItems.Cast<object>().All(item
        => ((item as ParameterItem)?.IsMandatory ?? true) == false);
    }
    #endregion

    /// <summary>
    /// A null or void ReturnType both preselect bool with the check box cleared. Applying without
    /// ticking the box therefore yields null, never typeof(void).
    /// </summary>
    private void HandleWindowLoaded(object sender, RoutedEventArgs e)
    {
      ListView.Items.Clear();
      if (ReturnType == null)
      {
        typeSelector.SelectedValue = typeof(bool);
        ReturnTypeCheckBox.IsChecked = false;
      }
      else if (ReturnType == typeof(void))
      {
        typeSelector.SelectedValue = typeof(bool);
        ReturnTypeCheckBox.IsChecked = false;
      }
      else
      {
        typeSelector.SelectedValue = ReturnType;
        ReturnTypeCheckBox.IsChecked = true;
      }


      if (Arguments != null)
      {
        foreach (var arg in Arguments)
        {
          // Rows rebuilt from Arguments are never mandatory, because IsMandatory keeps its default
          // of false.
          ListView.Items.Add(new ParameterItem
          {
            Name = arg.Name,
            Type = arg.Type,
          });
        }
      }

      txtName.Focus();
    }

    private bool _handlersAttached;
    private ArgumentDescriptor[] _arguments;
    private Type _returnType;
    private string _name = "Script1";
    private IScriptableObject _subject;
    private Type[] _customTypeList;

    /// <summary>
    /// A list row that holds its own validation state through NotificationObject, which HandleApply
    /// reads via HasErrors.
    /// </summary>
    private class ParameterItem : NotificationObject
    {
      public string Name
      {
        get => _name;
        set
        {
          // The old error is cleared first, so a corrected name no longer reports the earlier
          // message. The new value is then checked with ObjectRegister.IsShortNameValid.
          ClearPropertyError(nameof(Name));
          SetBackingField(ref _name, value, nameof(Name));
          var error = string.Empty;
          if (!ObjectRegister.IsShortNameValid(_name, ref error))
            SetPropertyError(error, nameof(Name));
        }
      }

      public Type Type
      {
        get => _type;
        set => _type = value;
      }

      public bool IsMandatory
      {
        get => _isMandatory;
        set => _isMandatory = value;
      }

      /// <summary>
      /// Converts between the stored Type and its name through SystemTypeResolver. A null
      /// assignment is ignored, so the existing type is kept.
      /// </summary>
      public string TypeName
      {
        get => SystemTypeResolver.TypeToName(_type);
        set
        {
          if (value != null)
            _type = SystemTypeResolver.TypeFromName(value);
        }
      }

      private Type _type;
      private string _name;
      private bool _isMandatory;
    }
  }
}
