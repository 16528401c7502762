using System;
using System.ComponentModel;
using MivaNix;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Implementation
{
    /// <summary>
    /// Binds a grid cell's ValueDestination to the property at a path of a subject: each change of the
    /// watched property is copied into the cell; a failed copy is kept in UpdateException rather than thrown.
    /// </summary>
    public class CellDataBinding : ChangedEventBase
    {
        /// <summary>The source (the property watcher) was replaced.</summary>
        public const long SfSource = 1;
        /// <summary>UpdateException changed.</summary>
        public const long SfUpdateException = 8;

        private readonly object _cell;
        private readonly PropertyDescriptor _destination;
        private UiPropertyWatcher _source;
        private Exception _updateException;

        public CellDataBinding(object cell)
        {
            _cell = cell;
            _destination = TypeDescriptor.GetProperties(cell)["ValueDestination"];
        }

        /// <summary>The watcher of the bound property; null until BindTo.</summary>
        public UiPropertyWatcher Source
        {
            get { return _source; }
        }

        public Exception UpdateException
        {
            get { return _updateException; }
        }

        /// <summary>Watches the property at path of subject (in place of the one watched before) and copies its value.</summary>
        public void BindTo(IChangedEvent subject, string path)
        {
            if (_source != null)
            {
                _source.Changed -= Source_Changed;
                _source.Dispose();
            }
            _source = new UiPropertyWatcher(subject, path);
            _source.Changed += Source_Changed;
            SuspendChangedEvent();
            try
            {
                OnChanged(SfSource);
                UpdateValue();
            }
            finally
            {
                ResumeAndRaiseChangedEvent();
            }
        }

        /// <summary>Copies the watched value into the cell again.</summary>
        public void RefreshBinding()
        {
            UpdateValue();
        }

        private void Source_Changed(object sender, ChangedEventArgs e)
        {
            UpdateValue();
        }

        private void UpdateValue()
        {
            SuspendChangedEvent();
            try
            {
                if (_updateException != null)
                {
                    _updateException = null;
                    OnChanged(SfUpdateException);
                }
                if (_source == null)
                    return;
                try
                {
                    _destination.SetValue(_cell, _source.Value);
                }
                catch (Exception ex)
                {
                    _updateException = ex;
                    OnChanged(SfUpdateException);
                }
            }
            finally
            {
                ResumeAndRaiseChangedEvent();
            }
        }
    }
}
