/*
 * Backs a dialog for naming a new tag and choosing its type. Setting TagName or Type raises a
 * change notification and then recomputes IsValid. IsValid holds only when
 * TagHelpers.ValidateNewTag returns a blank message and a type is chosen. The IDataErrorInfo
 * indexer gives per-field messages from the same checks, and the accept and cancel commands close
 * the dialog passed as their parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Modbus.IDE.Internal.Documents;
using Cognex.Designer.Modbus.IDE.Internal.Helpers;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Modbus.IDE.Internal.ViewModels
{
  public class CreateTagWindowViewModel : NotifyObject, IDataErrorInfo
  {
    private ICommand _acceptCommand;
    private ICommand _cancelCommand;
    private bool _isValid;
    private string _tagName;
    private Type _type;
    
    public ICommand AcceptCommand
    {
      // Created on first access and reused afterward; the command parameter must be the dialog
      // window.
      get { return _acceptCommand ?? (_acceptCommand = new RelayCommand<CreateTagWindow>(OnAccept)); }
    }

    public ICommand CancelCommand
    {
      get { return _cancelCommand ?? (_cancelCommand = new RelayCommand<CreateTagWindow>(OnCancel)); }
    }

    public string Error
    {
      // The object-level error is always empty; messages are reported only per column through the
      // indexer.
      get { return String.Empty; }
    }

    public string this[string columnName]
    {
      get
      {
        if (columnName == nameof(TagName))
        {
          // A null name is checked as an empty string, and ValidateNewTag's message is returned
          // unchanged for display.
          return TagHelpers.ValidateNewTag(TagName ?? String.Empty);
        }

        if (columnName == nameof(Type) && Type == null)
        {
          return "Please select a Tag Type.";
        }

        return String.Empty;
      }
    }

    /// <summary>
    /// Each enumeration yields the same fourteen types in order: scalar integers, bool and decimal,
    /// then three array types, string, float and double.
    /// </summary>
    public IEnumerable<Type> AllowedTypes
    {
      get
      {
        yield return typeof(bool);
        yield return typeof(short);
        yield return typeof(ushort);
        yield return typeof(int);
        yield return typeof(uint);
        yield return typeof(long);
        yield return typeof(ulong);
        yield return typeof(decimal);
        yield return typeof(bool[]);
        yield return typeof(short[]);
        yield return typeof(byte[]);
        yield return typeof(string);
        yield return typeof(float);
        yield return typeof(double);
      }
    }

    public bool IsValid
    {
      get { return _isValid; }
      // Private, so IsValid changes only through Validate.
      private set
      {
        if (_isValid == value)
        {
          return;
        }

        _isValid = value;
        OnPropertyChanged(() => IsValid);
      }
    }

    public string TagName
    {
      get { return _tagName; }
      set
      {
        // An equal value returns early, so neither a notification nor a revalidation runs.
        if (_tagName == value)
        {
          return;
        }

        _tagName = value;
        OnPropertyChanged(() => TagName);
        Validate();
      }
    }

    public Type Type
    {
      get { return _type; }
      set
      {
        if (_type == value)
        {
          return;
        }

        _type = value;
        OnPropertyChanged(() => Type);
        Validate();
      }
    }

    internal void Validate()
    {
      // Recomputed from scratch on each call; for example, a valid name with no type selected
      // leaves IsValid false.
      IsValid = String.IsNullOrWhiteSpace(TagHelpers.ValidateNewTag(TagName)) && Type != null;
    }

    private void OnAccept(CreateTagWindow window)
    {
      // Setting DialogResult closes a window shown with ShowDialog, and true marks the dialog as
      // accepted.
      window.DialogResult = true;
    }

    private void OnCancel(CreateTagWindow window)
    {
      window.DialogResult = false;
    }
  }
}
