/*
 * Observable configuration entries. The abstract base holds a description and an enabled flag, and
 * the generic subclass adds a typed value and reports its type's name. Both IsEnabled and Value
 * write through SetField, which raises PropertyChanged only when the shared helper reports that
 * the field changed.
 */
using System.Annotations;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Cognex.Common;

namespace Cognex.Features
{
	public abstract class ConfigurationValue : INotifyPropertyChanged
	{
		private bool _isEnabled;

		public abstract string TypeName { get; }

		public string Description { get; set; }

		public bool IsEnabled
		{
			get { return _isEnabled; } 
			set { SetField(ref _isEnabled, value); }
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected bool SetField<T>(
			ref T fieldToSet,
			T value,
			[CallerMemberName] string propertyName = null)
		{
			// When the helper returns false, the method returns early, so no notification is sent.
			if (!NotifyPropertyChangedUtilties.SetField(ref fieldToSet, value))
			{
				return false;
			}
			OnPropertyChanged(propertyName);
			return true;
		}

		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// Copying the handler first keeps a subscriber that detaches after the null check from
			// causing a null invocation.
			PropertyChangedEventHandler propertyChanged = PropertyChanged;
			propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	public class ConfigurationValue<T> : ConfigurationValue
	{
		private T _value;

		public T Value
		{
			get { return _value; }
			set { SetField(ref _value, value); }
		}

		public override string TypeName => typeof(T).Name;
	}
}
