/*
 * Wraps a single value of type T and raises a property-changed notification through the
 * TunaObservableObject base each time the value is assigned.
 */
using Cognex.Tuna.Common.Context;
using Cognex.Tuna.Common.DataStructures.Binding;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Cognex.Tuna.Common
{
	public class EnumValueObservable<T> : TunaObservableObject, IEnumValue<T>, INotifyPropertyChanged
	{
		private T _enumValue;

		public T EnumValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _enumValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Unlike FakeSetting.Value, this raises the notification on every assignment, even
				// when the new value equals the old one.
				_enumValue = value;
				OnPropertyChanged(qLJP3ICu6l4KuqP0KZ.Ygq3VRDve19Ju5Klye.b6Jx7DNVM1(640));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EnumValueObservable()
		{
		}
	}
}
