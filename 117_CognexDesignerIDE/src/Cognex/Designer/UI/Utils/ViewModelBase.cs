using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged, validates each changed property that
    /// <see cref="GetPropertiesToValidate"/> names through <see cref="ValidateProperty"/>, and keeps
    /// the errors for <see cref="GetErrors"/>.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, INotifyDataErrorInfo, IDisposable
    {
        private readonly Dictionary<string, string> errors = new Dictionary<string, string>();
        private object internalModel;

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>Gets or sets the model behind this view model; setting it calls <see cref="OnModelChanged"/>.</summary>
        protected object InternalModel
        {
            get { return this.internalModel; }
            set
            {
                this.internalModel = value;
                this.OnModelChanged();
            }
        }

        public bool HasErrors => this.errors.Count > 0;

        /// <summary>True while a property of the view model is invalid (the settings views' Apply waits for false).</summary>
        public bool HasError => this.HasErrors;

        /// <summary>The message of the first invalid property, or an empty string (the name entry's callers show it when HasError).</summary>
        public string Error => this.errors.Values.FirstOrDefault() ?? string.Empty;

        public IEnumerable GetErrors(string propertyName)
        {
            if (propertyName != null && this.errors.TryGetValue(propertyName, out var message))
            {
                return new[] { message };
            }

            return Enumerable.Empty<string>();
        }

        protected virtual void OnModelChanged()
        {
        }

        /// <summary>Takes the model that the view model shows.</summary>
        public virtual void SetModel(object model)
        {
            this.InternalModel = model;
        }

        /// <summary>The properties that are validated when they change; none unless a view model names them.</summary>
        protected virtual IEnumerable<string> GetPropertiesToValidate()
        {
            return Enumerable.Empty<string>();
        }

        protected virtual bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = null;
            return true;
        }

        /// <summary>
        /// Validates every property that <see cref="GetPropertiesToValidate"/> names (the settings views' view models
        /// override it with their own checks); false, with the first property's error, when one is invalid.
        /// </summary>
        protected virtual bool ValidateAll(out string errorMessage)
        {
            errorMessage = null;
            foreach (var propertyName in this.GetPropertiesToValidate())
            {
                this.Validate(propertyName);
                if (errorMessage == null && this.errors.TryGetValue(propertyName, out var message))
                {
                    errorMessage = message;
                }
            }

            return errorMessage == null;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            if (propertyName != null && this.GetPropertiesToValidate().Contains(propertyName))
            {
                this.Validate(propertyName);
            }
        }

        /// <summary>Validates one property and raises ErrorsChanged when its error comes or goes or changes.</summary>
        protected void Validate(string propertyName)
        {
            this.errors.TryGetValue(propertyName, out var before);
            string after = this.ValidateProperty(propertyName, out var message) ? null : (message ?? string.Empty);
            if (after == null)
            {
                this.errors.Remove(propertyName);
            }
            else
            {
                this.errors[propertyName] = after;
            }

            if (before != after)
            {
                this.ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            }
        }

        /// <summary>Sets the field and raises PropertyChanged when the value differs.</summary>
        protected void SetProperty<T>(T value, ref T field, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            field = value;
            this.OnPropertyChanged(propertyName);
        }

        /// <summary>Sets the field and raises PropertyChanged when the value differs; true when it changed.</summary>
        protected bool SetBackingField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
