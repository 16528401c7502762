using System;
using System.Annotations;
using System.ComponentModel;
using Cognex.Common;

namespace Cognex.Features
{
	/// <summary>
	/// Creates a T value instance feature. Can be linked to <see cref="GlobalFeature{T}"/>. When linked, this instance's
	/// value will match the value of the GlobalFeature it is linked to until the value of this feature changes its
	/// local value <see cref="InstanceFeature{T}.Value"/>
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class InstanceFeature<T> : Feature
	{
		#region Private Fields

		/// <summary>
		/// pointer to the parent feature (related to the class collection, only if set and valid)
		/// </summary>
		[CanBeNull]
		private readonly InstanceFeature<T> _parent;

		/// <summary>
		/// Indicates whether this feature has been assigned a local _value instead of the linked parent feature settings
		/// </summary>
		private bool _isUsingLocalValue;

		/// <summary>
		/// Holds the locally set value for this feature
		/// </summary>
		private T _value;

		#endregion
		//----------------------------------------------------------------------------
		#region Public Properties

		public bool IsUsingLocalValue => _isUsingLocalValue || _parent == null;

		/// <summary>
		/// Returns the local value whenever <see cref="IsUsingLocalValue"/> is set to <c>true</c> or if
		/// <see cref="_parent"/> is not set. May prompt a GlobalFeature to recursively get value from the parent.
		/// <seealso cref="Feature.OnValueChanged"/> notifies.
		/// </summary>
		public virtual T Value
		{
			get
			{
				lock (Lock)
				{
					if (_isUsingLocalValue || _parent == null)
					{
						return _value;
					}
					// Takes the parent's lock while holding this one. A GlobalFeature has no
					// parent, so the chain is one level deep.
					return _parent.Value;
				}
			}
			set
			{
				lock (Lock)
				{
					_value = value;
					// The first assignment unlinks permanently, even when it equals the parent's
					// value; nothing here resets the flag to false.
					_isUsingLocalValue = true;
				}
				// Raised after releasing the lock, so handlers run without holding it.
				OnValueChanged();
			}
		}

		protected readonly object Lock = new object();

		#endregion
		//----------------------------------------------------------------------------
		#region Ctors

		/// <summary>
		/// Creates a new unlinked feature that relies on its local value
		/// </summary>
		internal InstanceFeature(object owner) : base(owner)
		{
			_isUsingLocalValue = true;
		}

		/// <summary>
		/// Creates a new feature that is linked to a GlobalFeature
		/// </summary>
		internal InstanceFeature(GlobalFeature<T> parent, object owner) : this(owner)
		{
			if (parent == null)
			{
				throw new ArgumentNullException(nameof(parent));
			}
			_parent = parent;
			// Reads forward to the parent until Value is first assigned.
			_isUsingLocalValue = false;
		}

		#endregion
		//----------------------------------------------------------------------------
		#region Feature Overrides

		internal override bool SetValueFromString(string stringValue)
		{
			try
			{
				TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
				if (converter.CanConvertFrom(typeof(string)))
				{
					// Invariant culture: "3000" parses to 3000 on every machine locale.
					Value = (T) converter.ConvertFromInvariantString(stringValue);
					return true;
				}
				converter = TypeDescriptor.GetConverter(typeof(string));
				if (converter.CanConvertTo(typeof(T)))
				{
					Value = (T) converter.ConvertTo(stringValue, typeof(T));
					return true;
				}
				return false;
			}
			catch (Exception)
			{
				// Also catches exceptions from ValueChanged handlers, so false can be returned
				// after Value was already stored.
				return false;
			}
		}

		#endregion
	}
}
