using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Cognex.Common;
using Cognex.Extensions;

namespace Cognex.Features
{
	/// <inheritdoc />
	/// <summary>
	/// Implements a single and global setting for all instances. Factories for InstanceFeatures can be created
	/// from instances of this class that are linked, but are able to have their own independent behavior. When an
	/// InstanceFeature is created from an instance of this class, an ever shrinking and growing list of instances is
	/// kept. The GlobalFeature will notify all InstanceFeatures that it has been changed.
	/// 
	/// When the value of an InstanceFeature is changed, it becomes independent from the GlobalFeature
	/// 
	/// Note that the local values of the InstanceFeatures are not shared.
	/// 
	/// The main purpose of this class is to implement a feature for all classes that might be instantiated later that are
	/// derived from the templated Owner
	/// </summary>
	public class GlobalFeature<T> : InstanceFeature<T>
	{
		/// <summary>
		/// Weak keys let children be collected once unreferenced; values are unused. Keys compare
		/// by reference, so entries never collide.
		/// </summary>
		private readonly ConcurrentDictionary<WeakReference<InstanceFeature<T>>, object> _childFeatures;

		#region Public Methods

		public InstanceFeature<T> CreateInstanceFeature(object owner)
		{
			if (owner == null)
			{
				throw new ArgumentNullException(nameof(owner));
			}
			// Pruning here keeps the dictionary from growing with every created child.
			Trim();
			InstanceFeature<T> childFeature = new InstanceFeature<T>(this, owner);
			_childFeatures.TryAdd(new WeakReference<InstanceFeature<T>>(childFeature), null);
			return childFeature;
		}

		public IEnumerable<InstanceFeature<T>> GetChildFeatures()
		{
			return GetLivingFeatures();
		}

		#endregion
		//----------------------------------------------------------------------------
		#region Ctors

		internal GlobalFeature(Type type) : base(type)
		{
			_childFeatures = new ConcurrentDictionary<WeakReference<InstanceFeature<T>>, object>();
		}

		#endregion
		//----------------------------------------------------------------------------
		#region Private Methods

		private IEnumerable<InstanceFeature<T>> GetLivingFeatures()
		{
			// Removing while enumerating a ConcurrentDictionary does not throw; only entries a
			// caller actually reaches are pruned.
			foreach (KeyValuePair<WeakReference<InstanceFeature<T>>, object> entry in _childFeatures)
			{
				WeakReference<InstanceFeature<T>> item = entry.Key;
				InstanceFeature<T> feature = item.GetValueOrDefault(null);
				if (feature == null)
				{
					_childFeatures.TryRemove(item, out _);
				}
				else
				{
					yield return feature;
				}
			}
		}

		/// <summary>
		/// LastOrDefault walks the whole sequence so every collected entry is pruned.
		/// </summary>
		private void Trim()
		{
			// don't care about result, just forcing clean up
			GetLivingFeatures().LastOrDefault();
		}

		#endregion
		//----------------------------------------------------------------------------
		#region InstanceFeature Overrides

		protected internal override void OnValueChanged()
		{
			base.OnValueChanged();
			// Only children following the global value are notified; those with a local value get
			// no event.
			foreach (InstanceFeature<T> childFeature in GetLivingFeatures())
			{
				if (!childFeature.IsUsingLocalValue)
				{
					childFeature.OnValueChanged();
				}
			}
		}

		#endregion
	}
}
