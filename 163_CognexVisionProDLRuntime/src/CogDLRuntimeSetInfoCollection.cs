using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;

namespace Cognex.VisionPro.DLRuntime
{
	/// <summary>
	/// A collection of <see cref="CogDLRuntimeSetInfo"/> objects.
	/// </summary>
	/// <remarks>
	/// <para>
	/// If the ViDi runtime does not produce any set infos, the
	/// field <see cref="CogDLRuntimeMarking.Sets"/> is an empty collection
	/// not a <b>null</b> reference.
	/// </para>
	/// </remarks>
	[Serializable]
	public class CogDLRuntimeSetInfoCollection : CogReadOnlyCollection<CogDLRuntimeSetInfo> 
	{
		/// <summary>
		/// Create a new <see cref="CogDLRuntimeSetInfoCollection"/> that is a copy of another instance.
		/// </summary>
		/// <param name="other">The object being copied from.</param>
        public CogDLRuntimeSetInfoCollection(CogDLRuntimeSetInfoCollection other)
		{
            if (other == null)
				throw (new ArgumentNullException("other"));
			// Each set info is copied one by one, so the new collection owns its own elements.
			List<CogDLRuntimeSetInfo> tmpList = new List<CogDLRuntimeSetInfo>();
            foreach (CogDLRuntimeSetInfo c in other)
				tmpList.Add(new CogDLRuntimeSetInfo(c));
			mInnerList = new ReadOnlyCollection<CogDLRuntimeSetInfo>(tmpList);
		}

		/// <summary>
		/// Create a new <see cref="CogDLRuntimeSetInfoCollection"/> from a <see cref="SerializationInfo"/>
		/// and <see cref="StreamingContext"/>.
		/// </summary>
		/// <param name="info"> The serialization data.</param> 
		/// <param name="ctxt">The streaming context.</param> 
		protected CogDLRuntimeSetInfoCollection(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		
		/// <summary>
		/// Leaves the inner list unset; the owner must fill it before use.
		/// </summary>
		internal CogDLRuntimeSetInfoCollection() { }
        internal CogDLRuntimeSetInfoCollection(IEnumerable<ISetInfo> vinfos)
		{
			// A null sequence throws, while an empty sequence gives an empty Sets collection on
			// the marking.
			if (vinfos == null)
				throw (new ArgumentNullException("vinfos"));
			List<CogDLRuntimeSetInfo> tmpList = new List<CogDLRuntimeSetInfo>();
			foreach (ISetInfo vinfo in vinfos)
				tmpList.Add(new CogDLRuntimeSetInfo(vinfo));
			mInnerList = new ReadOnlyCollection<CogDLRuntimeSetInfo>(tmpList);
		}
	}
  
}
