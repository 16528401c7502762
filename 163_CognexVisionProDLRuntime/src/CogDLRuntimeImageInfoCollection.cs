using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;

namespace Cognex.VisionPro.DLRuntime
{
	/// <summary>
	/// A collection of <see cref="CogDLRuntimeImageInfo"/> objects.
	/// </summary>
	/// <remarks>
	/// <para>
	/// If the ViDi runtime does not produce any image infos, the
	/// field <see cref="CogDLRuntimeMarking.ImageInfos"/> is an empty collection
	/// not a <b>null</b> reference.
	/// </para>
	/// </remarks>
	[Serializable]
	public class CogDLRuntimeImageInfoCollection : CogReadOnlyCollection<CogDLRuntimeImageInfo> 
	{
		/// <summary>
		/// Create a new <see cref="CogDLRuntimeImageInfoCollection"/> that is a copy of another instance.
		/// </summary>
		/// <param name="other">The object being copied from.</param>
        public CogDLRuntimeImageInfoCollection(CogDLRuntimeImageInfoCollection other)
		{
            if (other == null)
				throw (new ArgumentNullException("other"));
			// Each element is copied, so the two collections never share an image info object.
			List<CogDLRuntimeImageInfo> tmpList = new List<CogDLRuntimeImageInfo>();
            foreach (CogDLRuntimeImageInfo c in other)
				tmpList.Add(new CogDLRuntimeImageInfo(c));
			mInnerList = new ReadOnlyCollection<CogDLRuntimeImageInfo>(tmpList);
		}

		/// <summary>
		/// Create a new <see cref="CogDLRuntimeImageInfoCollection"/> from a <see cref="SerializationInfo"/>
		/// and <see cref="StreamingContext"/>.
		/// </summary>
		/// <param name="info"> The serialization data.</param> 
		/// <param name="ctxt">The streaming context.</param> 
		protected CogDLRuntimeImageInfoCollection(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		
		/// <summary>
		/// Leaves the inner list unset; the owner must fill it before use.
		/// </summary>
		internal CogDLRuntimeImageInfoCollection() { }
        internal CogDLRuntimeImageInfoCollection(IEnumerable<IImageInfo> vinfos)
		{
			// A null sequence throws, while an empty sequence gives an empty collection, so
			// ImageInfos on a marking is never null.
			if (vinfos == null)
				throw (new ArgumentNullException("vinfos"));
			List<CogDLRuntimeImageInfo> tmpList = new List<CogDLRuntimeImageInfo>();
			foreach (IImageInfo vinfo in vinfos)
				tmpList.Add(new CogDLRuntimeImageInfo(vinfo));
			mInnerList = new ReadOnlyCollection<CogDLRuntimeImageInfo>(tmpList);
		}
	}
  
}
