/*
 * Dialog that asks for the name and data type of a new query parameter. The selectable types come
 * from the IDatabaseTypesProvider passed to the constructor. ObjectName and ObjectType raise
 * PropertyChanged on every assignment so bound controls stay in step. OK accepts only when both a
 * non-empty name and a type are present; otherwise it shows an error and keeps the dialog open.
 * Cancel closes it with a false result.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Cognex.Designer.Database.IDE.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Database.IDE.Windows
{
    internal partial class NewQueryParameterWindow : System.ComponentModel.INotifyPropertyChanged
    {
        private readonly IDatabaseTypesProvider _typeProvider;
        private string _objectName;
        private Type _objectType;

        public NewQueryParameterWindow(IDatabaseTypesProvider typeProvider)
        {
            _typeProvider = typeProvider;
            this.InitializeComponent();
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reads through to the provider on each access, so bindings get whatever the provider
        /// returns at that moment.
        /// </summary>
        public IEnumerable<Type> AvailableTypes => _typeProvider.Types;

        public Dictionary<string, QueryParameter> CurrentParameters { get; set; }

        public string ObjectName
        {
            get
            {
                return _objectName;
            }

            set
            {
                _objectName = value;
                this.InvokePropertyChanged(nameof(ObjectName));
            }
        }

        public Type ObjectType
        {
            get
            {
                return _objectType;
            }

            set
            {
                _objectType = value;
                this.InvokePropertyChanged(nameof(ObjectType));
            }
        }

        /// <summary>
        /// Invokes the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void InvokePropertyChanged(string propertyName)
        {
            // Cache a reference to the event handler in case this is called from another thread.
            var propertyChanged = this.PropertyChanged;
            // With no subscribers there is nothing to notify, so the call returns before creating
            // event arguments.
            if (propertyChanged == null)
            {
                return;
            }

            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            // Null and empty names are both rejected; a name made only of spaces passes this
            // check.
            if (string.IsNullOrEmpty(ObjectName))
            {
                MessageBoxHelper.ShowError(Properties.Resources.PleaseEnterANameForTheNewParameter, Properties.Resources.NoNameEntered);
                return;
            }

            // Checked only after the name passes, so at most one error message appears per click.
            if (ObjectType == null)
            {
                MessageBoxHelper.ShowError(Properties.Resources.PleaseSelectADataTypeBeforeContinuing, Properties.Resources.NoDataTypeSelected);
                return;
            }
            
            this.DialogResult = true;
            this.Close();
        }

        private void OnCancelButtonClicked(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
