/*
 * Provides simple in-memory implementations of the setting interfaces: a generic setting that just
 * stores a value, plus numeric, boolean, string and enum variants derived from it. Only Value
 * raises a change notification; every other member returns a fixed result or a plain field. The
 * variants add default constructors and extra fields, but none checks a value against Min, Max or
 * AllowedValues.
 */
using Cognex.Tuna.Common.Context;
using Cognex.Tuna.Common.DataStructures.Binding;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Cognex.Tuna.Common
{
	public class FakeSetting<T> : TunaObservableObject, ISetting<T>, INotifyPropertyChanged, IReadonly<T>
	{
		protected T _val;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FakeSetting(T val)
		{
			_val = val;
		}

		public T Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _val;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// object.Equals handles null on either side, so assigning an equal value, or null
				// over null, raises no notification.
				if (!object.Equals(_val, value))
				{
					_val = value;
					OnPropertyChanged(qLJP3ICu6l4KuqP0KZ.Ygq3VRDve19Ju5Klye.b6Jx7DNVM1(0));
				}
			}
		}

		public bool Enabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Always reports enabled, and DisplayName and Description below always return
				// empty strings.
				return true;
			}
		}

		public string DisplayName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return string.Empty;
			}
		}

		public string Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return string.Empty;
			}
		}

		public Indicators Indicators
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Each read builds a new Indicators and the setter discards its value, so nothing
				// changed on the returned object or assigned here is kept.
				return new Indicators();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
	}
	public class FakeNumericSetting<T> : FakeSetting<T>, INumericSetting<T>, ISetting<T>, INotifyPropertyChanged
	{
		/// <summary>
		/// Max and Min stay at default(T) unless a derived class assigns them, because their
		/// setters are protected and no constructor sets them; for int both are 0.
		/// </summary>
		private T _max;

		private T _min;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FakeNumericSetting(T val)
			: base(val)
		{
		}

		public T Max
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _max;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set
			{
				_max = value;
			}
		}

		public T Min
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _min;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set
			{
				_min = value;
			}
		}
	}
	public class FakeBoolSetting : FakeSetting<bool>, ISetting<bool>, INotifyPropertyChanged
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FakeBoolSetting(bool val)
			: base(val)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FakeBoolSetting()
			: base(false)
		{
		}
	}
	public class FakeStringSetting : FakeSetting<string>, IStringSetting, ISetting<string>, INotifyPropertyChanged
	{
		/// <summary>
		/// Both arrays stay null until assigned, and nothing ties them to each other or to Value.
		/// </summary>
		private string[] _allowedValues;

		private string[] _localizedAllowedValues;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FakeStringSetting(string val)
			: base(val)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FakeStringSetting()
			: base("")
		{
		}

		public string[] AllowedValues
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _allowedValues;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_allowedValues = value;
			}
		}

		public string[] LocalizedAllowedValues
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _localizedAllowedValues;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_localizedAllowedValues = value;
			}
		}
	}
}
namespace Cognex.Tuna.Common.Fakes
{
	internal class FakeEnumSetting<TEnum> : FakeStringSetting, IEnumSetting<TEnum>, IStringSetting, ISetting<string>, INotifyPropertyChanged
	{
		private TEnum _enumValue;

		/// <summary>
		/// EnumValue is kept apart from the inherited string Value: setting one leaves the other
		/// unchanged, and this setter raises no notification.
		/// </summary>
		public TEnum EnumValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _enumValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_enumValue = value;
			}
		}
	}
}
