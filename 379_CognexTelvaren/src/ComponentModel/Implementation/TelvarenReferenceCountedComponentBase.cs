using System;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/// <summary>
	/// A base class for (possibly shared) components that are used 
	/// in multiple places.
	/// 
	/// This component is based on the TelvarenTrackedObject pattern
	/// (and should change when that pattern changes). A tracked 
	/// object that is in use has a reference count >= 1; when a 
	/// component has been released by all previous referrers,
	/// its reference count drops to 0 and it is disposed.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class TelvarenReferenceCountedComponentBase : TelvarenComponentBase, ITelvarenReferenceCount, IDisposable
	{
		/// <summary>
		/// Starts at 0, so an object that never had AddReference called is disposed by its first
		/// Dispose.
		/// </summary>
		private int _referenceCount;

		/// <summary>
		/// Protected constructor, tells what this object is.
		/// A component has a browse name, a display name,
		/// and a description.
		/// </summary>
		protected TelvarenReferenceCountedComponentBase(string browseName, string displayName, string description)
				: base(browseName, displayName, description)
		{
		}

		#region ITelvarenReferenceCount Members

		/// <summary>
		/// Adds a reference and returns the new reference count.
		/// </summary>
		int ITelvarenReferenceCount.AddReference()
		{
			return ++_referenceCount;
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Calling Dispose signifies a release of this object.
		/// Call Dispose once for each AddReference().
		/// 
		/// Dispose is not virtual because we want to control these core 
		/// functions and disallow subclasses from doing anything out
		/// of line here.
		/// </summary>
		public void Dispose()
		{
			// Every call that leaves the count below 1 invokes Dispose(true), including calls made
			// after the count has already reached 0.
			_referenceCount--;
			if (_referenceCount < 1)
				Dispose(true);
		}

		#endregion
	}
}
