using System;
using Cognex.Common;

namespace Cognex.Features
{
	/// <summary>
	/// Implements a generic Expose feature to allow the application to expose different features via UI elements and misc
	/// checks
	/// </summary>
	public abstract class Feature
	{
		/// <summary>
		/// Volatile so reads on other threads see the latest write without a lock.
		/// </summary>
		private volatile bool _isEnabled;

		public event EventHandler ValueChanged;

		protected Feature(object owner)
		{
			if (owner == null)
			{
				throw new ArgumentNullException(nameof(owner));
			}
			Owner = owner;
		}

		public object Owner { get; private set; }

		protected internal virtual void OnValueChanged()
		{
			EventHandler handler = ValueChanged;
			handler?.Invoke(this, EventArgs.Empty);
		}

		public bool IsEnabled
		{
			get { return _isEnabled; }
			set
			{
				// Raises ValueChanged on every assignment, even when the value is unchanged.
				_isEnabled = value;
				OnValueChanged();
			}
		}

		internal abstract bool SetValueFromString(string stringValue);
	}

}
