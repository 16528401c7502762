/*
 * Read-only collection of layout match regions built on CogReadOnlyCollection, which keeps the
 * items in mInnerList. Both filling constructors put a new CogDLRuntimeLayoutMatchRegion for each
 * item into a list. They then store that list wrapped in a ReadOnlyCollection, so it cannot be
 * changed through the collection afterwards. The copy constructor copies every region, and the
 * internal constructor converts ILayoutModelMatchRegion items in source order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using System.Collections.ObjectModel;
using ViDi2;
using ViDi2.VisionPro;

namespace Cognex.VisionPro.DLRuntime
{
	/// <summary>
	/// Serializable collection of zero or more <see cref="CogDLRuntimeLayoutMatchRegion">match regions</see>.
	/// </summary>
    [Serializable]
	public class CogDLRuntimeLayoutMatchRegionCollection : CogReadOnlyCollection<CogDLRuntimeLayoutMatchRegion>
	{
		/// <summary>
		/// Copy constructor.
		/// </summary>
		public CogDLRuntimeLayoutMatchRegionCollection(CogDLRuntimeLayoutMatchRegionCollection other)
		{
			if (other == null) throw new ArgumentNullException("other");

			// Clone inner items
			var list = new List<CogDLRuntimeLayoutMatchRegion>();
			foreach (var region in other)
			{
				// Each region goes through its copy constructor, so the two collections share no
				// region objects.
				list.Add(new CogDLRuntimeLayoutMatchRegion(region));
			}

			mInnerList = new System.Collections.ObjectModel.ReadOnlyCollection<CogDLRuntimeLayoutMatchRegion>(list);
		}

		/// <summary>
		/// Constructor for serialization
		/// </summary>
		protected CogDLRuntimeLayoutMatchRegionCollection(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

        /// <summary>
        /// mInnerList is left as the base constructor sets it.
        /// </summary>
        internal CogDLRuntimeLayoutMatchRegionCollection()
            : base()
        {
        }

        internal CogDLRuntimeLayoutMatchRegionCollection(ReadOnlyCollection<ILayoutModelMatchRegion> vrgns)
        {
            if (vrgns == null)
                throw new ArgumentNullException("vrgns");

            var list = new List<CogDLRuntimeLayoutMatchRegion>();
            // A null element is passed to the region constructor, which reads its properties
            // without a check.
            foreach (var vrgn in vrgns)
            {
                list.Add(new CogDLRuntimeLayoutMatchRegion(vrgn));
            }

            mInnerList = new System.Collections.ObjectModel.ReadOnlyCollection<CogDLRuntimeLayoutMatchRegion>(list);
        }
    }
}
