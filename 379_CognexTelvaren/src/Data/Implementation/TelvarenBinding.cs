using System;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <summary>
    /// Keeps a source and a target dynamic value in step according to the mode, converting the type
    /// when the two types differ.
    /// </summary>
    public class TelvarenBinding : ITelvarenBinding
    {
        // The output property is the target for data-binding.  Changes are pushed to it.

        private ITelvarenDynamicValue _target;
        private ITelvarenDynamicValue _source;
        private readonly TelvarenBindingMode _mode;
        /// <summary>
        /// Calculated once from the declared types; when false, values are copied straight across
        /// with no conversion.
        /// </summary>
        private readonly bool _typeCoersionNeeded;

        /// <summary>
        /// Reentrancy guard: while one side is being written, change events it raises are ignored
        /// instead of echoing back.
        /// </summary>
        private bool _settingValue;


        public TelvarenBinding(ITelvarenDynamicValue target, ITelvarenDynamicValue source, TelvarenBindingMode mode)
        {
            _target = target;
            _source = source;
            _mode = mode;

            // A binding with a null side does nothing and subscribes to nothing, but it can still
            // be stored and disposed.
            if (target != null && source != null)
            {
                // Determine up-front if we need type coersion at runtime
                _typeCoersionNeeded = !_target.PropertyType.IsAssignableFrom(_source.PropertyType);

                switch (mode)
                {
                case TelvarenBindingMode.OneWay:
                    // Push the current value from source to target.
                    Source_ValueChanged(null, null);

                    // Detect changes to the property value, push the new value to the target.
                    SinkSourceChanged();
                    break;

                case TelvarenBindingMode.TwoWay:
                    // Push the current value from source to target.
                    Source_ValueChanged(null, null);

                    // Detect changes to the property value, push the new value to the target.
                    SinkSourceChanged();
                    SinkTargetChanged();
                    break;

                // OneTime copies source to target once and follows no changes.
                case TelvarenBindingMode.OneTime:
                    Source_ValueChanged(null, null);
                    break;

                // OneWayToSource copies target to source once and then follows only target changes.
                case TelvarenBindingMode.OneWayToSource:
                    // Push the current value from target to source.
                    Target_ValueChanged(null, null);

                    // Detect changes to the target value, push the new value to the source.
                    SinkTargetChanged();
                    break;

                default:
                    throw new ArgumentException("mode");
                }
            }
        }


        #region ITelvarenBinding Members

        public ITelvarenDynamicValue Source { get { return _source; } }

        public ITelvarenDynamicValue Target { get { return _target; } }

        public TelvarenBindingMode Mode { get { return _mode; } }

        #endregion


        private void SinkSourceChanged()
        {
            _source.ValueChanged += Source_ValueChanged;
        }

        private void SinkTargetChanged()
        {
            _target.ValueChanged += Target_ValueChanged;
        }

        /// <summary>
        /// Failures are traced and swallowed, so one bad conversion never breaks the object that
        /// raised the event.
        /// </summary>
        private void Source_ValueChanged(object sender, EventArgs e)
        {
            if (!_settingValue)
            {
                if (_target != null && _source != null)
                {
                    _settingValue = true;
                    try
                    {
                        if (!_typeCoersionNeeded)
                        {
                            if (_target.IsWritable)
                                _target.SetValue(_source.GetValue());
                        }
                        else
                        {
                            CoerceAndSetValue(_target, _source);
                        }
                    }
                    catch (Exception error)
                    {
                        TelvarenTrace.TraceError("Error updating bound property " + _target.BrowseName + " <- " + _source.BrowseName + ": " + error.Message);
                    }
                    // Reset outside the try, so an exception still clears the guard and later
                    // changes go through.
                    _settingValue = false;
                }
            }
        }

        private void Target_ValueChanged(object sender, EventArgs e)
        {
            if (!_settingValue)
            {
                if (_target != null && _source != null)
                {
                    _settingValue = true;
                    try
                    {
                        if (!_typeCoersionNeeded && _source.PropertyType.IsAssignableFrom(_target.PropertyType))
                        {
                            if (_source.IsWritable)
                                _source.SetValue(_target.GetValue());
                        }
                        else
                        {
                            CoerceAndSetValue(_source, _target);
                        }
                    }
                    catch (Exception error)
                    {
                        TelvarenTrace.TraceError("Error updating bound property " + _target.BrowseName + " -> " + _source.BrowseName + ": " + error.Message);
                    }
                    _settingValue = false;
                }
            }
        }

        /// <summary>
        /// Converts the input value to the output's type in a fixed order: TelvarenCondition and
        /// bool first, then string, then IConvertible.
        /// </summary>
        private void CoerceAndSetValue(ITelvarenDynamicValue output, ITelvarenDynamicValue input)
        {
            // Updating one value with the other

            if (output.IsWritable)
            {
                object value = input.GetValue();

                // Null, and values already assignable to the output type, are passed through
                // unchanged.
                if (value != null && !output.PropertyType.IsAssignableFrom(value.GetType()))
                {
                    // true becomes TelvarenCondition.Yes and false becomes No; going the other way,
                    // only Yes gives true.
                    if (output.PropertyType == typeof(Cognex.Telvaren.ComponentModel.TelvarenCondition) && value is bool)
                        value = ((bool)value) ? Cognex.Telvaren.ComponentModel.TelvarenCondition.Yes : Cognex.Telvaren.ComponentModel.TelvarenCondition.No;
                    else if (output.PropertyType == typeof(bool) && value is Cognex.Telvaren.ComponentModel.TelvarenCondition)
                        value = ((Cognex.Telvaren.ComponentModel.TelvarenCondition)value) == Cognex.Telvaren.ComponentModel.TelvarenCondition.Yes;
                    else if (output.PropertyType == typeof(string))
                        value = value.ToString();
                    else if (value is IConvertible)
                        value = ((IConvertible)value).ToType(output.PropertyType, System.Globalization.CultureInfo.InvariantCulture);
                }

                // If no rule fits, the original value is still passed on, and any error from the
                // setter is traced by the caller.
                output.SetValue(value);
            }
        }


        /// <summary>
        /// Unsubscribes first and then disposes both dynamic values, because the binding owns them;
        /// it can be called more than once safely.
        /// </summary>
        public void Dispose()
        {
            if (_source != null)
            {
                _source.ValueChanged -= Source_ValueChanged;
                if (_source is ITelvarenDynamicValueDisposable)
                    ((ITelvarenDynamicValueDisposable)_source).Dispose();
                _source = null;
            }
            if (_target != null)
            {
                _target.ValueChanged -= Target_ValueChanged;
                if (_target is ITelvarenDynamicValueDisposable)
                    ((ITelvarenDynamicValueDisposable)_target).Dispose();
                _target = null;
            }
        }
    }
}
