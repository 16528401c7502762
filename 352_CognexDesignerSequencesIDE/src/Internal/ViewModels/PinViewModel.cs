/*
 * Wraps a Pin for the explorer tree and tracks the operation attached to it, exposing whether
 * there is one and its display name. Setting Pin, whether through the constructor, Subject or
 * SetModel, moves the OperationChanged subscription to the new pin and then resyncs PinOperation.
 * The PinOperation setter moves the Disconnected subscription, and the PropertyChanged one when
 * the operation supports it, then derives HasOperation and OperationText. Events from the pin or
 * the operation come back through PinOperation, so the subscriptions follow the current objects.
 */
using System;
using System.ComponentModel;
using Cognex.Designer.IDE;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.IDE.Explorer;

namespace Cognex.Designer.Sequences.IDE.Internal.ViewModels
{
    class PinViewModel : ViewModelBaseNode
    {
        public PinViewModel(Pin pin)
        {
            Pin = pin;
        }

        Pin _pin;
        public Pin Pin
        {
            get { return _pin; }
            private set
            {
                // Reassigning the same pin stops here, so it raises no Pin notification and does
                // not re-sync the operation.
                if (_pin == value) return;
                if (_pin != null) _pin.OperationChanged -= new EventHandler(_pin_OperationChanged);
                _pin = value;
                if (_pin != null) _pin.OperationChanged += new EventHandler(_pin_OperationChanged);
                OnPropertyChanged("Pin");
                // A null pin clears the operation state. A non-null operation that is not an
                // IPinOperation throws InvalidCastException.
                PinOperation = (IPinOperation)(_pin == null ? null : _pin.Operation);
            }
        }

        public override object Subject
        {
            get { return _pin; }
            set { Pin = (Pin)value; }
        }

        bool _hasOperation;
        public bool HasOperation
        {
            get { return _hasOperation; }
            private set
            {
                if (_hasOperation == value) return;
                _hasOperation = value;
                OnPropertyChanged("HasOperation");
            }
        }

        public bool IsInput
        {
            // Requires a pin to be set, since _pin is dereferenced without a null check.
            get { return _pin.IsInput; }
        }

        string _operationText;
        public string OperationText
        {
            get { return _operationText; }
            private set
            {
                // Compared case-sensitively, so a rename that only changes letter case still
                // raises an OperationText change notification.
                if (String.Equals(_operationText, value, StringComparison.Ordinal)) return;
                _operationText = value;
                OnPropertyChanged("OperationText");
            }
        }

        IPinOperation _operation;
        public IPinOperation PinOperation
        {
            get { return _operation; }
            set
            {
                if (_operation == value) return;
                if (_operation != null)
                {
                    _operation.Disconnected -= new EventHandler(_operation_Disconnected);
                    // Only operations that implement INotifyPropertyChanged can push DisplayName
                    // updates. Others keep the text read when they were attached.
                    if (_operation is INotifyPropertyChanged) ((INotifyPropertyChanged)_operation).PropertyChanged -= PinViewModel_PropertyChanged;
                }
                _operation = value;
                if (_operation != null)
                {
                    _operation.Disconnected += new EventHandler(_operation_Disconnected);
                    if (_operation is INotifyPropertyChanged) ((INotifyPropertyChanged)_operation).PropertyChanged += PinViewModel_PropertyChanged;
                }
                // HasOperation is assigned before OperationText because the next line reads it to
                // choose between DisplayName and an empty string.
                HasOperation = _operation != null;
                OperationText = HasOperation ? _operation.DisplayName : String.Empty;
            }
        }

        public override void SetModel(object model)
        {
            Pin = (Pin)model;
        }

        void _pin_OperationChanged(object sender, EventArgs e)
        {
            PinOperation = (IPinOperation)_pin.Operation;
        }

        void PinViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string pName = e.PropertyName;
            // Every other property change on the operation is ignored.
            if (pName == "DisplayName") OperationText = HasOperation ? _operation.DisplayName : String.Empty;
        }

        void _operation_Disconnected(object sender, EventArgs e)
        {
            // Going through the setter unsubscribes both handlers, sets HasOperation to false and
            // sets OperationText to an empty string.
            PinOperation = null;
        }
    }
}
