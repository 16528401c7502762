using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.DLRuntime
{
	/// <summary>
	/// A collection of <see cref="CogDLRuntimeLabelCheckResult"/> objects.
	/// </summary>
	/// <remarks>
	/// <para>
	/// If the ViDi runtime does not produce any label check results, the field 
	/// <see cref="CogDLRuntimeViewRedLabeled.LabelCheckResults"/> is an empty collection
	/// not a <b>null</b> reference.
	/// </para>
	/// </remarks>
	[Serializable]
	public class CogDLRuntimeLabelCheckResultCollection : CogReadOnlyCollection<CogDLRuntimeLabelCheckResult>
	{
		/// <summary>
		/// Create a new <see cref="CogDLRuntimeLabelCheckResultCollection"/> that is a copy of another instance.
		/// </summary>
		/// <param name="other">The object being copied from.</param>
		public CogDLRuntimeLabelCheckResultCollection(CogDLRuntimeLabelCheckResultCollection other)
		{
            if (other == null)
                throw (new ArgumentNullException("other"));
			// Each element is rebuilt through its copy constructor, so the new collection shares
			// no result objects with the source and changes to one cannot reach the other.
			List<CogDLRuntimeLabelCheckResult> tmpList = new List<CogDLRuntimeLabelCheckResult>();
			foreach (CogDLRuntimeLabelCheckResult rg in other)
				tmpList.Add(new CogDLRuntimeLabelCheckResult(rg));
			// Wrapping the list in a read-only view keeps callers from adding or removing items
			// after construction.
			mInnerList = new ReadOnlyCollection<CogDLRuntimeLabelCheckResult>(tmpList);
		}

		/// <summary>
		/// Create a new <see cref="CogDLRuntimeLabelCheckResultCollection"/> from a <see cref="SerializationInfo"/>
		/// and <see cref="StreamingContext"/>.
		/// </summary>
		/// <param name="info"> The serialization data.</param> 
		/// <param name="ctxt">The streaming context.</param> 
		protected CogDLRuntimeLabelCheckResultCollection(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		
		/// <summary>
		/// Leaves the inner list unset, so the creator must fill it before the collection is
		/// enumerated.
		/// </summary>
		internal CogDLRuntimeLabelCheckResultCollection() { }
		internal CogDLRuntimeLabelCheckResultCollection(ReadOnlyCollection<ViDi2.ILabelCheckResult> vlcrs)
		{
            // A null source throws, while an empty source gives an empty collection, never a null
            // one.
            if (vlcrs == null)
				throw (new ArgumentNullException("vlcrs"));
			List<CogDLRuntimeLabelCheckResult> tmpList = new List<CogDLRuntimeLabelCheckResult>();
			// Source order is kept, so index i here matches index i in the runtime's list.
			foreach (ViDi2.ILabelCheckResult vlcr in vlcrs)
				tmpList.Add(new CogDLRuntimeLabelCheckResult(vlcr));
			mInnerList = new ReadOnlyCollection<CogDLRuntimeLabelCheckResult>(tmpList);
		}
	}
}
