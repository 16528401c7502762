/*
 * Implements INotifyDataErrorInfo for factory protocol view models by delegating to an
 * ErrorValidation store. Validate clears the store, reruns the subclass's
 * ValidateProtocolProperties and raises the changes, while AppliedSettings keeps the last applied
 * settings for restart checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cognex.Foundations.Mvvm.Common;
using Cognex.Mvvm;
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels
{
	public abstract partial class BaseFactoryProtocolViewModel : AttachedViewModel, System.ComponentModel.INotifyDataErrorInfo
	{
		public FfpType ProtocolType { get; }

		protected ErrorValidation Errors { get; }

		protected void NotifyValidationNeeded()
		{
			ValidationNeeded?.Invoke(this, EventArgs.Empty);
		}

		public event EventHandler ValidationNeeded;

		public void Validate(FfpValidation validationResult)
		{
			// Names that had errors before clearing are kept, so ErrorsChanged also fires for
			// properties whose errors went away: if A had an error and now only B does, both A and
			// B are raised.
			var erroredProperties = new HashSet<string>(Errors.GetErroredPropertyNames());
			Errors.ClearErrors();
			ValidateProtocolProperties(validationResult);
			foreach (string error in Errors.GetErroredPropertyNames())
			{
				erroredProperties.Add(error);
			}
			Errors.RaiseErrorChanged(erroredProperties);
		}

		public IEnumerable GetErrors(string propertyName)
		{
			return Errors.GetErrors(propertyName);
		}

		public bool HasErrors => Errors.HasErrors;

		public event EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged
		{
			add
			{
				Errors.ErrorsChanged += value;
			}
			remove
			{
				Errors.ErrorsChanged -= value;
			}
		}

		/// <summary>
		/// Gets or sets the settings from the last successful apply.
		/// </summary>
		public FfpSettings AppliedSettings { get; set; } = new FfpSettings();
	}
}
